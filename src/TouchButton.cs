/*
 * Draws a square touch button and tracks whether any touch is on it and how long it has been held.
 * Update does nothing until activate is called, and isPressed also requires the button to be
 * active.
 */
using UnityEngine;

public class TouchButton : MonoBehaviour {

    public Texture buttonTexture;
    public Vector2 buttonPosition;
    public float buttonSize;

    Rect buttonArea;

    bool pressed;
    float timePressed;
    bool active;

	// Use this for initialization
	void Start () {
        buttonArea = new Rect();
        buttonArea.x = Screen.width * buttonPosition.x;
        buttonArea.y = Screen.height * buttonPosition.y;
        buttonArea.width = Screen.width * buttonSize;
        // Height uses Screen.width too, so the button is square in pixels.
        buttonArea.height = Screen.width * buttonSize;
	}
	
	// Update is called once per frame
	void Update () {
        if (active == false) return;

        // pressed is recomputed from touches on every active frame, so a value set through
        // setPressed lasts only until the next Update of an active button.
        pressed = false;

        Rect area = buttonArea;
        for (int i = 0; i < Input.touches.Length; i++)
        {
            Vector2 pos = Input.touches[i].position;
            // Touch y is flipped to the GUI's top-left origin before the test.
            if (pos.x >= area.x && pos.x <= area.x + area.width && (Screen.height - pos.y) >= area.y && (Screen.height - pos.y) <= area.y + area.height)
            {
                pressed = true;
            }
        }

        if (pressed == false)
        {
            // Hold time resets on release and grows while any touch stays on the button.
            timePressed = 0;
        }
        else
        {
            timePressed += Time.deltaTime;
        }
	}

    void OnGUI()
    {
        if (Event.current.type.Equals(EventType.repaint) == false || active == false) return;

        GUI.DrawTexture(buttonArea, buttonTexture);
    }

    public bool isPressed()
    {
        return pressed && active;
    }

    public void setPressed(bool p)
    {
        pressed = p;
        timePressed = 0;
    }

    public float getTimePressed()
    {
        return timePressed;
    }

    public void activate()
    {
        active = true;
        pressed = false;
    }

    public void deactivate()
    {
        active = false;
        pressed = false;
    }
}
