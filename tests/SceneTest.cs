using System;
using UnityEngine;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

//Each test starts on an empty scene, empty PlayerPrefs and the same random numbers.
public abstract class SceneTest
{
	protected SceneTest()
	{
		Host.clear();
		PlayerPrefs.DeleteAll();
		UnityEngine.Random.InitState(1);
		GameSettings.selectedCharacter = null;
		Tournament.player = new Deltaker();
		Tournament.opponent = new Deltaker();
	}

	protected static void run(float seconds) => Scener.run(seconds);

	/// Runs frames until the condition holds, for at most the given seconds; says whether it held.
	protected static bool runUntil(Func<bool> condition, float seconds)
	{
		for (float t = 0; t < seconds; t += Scener.dt)
		{
			Host.frame(Scener.dt);
			if (condition())
				return true;
		}
		return false;
	}

	protected static bool shows(string text) => Host.labels.Contains(text);
}
