/*
 * Draws a difficulty picker that fades in and lets the player choose Easy, Normal or Hard once
 * fully visible. On Next, the choice is written to the settings for the current game mode.
 * selectDifficulty holds all of this and, since it uses GUI calls and Event.current, must run
 * inside an OnGUI pass; layout is fixed in Start.
 */
using UnityEngine;

public class SelectDifficulty : MonoBehaviour
{

    public GameSettings gameSettings;

    public GUIStyle titleStyle;
    public GUIStyle tekstStyle;

    /// <summary>
    /// These rectangles are set in Start, so they keep the screen size of that moment.
    /// </summary>
    Rect screenTitle;
    Rect easy;
    Rect normal;
    Rect hard;
    Rect next;

    /// <summary>
    /// Starts fully transparent; its alpha is the fade-in progress shared by the title and the
    /// unselected labels.
    /// </summary>
    Color textColor = new Color(1, 1, 1, 0);
    /// <summary>
    /// The chosen option is drawn in this opaque yellow instead of the fading text color.
    /// </summary>
    Color selectedColor = new Color(0.85f, 0.85f, 0.1f, 1.0f);

    GameDifficulty difficulty;

    void Start()
    {
        screenTitle = new Rect(0, Screen.height * 0.2f, Screen.width, Screen.height * 0.1f);
        easy = new Rect(Screen.width * 0.1f, Screen.height * 0.5f, Screen.width * 0.2f, Screen.height * 0.1f);
        normal = new Rect(Screen.width * 0.4f, Screen.height * 0.5f, Screen.width * 0.2f, Screen.height * 0.1f);
        hard = new Rect(Screen.width * 0.7f, Screen.height * 0.5f, Screen.width * 0.2f, Screen.height * 0.1f);
        next = new Rect(Screen.width * 0.75f, Screen.height * 0.8f, Screen.width * 0.2f, Screen.height * 0.1f);

        // Font sizes scale with screen height; 720 pixels gives 72 for the title and 50 for text.
        titleStyle.fontSize = (int)(Screen.height * 0.1f);
        tekstStyle.fontSize = (int)(Screen.height * 0.07f);
    }

    public void selectDifficulty()
    {
        if (textColor.a < 1.0f && Event.current.type == EventType.Repaint)
        {
            // Fades in over 1.5 seconds, once a frame; the clamp lets the exact equality test below become true.
            textColor.a += (1.0f * Time.deltaTime) / 1.5f;
            if (textColor.a > 1.0f) textColor.a = 1.0f;
        }

        // Saved here and restored at the end so the caller's content color is unchanged.
        Color originalColor = GUI.contentColor;
        GUI.contentColor = textColor;

        GUI.Label(screenTitle, "Select difficulty", titleStyle);

        if (difficulty == GameDifficulty.EASY)
        {
            GUI.contentColor = selectedColor;
        }
        else
        {
            GUI.contentColor = textColor;
        }
        GUI.Label(easy, "Easy", tekstStyle);

        if (difficulty == GameDifficulty.NORMAL)
        {
            GUI.contentColor = selectedColor;
        }
        else
        {
            GUI.contentColor = textColor;
        }
        GUI.Label(normal, "Normal", tekstStyle);

        if (difficulty == GameDifficulty.HARD)
        {
            GUI.contentColor = selectedColor;
        }
        else
        {
            GUI.contentColor = textColor;
        }
        GUI.Label(hard, "Hard", tekstStyle);

        // The invisible buttons over the labels exist only once the fade is complete, so nothing
        // can be chosen while fading.
        if (textColor.a == 1.0f)
        {
            if (GUI.Button(easy, string.Empty, GUIStyle.none))
            {
                difficulty = GameDifficulty.EASY;
            }
            if (GUI.Button(normal, string.Empty, GUIStyle.none))
            {
                difficulty = GameDifficulty.NORMAL;
            }
            if (GUI.Button(hard, string.Empty, GUIStyle.none))
            {
                difficulty = GameDifficulty.HARD;
            }
        }

        // Next appears once any difficulty has been chosen; pressing it again rewrites the same
        // value.
        if (difficulty != GameDifficulty.NOT_SELECTED)
        {
            GUI.contentColor = textColor;
            GUI.Label(next, "Next", tekstStyle);
            if (GUI.Button(next, string.Empty, GUIStyle.none))
            {
                // Single-match choices go to the assigned gameSettings instance and tournament
                // choices to the static Tournament field; other modes store nothing.
                if (GameSettings.gameMode == GameMode.SINGLE_MATCH)
                {
                    gameSettings.gameDifficulty = difficulty;
                }
                else if (GameSettings.gameMode == GameMode.TOURNAMENT)
                {
                    Tournament.tournamentDifficulty = difficulty;
                }
            }
        }
        GUI.contentColor = originalColor;
    }
}
