using UnityEngine;

/// <summary>
/// Layout and behaviour of one menu button, set in the inspector.
/// </summary>
[System.Serializable]
public class ButtonInfo
{
    public string name; // navnet på knappen i menyen
    public ButtonType buttonType; //hvilket type knapp det er -> make, load etc
    public float x; // x position i menyen
    public float y; // y position i menyen
    public float width; // bredden på knappen
    public float height; // høyden på knappen
    public GameEvent gameEvent; //eventen som knappen trigger når den trykkes
    /// <summary>
    /// Repeat makes a held button trigger the event again and again.
    /// </summary>
    public bool repeat; // om knappen skal trigge eventen gjentatte ganger ved hold
    public bool active; // om knappen skal trigge eventen det første gangen den trykkes
}

public class ButtonList : MonoBehaviour
{
    public ButtonInfo[] buttons;
}
