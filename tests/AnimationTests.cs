/*
 * Builds BasicAnimation components and Game scenes, then runs frames to check three things: the
 * names and order of an animation's frames, what drawFrame records, and how the VS screen behaves
 * while the fighters' frames load.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class AnimationTests : SceneTest
{
	static BasicAnimation animation(int frames, bool skipZeroFrame = false, bool pingPong = false, bool reverse = false)
	{
		BasicAnimation a = new GameObject().AddComponent<BasicAnimation>();
		a.AnimationName = "a";
		a.frames = frames;
		a.skipZeroFrame = skipZeroFrame;
		a.pingPong = pingPong;
		a.reverse = reverse;
		// Every option is set before this first run, so the run that follows sees them.
		run(0.1f);
		return a;
	}

	[Theory]
	[InlineData(4, false, false, false, "a0 a1 a2 a3")]
	[InlineData(12, false, false, false, "a00 a01 a02 a03 a04 a05 a06 a07 a08 a09 a10 a11")]
	[InlineData(10, true, false, false, "a01 a02 a03 a04 a05 a06 a07 a08 a09 a10")]
	[InlineData(4, false, true, false, "a0 a1 a2 a3 a2 a1 a0")]
	[InlineData(4, false, false, true, "a3 a2 a1 a0")]
	[InlineData(3, false, true, true, "a0 a1 a2 a1 a0")]
	public void FramesAreNamedAndOrderedAsTheAnimationAsks(int frames, bool skipZeroFrame, bool pingPong, bool reverse, string names)
	{
		BasicAnimation a = animation(frames, skipZeroFrame, pingPong, reverse);
		// The rows show the naming pattern. 12 frames give two-digit names and skipZeroFrame
		// starts at 1. pingPong plays back without repeating the last frame, so 4 frames give 7
		// names. reverse combined with pingPong still starts at a0.
		Assert.Equal(names, string.Join(" ", Enumerable.Range(0, a.antallFrames()).Select(i => a.getFrame(i).getSprite().name)));
	}

	[Fact]
	public void DrawFrameDrawsTheSpriteWhereTheFighterStandsMirroredWhenFlippedWithShadowWhenAsked()
	{
		BasicAnimation a = animation(2);
		Event.current.type = EventType.Repaint;
		GUI.color = Color.white;
		// Clearing first leaves only the draws from these two calls. The expected rows show the
		// shadow drawn before the sprite, both mirrored by a negative width, with the shadow at
		// alpha 0.4.
		Host.drawn.Clear();
		a.drawFrame(1, 0.5f, 100, false, false);
		a.drawFrame(1, 0.5f, 100, true, true);
		Assert.Equal(new[]
		{
			"texture a1 at (350, 381, 200, 200) alpha 1",
			"texture a1 at (450, 493, -200, 89) alpha 0.4",
			"texture a1 at (450, 381, -200, 200) alpha 1",
		}, Host.drawn.Select(d => d.ToString()));
	}

	[Fact]
	public void VsScreenShowsBothPortraitsWhileTheFightersFramesLoad()
	{
		GameFlow flow = Scener.game("AnriA", "NinaB", GameDifficulty.NORMAL);
		Host.frame(Scener.dt);
		Host.frame(Scener.dt);
		// Two frames in, only the VS and loading labels and the two portraits show. One more frame
		// finishes loading.
		Assert.False(AssetLoader.isFinished());
		Assert.Equal(new[] { "VS", "loading..." }, Host.labels);
		Assert.Equal(new[] { "vs/AnriA", "vs/NinaB" }, Host.drawn.Where(d => d.texture != null).Select(d => d.texture));

		Host.frame(Scener.dt);
		Assert.True(AssetLoader.isFinished());
		// The VS screen is still up 0.2 s before its timeLimit and finished 0.2 s later.
		run(flow.vsScreen.timeLimit - 0.2f);
		Assert.False(flow.vsScreen.isFinished());
		run(0.2f);
		Assert.True(flow.vsScreen.isFinished());
	}
}
