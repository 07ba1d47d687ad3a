/*
 * Puts a HumanPlayer on the MachineInput of a Game scene and an AIPlayer facing it, then drives
 * them through touches, direct input states and direct gameExecution calls. The checks read
 * state-machine states, positions and the health bars drawn in the last frame. The AI is not
 * started in the constructor, so it only moves when a test sets its mInput or calls startAI.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

//The Game scene's objects with two fighters spawned, activated and wired as GameFlow does it.
public class FighterTests : SceneTest
{
	/// <summary>
	/// Screen fractions of the red and blue buttons and of their shared row, in the form tapAt
	/// takes them.
	/// </summary>
	const float red = 0.8f, blue = 0.92f, buttonY = 0.66f;
	readonly GameFlow flow;
	readonly HumanPlayer human;
	readonly AIPlayer ai;
	readonly CharacterSM a, b;

	public FighterTests()
	{
		flow = Scener.game("AnriA", "BlueA", GameDifficulty.NORMAL);
		Host.prefab(flow.gameObject);
		GameSettings gs = flow.gameSettings;
		// The settings and the tests hold the same CharacterSM objects, so states such as
		// a.walkForward are the ones the state machines compare against.
		a = gs.playerA = (CharacterSM)UnityEngine.Object.Instantiate(gs.AnriA);
		b = gs.playerB = (CharacterSM)UnityEngine.Object.Instantiate(gs.BlueA);
		gs.gameRules = GameRules.BEST_OF_3;
		gs.gameDifficulty = GameDifficulty.NORMAL;
		human = spawn<HumanPlayer>(a);
		human.mInput = flow.mInput;
		ai = spawn<AIPlayer>(b);
		run(0.1f);
		flow.gameBackground.activate();
		human.activate();
		ai.activate();
		// The AI is given A together with the human's state machine and animation as its enemy.
		ai.setEnemy(a, human.stateMachine, human.characterAnimation);
		ai.setDifficulty(GameDifficulty.NORMAL);
		flow.gameExecution.activate();
		flow.mInput.activate();
		run(0.3f);
	}

	T spawn<T>(CharacterSM character) where T : Player
	{
		T p = (T)new GameObject().AddComponent(typeof(T).Name);
		p.background = flow.gameBackground;
		p.character = character;
		p.collisionDetector = flow.collisionDetector;
		return p;
	}

	/// Health of A and B, read off the bars that the last frame drew.
	static float[] health() => Host.drawn.Where(d => d.texture == "healthBar").Select(d => (float)Math.Round(d.rect.width / (Screen.width * 0.15f) * 100, 2)).ToArray();

	/// <summary>
	/// Holds the joystick's forward part for the given number of seconds.
	/// </summary>
	static void joystickRight(float seconds) => Host.touch(0.12f, 0.75f, seconds);

	[Fact]
	public void InputDrivesTheStates()
	{
		joystickRight(0.5f);
		run(0.35f);
		// After 0.35 s of forward, A is walking. 0.05 s later the walk's frame walkForward3 has
		// been drawn, and once the 0.5 s touch has ended A is back in standingIdle.
		Assert.Same(a.walkForward, human.stateMachine.mState);
		human.stateMachine.goToState(a.walkForward);
		run(0.05f);
		Assert.Contains(Host.drawn, d => d.texture == "AnriA/walkForward3");
		run(0.2f);
		Assert.Same(a.standingIdle, human.stateMachine.mState);

		joystickRight(0.5f);
		Host.tapAt(red, buttonY);
		run(0.05f);
		// Red from standingIdle leads to that state's Red transition. The attack runs out within
		// 0.5 s and A returns to idle.
		State punch = a.standingIdle.Red;
		Assert.Same(punch, human.stateMachine.mState);
		Assert.True(runUntil(() => human.stateMachine.mState != punch, 0.5f));
		Assert.Same(a.standingIdle, human.stateMachine.mState);
	}

	[Fact]
	public void WalkingMovesTowardTheOtherAndNeverPastItNorOffTheStage()
	{
		float start = human.characterAnimation.posX;
		joystickRight(0.5f);
		run(0.5f);
		Assert.True(human.characterAnimation.posX > start);
		joystickRight(8);
		run(8);
		// After 8 s of walking, A stops 0.1 short of B's posX and gets no closer.
		Assert.Equal(ai.characterAnimation.posX - 0.1f, human.characterAnimation.posX, 3);

		// With both holding backward for 20 s, each ends at its own edge: B at hoyreKant and A at
		// venstreKant.
		ai.mInput.BACKWARD = ButtonState.PRESSED;
		Host.touch(0.02f, 0.75f, 20);
		run(20);
		Assert.Equal(flow.gameBackground.hoyreKant, ai.characterAnimation.posX, 3);
		Assert.Equal(flow.gameBackground.venstreKant, human.characterAnimation.posX, 3);
	}

	[Fact]
	public void AnAttackInReachHurtsTheOtherAndSendsItToItsHitStateUntilTheRoundEnds()
	{
		// Three seconds of walking puts A within reach. Red lands a high hit, so A's bar stays
		// full and B's drops.
		joystickRight(3);
		run(3);
		Host.tapAt(red, buttonY);
		Assert.True(runUntil(() => ai.stateMachine.mState == b.hitHigh, 0.5f));
		run(0.05f);
		Assert.Equal(100, health()[0]);
		Assert.True(health()[1] < 100);

		run(1);
		Host.tapAt(blue, buttonY);
		Assert.True(runUntil(() => ai.stateMachine.mState == b.hitMid, 0.5f));

		// Forward stays held, and red is tapped whenever A is in a state with no attack damage and
		// within 0.4 of B. This goes on until the round ends, and A wins.
		joystickRight(30);
		Assert.True(runUntil(() =>
		{
			if (human.stateMachine.mState.attackDamage == 0 && ai.characterAnimation.posX - human.characterAnimation.posX < 0.4f)
				Host.tapAt(red, buttonY);
			return flow.gameExecution.checkIfRoundOver() != roundResult.NOT_OVER;
		}, 30));
		Assert.Equal(roundResult.PLAYER_A_WINS, flow.gameExecution.checkIfRoundOver());
	}

	[Fact]
	public void BlockTakesNoHitAndDuckingIsMissedByHighAttacks()
	{
		joystickRight(3);
		run(3);
		// B holds backward, so red meets a block. Crouching, B is missed by red, yet blue still
		// reaches it with a mid hit.
		ai.mInput.BACKWARD = ButtonState.PRESSED;
		run(0.1f);
		Host.tapAt(red, buttonY);
		run(0.5f);
		Assert.Same(b.block, ai.stateMachine.mState);
		Assert.Equal(100, health()[1]);

		ai.mInput.BACKWARD = ButtonState.NOT_PRESSED;
		ai.mInput.DOWN = ButtonState.PRESSED;
		run(0.5f);
		Host.tapAt(red, buttonY);
		run(0.5f);
		Assert.Same(b.duckStart, ai.stateMachine.mState);
		Assert.Equal(100, health()[1]);

		Host.tapAt(blue, buttonY);
		Assert.True(runUntil(() => ai.stateMachine.mState == b.hitMid, 0.5f));
	}

	[Theory]
	[InlineData(GameDifficulty.EASY, 92, 88)]
	[InlineData(GameDifficulty.HARD, 89, 91)]
	public void DifficultyScalesDamageAndASecondHitWithinAFifthOfASecondCountsNot(GameDifficulty difficulty, float healthA, float healthB)
	{
		flow.gameSettings.gameDifficulty = difficulty;
		// Both take 10 twice, 0.1 s apart, and only the first hit counts. The rows give the scaled
		// result: on EASY A ends at 92 and B at 88, on HARD A at 89 and B at 91. A full bar is 800
		// × 0.15 = 120 px, so 92 reads off a 110.4 px bar.
		flow.gameExecution.playerHit(10, 10);
		run(0.1f);
		flow.gameExecution.playerHit(10, 10);
		run(0.05f);
		Assert.Equal(new[] { healthA, healthB }, health());
	}

	[Fact]
	public void BothAtZeroIsADraw()
	{
		// Both bars reach zero at once, and checkIfRoundOver reports a DRAW without any frame
		// being run.
		flow.gameExecution.playerHit(100, 100);
		Assert.Equal(roundResult.DRAW, flow.gameExecution.checkIfRoundOver());
	}

	[Fact]
	public void AiClosesInAndAttacksOnlyAfterStartAIAndUntilReset()
	{
		// B stays at 0.8 until startAI. After that it closes in and hurts A within 8 s. reset puts
		// it back at 0.8, and it stays there.
		run(3);
		Assert.Equal(0.8f, ai.characterAnimation.posX);
		ai.startAI();
		Assert.True(runUntil(() => health()[0] < 100, 8));
		Assert.True(ai.characterAnimation.posX < 0.8f);

		ai.reset();
		run(3);
		Assert.Equal(0.8f, ai.characterAnimation.posX);
	}

	[Fact]
	public void HardAttacksMoreOftenThanEasy()
	{
		// Each run resets the AI and reseeds Random with 7, so both difficulties start from the
		// same random sequence. An attack is counted each time B enters a new state with attack
		// damage, over 20 s.
		Func<GameDifficulty, int> attacks = difficulty =>
		{
			ai.reset();
			UnityEngine.Random.InitState(7);
			ai.setDifficulty(difficulty);
			ai.startAI();
			int n = 0;
			State last = null;
			runUntil(() =>
			{
				if (ai.stateMachine.mState != last && ai.stateMachine.mState.attackDamage > 0)
					n++;
				last = ai.stateMachine.mState;
				return false;
			}, 20);
			return n;
		};
		Assert.True(attacks(GameDifficulty.HARD) > attacks(GameDifficulty.EASY));
	}
}
