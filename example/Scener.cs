/*
 * Builds each scene's objects in code and sets on them the values an inspector would hold: the
 * splash screen, character selection or a fight. game() creates every component of a fight, fills
 * GameSettings with eighteen fighter prefabs built by fighter(), and wires all the parts to one
 * GameFlow. run() then advances Host frame by frame, calling an optional callback after each
 * frame.
 */
using System;
using UnityEngine;

//Bygger scenene som Unity ellers laster: objektene og verdiene fra inspektøren.
public static class Scener
{
	/// <summary>
	/// One frame lasts 1/30 s. run() and Program's clock both step by this amount.
	/// </summary>
	public const float dt = 1.0f / 30;
	
	/// <summary>
	/// A new GameObject adds itself to Host.objects, so the component runs in the scene from the
	/// next frame on.
	/// </summary>
	static T lag<T>(string navn = "") where T : Component
	{
		return new GameObject { name = navn }.AddComponent<T>();
	}
	
	static Texture2D bilde(string navn)
	{
		return (Texture2D)Resources.Load(navn);
	}
	
	public static SplashScreen splashScreen()
	{
		SplashScreen s = lag<SplashScreen>();
		s.bilde = bilde("splash");
		s.blackFiller = bilde("black");
		s.nesteScene = "MainMenu";
		return s;
	}
	
	public static SelectCharacter selectCharacter(GameMode mode)
	{
		// The mode is a static setting on GameSettings, not a field of the component.
		GameSettings.gameMode = mode;
		SelectCharacter s = lag<SelectCharacter>();
		s.characterSelection = bilde("characterSelection");
		s.frame = bilde("frame");
		s.textStyle = new GUIStyle();
		s.titleStyle = new GUIStyle();
		return s;
	}
	
	//Enkeltkamp: fighter er det karaktervalget legger i GameSettings.selectedCharacter.
	public static GameFlow game(string fighter)
	{
		GameSettings.gameMode = GameMode.SINGLE_MATCH;
		GameSettings.selectedCharacter = fighter;
		return game();
	}
	
	//Turneringskamp: det turneringsskjermen legger i Tournament.
	public static GameFlow game(string player, string opponent, GameDifficulty difficulty)
	{
		GameSettings.gameMode = GameMode.TOURNAMENT;
		Tournament.player.navn = player;
		Tournament.opponent.navn = opponent;
		Tournament.tournamentDifficulty = difficulty;
		return game();
	}
	
	static GameFlow game()
	{
		GameBackground background = lag<GameBackground>();
		GameSettings gs = lag<GameSettings>();
		// Sets fields such as GameSettings.AnriB by name through reflection, giving 6 × 3 = 18
		// prefabs. A field that does not exist makes GetField return null, and SetValue then
		// throws.
		foreach (string navn in new[] { "Anri", "Blue", "Gwen", "Maiko", "Naomi", "Nina" })
			foreach (string klasse in new[] { "A", "B", "C" })
				typeof(GameSettings).GetField(navn + klasse).SetValue(gs, fighter(navn + klasse));
		
		GameFlow flow = lag<GameFlow>();
		GameExecution execution = lag<GameExecution>();
		execution.gameFlow = flow;
		execution.playerAnavnStyle = new GUIStyle();
		execution.playerBnavnStyle = new GUIStyle();
		execution.healthBar = bilde("healthBar");
		execution.punch1 = lag<AudioSource>("punch1");
		execution.punch2 = lag<AudioSource>("punch2");
		
		ShowRoundResult result = lag<ShowRoundResult>();
		result.gameFlow = flow;
		result.textStyle = new GUIStyle();
		SelectDifficulty difficulty = lag<SelectDifficulty>();
		difficulty.gameSettings = gs;
		difficulty.titleStyle = new GUIStyle();
		difficulty.tekstStyle = new GUIStyle();
		VSscreen vs = lag<VSscreen>();
		vs.gameFlow = flow;
		vs.vsStyle = new GUIStyle();
		vs.loadingStyle = new GUIStyle();
		CollisionDetector collision = lag<CollisionDetector>();
		collision.gameExecution = execution;
		
		//Kontrollene: joysticken nede til venstre, rød og blå knapp til høyre, sveip i resten.
		TouchButton red = button("buttonRed", 0.76f);
		// Both buttons sit at height 0.6 with size 0.08 and differ only in x.
		TouchButton blue = button("buttonBlue", 0.88f);
		Joystick joystick = lag<Joystick>();
		joystick.position = new Vector2(0.07f, 0.75f);
		joystick.size = 0.22f;
		joystick.joystickNone = bilde("joystickNone");
		joystick.joystickLeft = bilde("joystickLeft");
		joystick.joystickRight = bilde("joystickRight");
		joystick.joystickUp = bilde("joystickUp");
		joystick.joystickDown = bilde("joystickDown");
		InputGesture gesture = lag<InputGesture>();
		// Up and Down mirror each other in y, and Left and Right mirror each other in x. Up and
		// Down use dX 0.1 and dY 0.05, while Left and Right swap those two values.
		gesture.Up = new GestureInfo { y = 0.2f, dX = 0.1f, dY = 0.05f };
		gesture.Down = new GestureInfo { y = -0.2f, dX = 0.1f, dY = 0.05f };
		gesture.Left = new GestureInfo { x = -0.2f, dX = 0.05f, dY = 0.1f };
		gesture.Right = new GestureInfo { x = 0.2f, dX = 0.05f, dY = 0.1f };
		// The same two TouchButton instances serve both the gestures and MachineInput.
		gesture.upButton = red;
		gesture.downButton = blue;
		MachineInput input = lag<MachineInput>();
		input.buttonRed = red;
		input.buttonBlue = blue;
		input.joystick = joystick;
		Countdown countdown = lag<Countdown>();
		countdown.countStyle = new GUIStyle();
		
		flow.gameSettings = gs;
		flow.gameExecution = execution;
		flow.showRoundResult = result;
		flow.selectDifficulty = difficulty;
		flow.vsScreen = vs;
		flow.gameBackground = background;
		flow.collisionDetector = collision;
		flow.mInput = input;
		flow.countdown = countdown;
		return flow;
	}
	
	static TouchButton button(string navn, float x)
	{
		TouchButton b = lag<TouchButton>();
		b.buttonTexture = bilde(navn);
		b.buttonPosition = new Vector2(x, 0.6f);
		b.buttonSize = 0.08f;
		return b;
	}
	
	//En karakter som prefab: en CharacterSM med alle statene den navngir, hver med sin animasjon.
	public static CharacterSM fighter(string navn)
	{
		// The object is registered in Host.objects until Host.prefab removes it at the end. After
		// that, frames skip its components, but Instantiate can still copy it.
		GameObject go = new GameObject { name = navn };
		CharacterSM c = go.AddComponent<CharacterSM>();
		c.name = navn;
		c.vsScreenBilde = "vs/" + navn;
		
		// Puts the animation and its State on the same object. Animations are named
		// fighter/animation, for example "AnriA/idle", and by default have no movement and play at
		// 10 fps.
		State state(string animasjon, int frames, bool repeat, float horizontalMovement = 0, float fps = 10)
		{
			BasicAnimation a = go.AddComponent<BasicAnimation>();
			a.AnimationName = navn + "/" + animasjon;
			a.frames = frames;
			a.repeat = repeat;
			a.horizontalMovement = horizontalMovement;
			a.fps = fps;
			State s = go.AddComponent<State>();
			s.charAnim = a;
			return s;
		}
		// Attacks play once at 15 fps and load a hit mask per frame under "hitmask". A 3-frame
		// punch therefore ends after 3 / 15 = 0.2 s, which is when CharacterAnimation.isDone turns
		// true.
		State attack(string animasjon, int frames, HitType hitType, float damage)
		{
			State s = state(animasjon, frames, false, 0, 15);
			((BasicAnimation)s.charAnim).HitMaskPath = "hitmask";
			s.hitType = hitType;
			s.attackDamage = damage;
			return s;
		}
		
		c.standingIdle = state("idle", 4, true);
		((BasicAnimation)c.standingIdle.charAnim).pingPong = true;
		// Movement is added each time the shown frame changes. At 10 fps, walking forward moves 10
		// × 0.01 = 0.1 of the screen width per second, and the sign is flipped for the right-hand
		// player.
		c.walkForward = state("walkForward", 6, true, 0.01f);
		c.walkBackward = state("walkBackward", 6, true, -0.01f);
		c.block = state("block", 4, true, -0.005f);
		c.duckStart = state("duckStart", 3, false);
		c.duckEnd = state("duckEnd", 3, false);
		c.hitHigh = state("hitHigh", 4, false, -0.01f);
		c.hitMid = state("hitMid", 4, false, -0.01f);
		c.knockbackHigh = state("knockbackHigh", 5, false, -0.02f);
		c.knockbackMid = state("knockbackMid", 5, false, -0.02f);
		// Knockdown and victory get no transitions here, so the machine leaves them only when
		// other code calls goToState.
		c.knockdownStanding = state("knockdown", 12, false);
		c.victory = state("victory", 8, true);
		c.startState = c.standingIdle;
		State punch = attack("punch", 3, HitType.HIGH, 8);
		State kick = attack("kick", 4, HitType.MID, 10);
		State uppercut = attack("uppercut", 5, HitType.HIGH, 12);
		
		// The four standing states share their transitions: the attacks, Down to duckStart,
		// Forward to walkForward, Backward to block, and no input back to idle.
		foreach (State s in new[] { c.standingIdle, c.walkForward, c.walkBackward, c.block })
		{
			s.UpRed = uppercut;
			s.UpBlue = uppercut;
			s.Red = punch;
			s.Blue = kick;
			s.Down = c.duckStart;
			s.Forward = c.walkForward;
			s.Backward = c.block;
			s.NoMatch = c.standingIdle;
		}
		// Without a NoMatch, idle simply stays put when no button is pressed.
		c.standingIdle.NoMatch = null;
		// While Down is held, duckStart targets itself. goToState ignores the current state, so
		// the animation is not restarted; releasing Down leads to duckEnd.
		c.duckStart.Down = c.duckStart;
		c.duckStart.NoMatch = c.duckEnd;
		// These states ignore buttons until their animation ends. None of them has transitions of
		// its own, so they then fall through to animationDone, which is idle.
		foreach (State s in new[] { c.duckEnd, c.hitHigh, c.hitMid, c.knockbackHigh, c.knockbackMid, punch, kick, uppercut })
		{
			s.onlyAcceptInputAfterAnimationEnd = true;
			s.animationDone = c.standingIdle;
		}
		
		Host.prefab(go);
		return c;
	}
	
	//Kjører frames med fast takt til tiden er gått eller scenen laster et annet nivå.
	public static void run(float sekunder, Action etterFrame = null)
	{
		// Starting at dt/2 keeps float error from adding or dropping a frame, so "wait 1" runs
		// exactly 30 frames. The loop also stops as soon as a level loads, and it runs no frames
		// when sekunder is zero or negative.
		for (float t = dt / 2; t < sekunder && Host.loadedLevel == null; t += dt)
		{
			Host.frame(dt);
			etterFrame?.Invoke();
		}
	}
}
