/*
 * Plays Game scenes through Scener while collecting every label shown into one set. It then checks
 * the screens passed through, what PlayerPrefs, Tournament and the log record, the random choice
 * of opponent and the path taken for an unknown fighter.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

//Whole matches in the Game scene that the example builds, played with touches.
public class MatchTests : SceneTest
{
	readonly HashSet<string> seen = new HashSet<string>();

	/// <summary>
	/// Passes Scener.run a callback that adds Host.labels to seen, so labels shown at any point
	/// during the run are kept.
	/// </summary>
	void watch(float seconds) => Scener.run(seconds, () => seen.UnionWith(Host.labels));

	[Fact]
	public void SingleMatchRunsFromDifficultyPickToMainMenu()
	{
		Scener.game("AnriA");
		watch(2);
		// The left difficulty tap matches the Easy label expected below, and (0.85, 0.85) goes on.
		Host.tapAt(0.2f, 0.55f);
		watch(0.3f);
		Host.tapAt(0.85f, 0.85f);
		watch(16);
		// Forward is held and red tapped every 0.3 s until a level loads, for at most 2000 taps.
		Host.touch(0.12f, 0.75f, 300);
		for (int i = 0; i < 2000 && Host.loadedLevel == null; i++)
		{
			Host.tapAt(0.8f, 0.66f);
			watch(0.3f);
		}
		Assert.Subset(seen, new HashSet<string> { "Easy", "VS", "loading...", "3", "2", "1", "AnriA wins round", "AnriA wins match" });
		// Sound lines are left out, leaving one stored match, one stored win and then the main
		// menu.
		Assert.Equal(new[] { "PlayerPrefs totalMatches = 1", "PlayerPrefs totalWins = 1", "LoadLevel MainMenu" }, Host.log.FindAll(l => !l.StartsWith("sound")));
	}

	[Fact]
	public void TournamentMatchTakesTheDifficultyFromThePairingAndUpdatesTheRecords()
	{
		GameFlow flow = Scener.game("AnriA", "GwenB", GameDifficulty.HARD);
		// No touches are given and the difficulty comes from the pairing. GwenB wins 2 to 0, which
		// shows as two total and two recent results on each side.
		watch(600);
		Assert.DoesNotContain("Select difficulty", seen);
		Assert.Contains("GwenB wins match", seen);
		Assert.Equal(GameDifficulty.HARD, flow.gameSettings.gameDifficulty);
		Assert.Equal((0, 2, 0, 2), (Tournament.player.wins, Tournament.player.losses, Tournament.player.recentWins, Tournament.player.recentLosses));
		Assert.Equal((2, 0, 2, 0), (Tournament.opponent.wins, Tournament.opponent.losses, Tournament.opponent.recentWins, Tournament.opponent.recentLosses));
		Assert.Equal(new[] { "LoadLevel Tournament" }, Host.log.FindAll(l => !l.StartsWith("sound")));
	}

	[Fact]
	public void OpponentIsNeverThePlayersOwnFighterAndBOrCOnlyWhenUnlocked()
	{
		// Unlocking NinaC lets it appear. Each of the 100 fresh games records its opponent after
		// one frame, and Random is not reseeded between them.
		PlayerPrefs.SetInt("unlocked_NinaC", 1);
		var opponents = new HashSet<string>();
		for (int i = 0; i < 100; i++)
		{
			Host.clear();
			GameFlow flow = Scener.game("AnriA");
			Host.frame(Scener.dt);
			opponents.Add(flow.gameSettings.playerB.name);
		}
		Assert.Subset(new HashSet<string> { "BlueA", "GwenA", "MaikoA", "NaomiA", "NinaA", "NinaC" }, opponents);
		Assert.Contains("NinaC", opponents);
	}

	[Fact]
	public void UnknownFighterTakesGameFlowsInvalidNamePath()
	{
		Scener.game("Nobody");
		Host.frame(Scener.dt);
		// The printed error carries the fighter name that was given.
		Assert.Contains("print Error! Ugyldig character navn: Nobody", Host.log);
	}
}
