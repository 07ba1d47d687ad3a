/*
 * Activates the MachineInput of a Game scene and checks that touches, given as screen fractions,
 * set its button states. It covers four joystick parts, a held red button and an upward swipe on
 * the right edge.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class ControlTests : SceneTest
{
	MachineInput input;

	public ControlTests()
	{
		input = Scener.game("AnriA", "BlueA", GameDifficulty.NORMAL).mInput;
		run(0.1f);
		input.activate();
	}

	[Fact]
	public void JoystickPartsGiveTheirDirections()
	{
		(float x, float y, System.Func<ButtonState> state)[] parts =
		{
			(0.02f, 0.75f, () => input.BACKWARD),
			(0.12f, 0.75f, () => input.FORWARD),
			(0.07f, 0.67f, () => input.UP),
			(0.07f, 0.83f, () => input.DOWN),
		};
		foreach (var part in parts)
		{
			// Each 0.1 s touch reads PRESSED halfway through and NOT_PRESSED once it has ended.
			Host.touch(part.x, part.y, 0.1f);
			run(0.05f);
			Assert.Equal(ButtonState.PRESSED, part.state());
			run(0.1f);
			Assert.Equal(ButtonState.NOT_PRESSED, part.state());
		}
	}

	[Fact]
	public void HeldRedButtonGivesRedOnlyInItsFirstMaxHoldTime()
	{
		// The gesture's release check restarts the hold timer of its up button (the red one) at
		// buttonTimePressedLimit, so the rule is seen here without it.
		Host.objects.Select(o => (InputGesture)o.GetComponent("InputGesture")).First(g => g != null).upButton = null;
		// Held for a full second, red reads PRESSED at 0.2 s and NOT_PRESSED at 0.4 s.
		Host.touch(0.8f, 0.66f, 1);
		run(0.2f);
		Assert.Equal(ButtonState.PRESSED, input.RED);
		run(0.2f);
		Assert.Equal(ButtonState.NOT_PRESSED, input.RED);
	}

	[Fact]
	public void SwipeUpInTheRightMostPartPressesTheGestureUpButton()
	{
		// The touch moves 0.3 toward the top, since UP at 0.67 lies above DOWN at 0.83. BLUE
		// staying unpressed shows that only the up button fires.
		Host.touch(0.95f, 0.5f, 0.3f, 0, -0.3f);
		Assert.True(runUntil(() => input.RED == ButtonState.PRESSED, 0.3f));
		Assert.Equal(ButtonState.NOT_PRESSED, input.BLUE);
	}
}
