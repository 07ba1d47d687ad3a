/*
 * Turns a single finger's swipe into presses of up to four TouchButtons. Each frame, Update first
 * releases any button held for at least buttonTimePressedLimit seconds. It then either starts
 * tracking a finger in the swipe area, or adds the tracked finger's movement to a running total
 * and tests that total against the four GestureInfo targets. A match resets all buttons and the
 * tracking, then presses that direction's button, so the next frame picks up a finger afresh.
 * Tracking also stops when the finger lifts or leaves the area.
 */
using UnityEngine;

public class tTouch
{
    public int fingerId;
    public Vector2 deltaPosition;
    public float deltaTime;
}

/// <summary>
/// x and y give the target swipe as fractions of screen width and height; dX and dY give the
/// allowed deviation as fractions of the same sizes.
/// </summary>
[System.Serializable]
public class GestureInfo
{
    public float x;
    public float y;
    public float dX;
    public float dY;
}

public class InputGesture : MonoBehaviour
{
    /// <summary>
    /// Seconds after which Update releases a button that a gesture pressed.
    /// </summary>
    public float buttonTimePressedLimit = 0.3f;

    public GestureInfo Up;
    public GestureInfo Down;
    public GestureInfo Left;
    public GestureInfo Right;

    public TouchButton upButton;
    public TouchButton downButton;
    public TouchButton leftButton;
    public TouchButton rightButton;

    /// <summary>
    /// True while one finger is being tracked; touchID is then that finger's fingerId, and reset
    /// sets it to -1.
    /// </summary>
    private bool active;
    private int touchID;
    /// <summary>
    /// Sum of the tracked finger's deltaPosition since tracking began, in pixels.
    /// </summary>
    private Vector2 bevegelse = new Vector2(0, 0);

    private Rect screenArea;

    void Start()
    {
        // Only x and width are ever tested, so the area spans from 15% of the width to the right
        // edge; the y and the height of 1 play no part.
        screenArea = new Rect(Screen.width * 0.15f, 0, Screen.width * 0.85f, 1);
    }

    // Update is called once per frame
    void Update()
    {
        /////////////////////////////
        //check buttons for releases
        if (upButton != null)
        {
            // A button pressed by a gesture stays pressed until its hold time reaches the limit;
            // with the 0.3 default it is released on the first frame its time is at least 0.3 s.
            if (upButton.getTimePressed() >= buttonTimePressedLimit)
            {
                upButton.setPressed(false);
            }
        }

        if (downButton != null)
        {
            if (downButton.getTimePressed() >= buttonTimePressedLimit)
            {
                downButton.setPressed(false);
            }
        }

        if (leftButton != null)
        {
            if (leftButton.getTimePressed() >= buttonTimePressedLimit)
            {
                leftButton.setPressed(false);
            }
        }

        if (rightButton != null)
        {
            if (rightButton.getTimePressed() >= buttonTimePressedLimit)
            {
                rightButton.setPressed(false);
            }
        }

        /////////////////////////////////
        //if moving with finger then check current gesture
        if (active == true)
        {
            tTouch th = findTouch(touchID);
            // The tracked finger lifted or moved out of the swipe area, so tracking ends and a new
            // finger can be picked on the next frame.
            if (th == null)
            {
                reset();
                return;
            }

            // Only movement from frames after the one that picked the finger is summed; the first
            // frame's delta is dropped because the start branch zeroes the total.
            bevegelse.x += th.deltaPosition.x;
            bevegelse.y += th.deltaPosition.y;

            // Checks go on after a match in the same frame with the total already zeroed. A later
            // direction therefore matches only if its target lies within its tolerance of the
            // origin, and its press then replaces the earlier one.
            if (checkGesture(Up) == true && upButton != null)
            {
                resetButtons();
                resetGesture();
                upButton.setPressed(true);
            }
            if (checkGesture(Down) == true && downButton != null)
            {
                resetButtons();
                resetGesture();
                downButton.setPressed(true);
            }
            if (checkGesture(Left) == true && leftButton != null)
            {
                resetButtons();
                resetGesture();
                leftButton.setPressed(true);
            }
            if (checkGesture(Right) == true && rightButton != null)
            {
                resetButtons();
                resetGesture();
                rightButton.setPressed(true);
            }
        }
        else //not moving with any finger yet so no gesture
        {
            // Takes the first touch in the swipe area, in Input.touches order, as the finger to
            // track.
            tTouch th = findTouch();
            if (th == null) return;
            active = true;
            touchID = th.fingerId;
            bevegelse.x = 0;
            bevegelse.y = 0;
        }
    }

    /// <summary>
    /// Has the same effect as resetGesture; here it runs when the tracked finger is lost.
    /// </summary>
    void reset()
    {
        active = false;
        touchID = -1;
        bevegelse.x = 0;
        bevegelse.y = 0;
    }

    tTouch findTouch()
    {
        for (int i = 0; i < Input.touches.Length; i++)
        {
            Vector2 pos = Input.touches[i].position;
            // The swipe area reaches from 15% of the screen width to its right edge.
            if ((pos.x >= screenArea.x) && (pos.x <= screenArea.x + screenArea.width))
            {
                return new tTouch
                {
                    deltaPosition = Input.touches[i].deltaPosition,
                    fingerId = Input.touches[i].fingerId,
                    deltaTime = Input.touches[i].deltaTime
                };
            }
        }
        return null;
    }

    /// <summary>
    /// Returns null both when the finger is gone and when it is outside the swipe area, so leaving
    /// the area ends the gesture.
    /// </summary>
    tTouch findTouch(int touchID)
    {
        for (int i = 0; i < Input.touches.Length; i++)
        {
            if (Input.touches[i].fingerId == touchID)
            {
                Vector2 pos = Input.touches[i].position;
                if ((pos.x >= screenArea.x) && (pos.x <= screenArea.x + screenArea.width))
                {
                    return new tTouch
                    {
                        deltaPosition = Input.touches[i].deltaPosition,
                        fingerId = Input.touches[i].fingerId,
                        deltaTime = Input.touches[i].deltaTime
                    };
                }
                else
                {
                    return null;
                }
            }
        }
        return null;
    }

    /// <summary>
    /// Tests whether the summed movement lies inside the tolerance box around the target. Example
    /// on a 1000x600 screen with x 0, y 0.2, dX 0.1, dY 0.05: the target is (0,120) and the
    /// tolerance is 100 by 30. A movement of (40,100) differs by 40 and 20, so it matches. Touch y
    /// grows upwards, so a positive y target means a swipe up the screen.
    /// </summary>
    bool checkGesture(GestureInfo g)
    {
        float xPos = Screen.width * g.x;
        float yPos = Screen.height * g.y;

        float xDif = Mathf.Abs(xPos - bevegelse.x);
        float yDif = Mathf.Abs(yPos - bevegelse.y);

        if (xDif <= Screen.width * g.dX && yDif <= Screen.height * g.dY)
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// Releases every assigned button before a new direction is pressed, so the gesture leaves only
    /// the new direction pressed.
    /// </summary>
    void resetButtons()
    {
        if (upButton != null)
        {
            upButton.setPressed(false);
        }
        if (downButton != null)
        {
            downButton.setPressed(false);
        }
        if (leftButton != null)
        {
            leftButton.setPressed(false);
        }
        if (rightButton != null)
        {
            rightButton.setPressed(false);
        }
    }

    void resetGesture()
    {
        active = false;
        touchID = -1;
        bevegelse.x = 0;
        bevegelse.y = 0;
    }
}
