/*
 * Draws an on-screen directional pad and turns touches inside it into one of four directions or
 * none. Start fixes a square from screen fractions, Update sets joystickDirection each frame from
 * the touches inside it, and OnGUI draws the texture for that direction. Nothing is read or drawn
 * until activate is called, and after deactivate the next Update sets the direction back to NONE.
 */
using UnityEngine;

public class Joystick : MonoBehaviour {

    public Texture joystickNone;
    public Texture joystickLeft;
    public Texture joystickRight;
    public Texture joystickUp;
    public Texture joystickDown;

    /// <summary>
    /// Centre of the pad as fractions of screen width and height, measured from the top-left as GUI
    /// coordinates are; size is the side length as a fraction of screen height.
    /// </summary>
    public Vector2 position;
    public float size;

    public JoystickDirection joystickDirection = JoystickDirection.NONE;
    bool active;

    private Rect joystickRect;

    // Use this for initialization
    void Start()
    {
        // The side and both offsets use Screen.height, so the pad stays square. Example at
        // 1280x720 with position (0.15, 0.7) and size 0.3: the side is 216 and the rect starts at
        // (84, 396).
        float posX = Screen.width * position.x - Screen.height * size / 2;
        float posY = Screen.height * position.y - Screen.height * size / 2;
        joystickRect = new Rect(posX, posY, Screen.height * size, Screen.height * size);
    }

    // Update is called once per frame
    void Update()
    {
        if (active == false)
        {
            joystickDirection = JoystickDirection.NONE;
            return;
        }

        // The direction starts as NONE each frame, and every touch inside the pad overwrites it.
        // With several touches the last one in Input.touches decides, and with no touch the
        // direction stays NONE.
        joystickDirection = JoystickDirection.NONE;
        Rect area = joystickRect;
        for (int i = 0; i < Input.touches.Length; i++)
        {
            Vector2 pos = Input.touches[i].position;
            // Touch y counts up from the bottom while the GUI rectangle counts down from the top,
            // so y is flipped before the hit test.
            pos.y = Screen.height - pos.y;
            if (pos.x >= area.x && pos.x <= area.x + area.width && pos.y >= area.y && pos.y <= area.y + area.height)
            {
                // The four edge midpoints and the centre act as anchors, and the touch takes the
                // direction of the strictly nearest one. Example: a 100-pixel pad at (0,0) and a
                // touch at (10,50) give left 10, right 90, up and down about 64, centre 40, so
                // LEFT. A touch nearest the centre, or tied between anchors, gives NONE.
                float xCenter = area.x + area.width / 2;
                float yCenter = area.y + area.height / 2;

                float distanceLeft = Mathf.Sqrt((area.x - pos.x) * (area.x - pos.x) + (area.y + area.height / 2 - pos.y) * (area.y + area.height / 2 - pos.y));
                float distanceRight = Mathf.Sqrt((area.x + area.width - pos.x) * (area.x + area.width - pos.x) + (area.y + area.height / 2 - pos.y) * (area.y + area.height / 2 - pos.y));
                float distanceUp = Mathf.Sqrt((area.x + area.width / 2 - pos.x) * (area.x + area.width / 2 - pos.x) + (area.y - pos.y) * (area.y - pos.y));
                float distanceDown = Mathf.Sqrt((area.x + area.width / 2 - pos.x) * (area.x + area.width / 2 - pos.x) + (area.y + area.height - pos.y) * (area.y + area.height - pos.y));
                float distanceMid = Mathf.Sqrt((xCenter - pos.x) * (xCenter - pos.x) + (yCenter - pos.y) * (yCenter - pos.y));

                if (distanceLeft < distanceRight && distanceLeft < distanceUp && distanceLeft < distanceDown && distanceLeft < distanceMid)
                {
                    joystickDirection = JoystickDirection.LEFT;
                }
                else if (distanceRight < distanceLeft && distanceRight < distanceUp && distanceRight < distanceDown && distanceRight < distanceMid)
                {
                    joystickDirection = JoystickDirection.RIGHT;
                }
                else if (distanceUp < distanceLeft && distanceUp < distanceRight && distanceUp < distanceDown && distanceUp < distanceMid)
                {
                    joystickDirection = JoystickDirection.UP;
                }
                else if (distanceDown < distanceLeft && distanceDown < distanceRight && distanceDown < distanceUp && distanceDown < distanceMid)
                {
                    joystickDirection = JoystickDirection.DOWN;
                }
                else
                {
                    joystickDirection = JoystickDirection.NONE;
                }
            }
        }
    }

    void OnGUI()
    {
        if (active == false) return;

        // Draws only during the Repaint event, not again for layout and input events.
        if (Event.current.type.Equals(EventType.repaint))
        {
            switch (joystickDirection)
            {
                case JoystickDirection.NONE:
                    GUI.DrawTexture(joystickRect, joystickNone);
                    break;
                case JoystickDirection.LEFT:
                    GUI.DrawTexture(joystickRect, joystickLeft);
                    break;
                case JoystickDirection.RIGHT:
                    GUI.DrawTexture(joystickRect, joystickRight);
                    break;
                case JoystickDirection.UP:
                    GUI.DrawTexture(joystickRect, joystickUp);
                    break;
                case JoystickDirection.DOWN:
                    GUI.DrawTexture(joystickRect, joystickDown);
                    break;
            }
        }
    }

    public void activate()
    {
        active = true;
    }

    public void deactivate()
    {
        active = false;
    }
}
