/*
 * Drives single screens through Scener and timed taps: splash, character select, difficulty pick,
 * countdown and round result. Each test checks the loaded level, the stored choice or the shown
 * labels against elapsed time.
 */
using UnityEngine;
using Xunit;

public class ScreenTests : SceneTest
{
	[Fact]
	public void SplashLoadsTheNextSceneOnceTidHasPassed()
	{
		Scener.splashScreen();
		// The splash loads MainMenu somewhere between 3.9 and 4.1 s.
		run(3.9f);
		Assert.Null(Host.loadedLevel);
		run(0.2f);
		Assert.Equal("MainMenu", Host.loadedLevel);
	}

	[Theory]
	[InlineData(GameMode.SINGLE_MATCH, "Game")]
	[InlineData(GameMode.TOURNAMENT, "Tournament")]
	public void CharacterSelectStoresThePortraitTappedAndLoadsAfterTheFade(GameMode mode, string level)
	{
		Scener.selectCharacter(mode);
		run(0.1f);
		// A tap at (0.9, 0.85) before any portrait is picked stores nothing and loads nothing.
		// After the tap at (0.05, 0.5), the same tap stores Anri within 1.5 s, and the level loads
		// 1 s after that.
		Host.tapAt(0.9f, 0.85f);
		run(3);
		Assert.Null(GameSettings.selectedCharacter);
		Assert.Null(Host.loadedLevel);

		Host.tapAt(0.05f, 0.5f);
		run(0.2f);
		Host.tapAt(0.9f, 0.85f);
		run(1.5f);
		Assert.Equal("Anri", GameSettings.selectedCharacter);
		Assert.Null(Host.loadedLevel);
		run(1);
		Assert.Equal(level, Host.loadedLevel);
	}

	[Theory]
	[InlineData(GameMode.SINGLE_MATCH)]
	[InlineData(GameMode.TOURNAMENT)]
	public void DifficultyTakesTapsOnlyAfterTheFadeIn(GameMode mode)
	{
		GameFlow flow = mode == GameMode.SINGLE_MATCH ? Scener.game("AnriA") : Scener.game("AnriA", "BlueA", GameDifficulty.NOT_SELECTED);
		// A tap one second in falls within the fade-in and is ignored, so Next never shows. The
		// same tap later picks HARD, and Next stores it in the game settings or in Tournament,
		// depending on the mode.
		run(1);
		Host.tapAt(0.8f, 0.55f);
		run(1);
		Assert.DoesNotContain("Next", Host.labels);

		Host.tapAt(0.8f, 0.55f);
		run(0.2f);
		Host.tapAt(0.85f, 0.85f);
		run(0.2f);
		GameDifficulty stored = mode == GameMode.SINGLE_MATCH ? flow.gameSettings.gameDifficulty : Tournament.tournamentDifficulty;
		Assert.Equal(GameDifficulty.HARD, stored);
	}

	[Fact]
	public void CountdownShowsThreeTwoOneThenFinishes()
	{
		// The countdown is built on its own GameObject with a style to draw with, and runs once
		// before activate.
		Countdown countdown = new GameObject().AddComponent<Countdown>();
		countdown.countStyle = new GUIStyle();
		run(0.1f);
		countdown.activate();
		int start = Host.frameCount;
		var shown = new System.Collections.Generic.List<string>();
		// Only label changes are recorded, so each digit appears once. The 7.8 to 8.3 s range
		// brackets 2 + 3 × 2 = 8 s.
		Assert.True(runUntil(() =>
		{
			if (Host.labels.Count > 0 && (shown.Count == 0 || shown[^1] != Host.labels[0]))
				shown.Add(Host.labels[0]);
			return countdown.isFinished();
		}, 10));
		Assert.Equal(new[] { "3", "2", "1" }, shown);
		// A two second hold, then two seconds of fading for each digit.
		Assert.InRange((Host.frameCount - start) * Scener.dt, 7.8f, 8.3f);
	}

	[Fact]
	public void RoundResultNamesTheRoundWinnerADrawAndTheMatchWinner()
	{
		GameFlow flow = Scener.game("AnriA", "BlueA", GameDifficulty.NORMAL);
		run(0.1f);
		flow.showRoundResult.activate(roundResult.PLAYER_A_WINS);
		run(0.1f);
		Assert.True(shows("AnriA wins round"));

		flow.showRoundResult.activate(roundResult.DRAW);
		run(0.1f);
		Assert.True(shows("It's a draw!"));

		// With playerBwins already at 2, B's win is announced as the match win rather than a round
		// win.
		flow.gameSettings.playerBwins = 2;
		flow.showRoundResult.activate(roundResult.PLAYER_B_WINS);
		run(0.1f);
		Assert.True(shows("BlueA wins match"));
	}
}
