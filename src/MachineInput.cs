/*
 * Maps the touch joystick and two touch buttons onto six ButtonState fields, recomputed every
 * frame in Update. Joystick left and right become BACKWARD and FORWARD, and RED and BLUE count as
 * pressed only early in a hold. activate and deactivate pass through to each assigned control.
 */
using UnityEngine;

public class MachineInput : MonoBehaviour
{
    public bool aiMode = false;
    public float maxHoldTime = 0.3f;
    public TouchButton buttonRed;
    public TouchButton buttonBlue;
    public Joystick joystick;

    public ButtonState UP = ButtonState.NOT_PRESSED;
    public ButtonState DOWN = ButtonState.NOT_PRESSED;
    public ButtonState BACKWARD = ButtonState.NOT_PRESSED;
    public ButtonState FORWARD = ButtonState.NOT_PRESSED;
    public ButtonState RED = ButtonState.NOT_PRESSED;
    public ButtonState BLUE = ButtonState.NOT_PRESSED;

    void Update()
    {
        // In the editor or in aiMode, the six states are left as they are instead of being read
        // from touch.
        if (Application.isEditor == true) return;
        if (aiMode == true) return;

        // With no joystick assigned, all four directions read NOT_PRESSED.
        if (joystick != null && joystick.joystickDirection == JoystickDirection.UP)
        {
            UP = ButtonState.PRESSED;
        }
        else
        {
            UP = ButtonState.NOT_PRESSED;
        }
        if (joystick != null && joystick.joystickDirection == JoystickDirection.DOWN)
        {
            DOWN = ButtonState.PRESSED;
        }
        else
        {
            DOWN = ButtonState.NOT_PRESSED;
        }
        if (joystick != null && joystick.joystickDirection == JoystickDirection.LEFT)
        {
            BACKWARD = ButtonState.PRESSED;
        }
        else
        {
            BACKWARD = ButtonState.NOT_PRESSED;
        }
        if (joystick != null && joystick.joystickDirection == JoystickDirection.RIGHT)
        {
            FORWARD = ButtonState.PRESSED;
        }
        else
        {
            FORWARD = ButtonState.NOT_PRESSED;
        }

        // Pressed only while the hold is shorter than maxHoldTime. With 0.3, a held button reads
        // PRESSED for about its first 0.3 seconds, then NOT_PRESSED until it is released and
        // pressed again.
        if (buttonRed != null && buttonRed.isPressed() == true && buttonRed.getTimePressed() < maxHoldTime)
        {
            RED = ButtonState.PRESSED;
        }
        else
        {
            RED = ButtonState.NOT_PRESSED;
        }
        if (buttonBlue != null && buttonBlue.isPressed() == true && buttonBlue.getTimePressed() < maxHoldTime)
        {
            BLUE = ButtonState.PRESSED;
        }
        else
        {
            BLUE = ButtonState.NOT_PRESSED;
        }
    }

    /// <summary>
    /// Skips any control left unassigned.
    /// </summary>
    public void activate()
    {
        if (buttonRed != null) buttonRed.activate();
        if (buttonBlue != null) buttonBlue.activate();
        if (joystick != null) joystick.activate();
    }

    public void deactivate()
    {
        if (buttonRed != null) buttonRed.deactivate();
        if (buttonBlue != null) buttonBlue.deactivate();
        if (joystick != null) joystick.deactivate();
    }
}
