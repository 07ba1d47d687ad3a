/*
 * Runs a character picker: twelve invisible buttons laid over a single strip texture choose a name
 * and move a highlight frame onto it. Pressing Select stores the name in
 * GameSettings.selectedCharacter, locks the strip and fades out everything drawn after the color
 * change. When alpha reaches zero, the Game scene loads in single-match mode or the Tournament
 * scene in tournament mode. Layout is computed once in Start from the screen size at that moment.
 */
using UnityEngine;

public class SelectCharacter : MonoBehaviour
{
    public Texture2D characterSelection;
    public Texture2D frame;
    private Rect frameRect;

    /// <summary>
    /// Hit areas for the twelve characters, left to right across the strip in the order set in
    /// Start.
    /// </summary>
    private Rect anri;
    private Rect azura;
    private Rect balbaroy;
    private Rect brugg;
    private Rect ember;
    private Rect gerhalt;
    private Rect karna;
    private Rect kazin;
    private Rect lunata;
    private Rect sheela;
    private Rect tao;
    private Rect tyrin;

    /// <summary>
    /// Null until a character is tapped, which keeps the Select button hidden.
    /// </summary>
    private string characterNavn;
    /// <summary>
    /// Starts as opaque white; its alpha drives the fade once characterSelected is set.
    /// </summary>
    private Color fadeColor = new Color(1.0f, 1.0f, 1.0f, 1.0f);

    public GUIStyle textStyle;
    public GUIStyle titleStyle;

    private Rect title;
    private Rect selectButton;
    private Rect characterDisplay;
    /// <summary>
    /// Set by the Select button; it disables the character buttons and starts the fade.
    /// </summary>
    private bool characterSelected;

    void Start()
    {
        title = new Rect(0, Screen.height * 0.05f, Screen.width / 3, Screen.height * 0.1f);
        selectButton = new Rect(Screen.width * 0.8f, Screen.height * 0.8f, Screen.width * 0.2f, Screen.height * 0.1f);
        characterDisplay = new Rect(Screen.width / 2 - Screen.height / 2, 0, Screen.height, Screen.height);

        // Font sizes follow screen height; for example, a height of 768 pixels gives 46 for text
        // and 61 for the title.
        textStyle.fontSize = (int)(Screen.height * 0.06f);
        titleStyle.fontSize = (int)(Screen.height * 0.08f);

        // The strip is split into twelve equal columns after a margin of 8/1024 of the width on
        // each side. Example at 1024x768: the margin is 8, columns are 84 wide, and the top edge
        // is 384-128 = 256 with a height of 256. The top edge and height use integer division,
        // matching the strip rectangle drawn in OnGUI.
        float xOffset = Screen.width * 8.0f / 1024;
        float boxWidth = (Screen.width - 2 * xOffset) / 12.0f;
        float boxYcenter = Screen.height / 2 - Screen.width / 8;
        float boxHeight = Screen.width / 4;

        anri = new Rect(xOffset, boxYcenter, boxWidth, boxHeight);
        azura = new Rect(xOffset + boxWidth, boxYcenter, boxWidth, boxHeight);
        balbaroy = new Rect(xOffset + 2 * boxWidth, boxYcenter, boxWidth, boxHeight);
        brugg = new Rect(xOffset + 3 * boxWidth, boxYcenter, boxWidth, boxHeight);
        ember = new Rect(xOffset + 4 * boxWidth, boxYcenter, boxWidth, boxHeight);
        gerhalt = new Rect(xOffset + 5 * boxWidth, boxYcenter, boxWidth, boxHeight);
        karna = new Rect(xOffset + 6 * boxWidth, boxYcenter, boxWidth, boxHeight);
        kazin = new Rect(xOffset + 7 * boxWidth, boxYcenter, boxWidth, boxHeight);
        lunata = new Rect(xOffset + 8 * boxWidth, boxYcenter, boxWidth, boxHeight);
        sheela = new Rect(xOffset + 9 * boxWidth, boxYcenter, boxWidth, boxHeight);
        tao = new Rect(xOffset + 10 * boxWidth, boxYcenter, boxWidth, boxHeight);
        tyrin = new Rect(xOffset + 11 * boxWidth, boxYcenter, boxWidth, boxHeight);
    }
	
    void OnGUI()
	{
        // Once Select is pressed, alpha drops by 0.5 per second in the Repaint pass, so the fade
        // takes about two seconds from full opacity.
        if (characterSelected == true)
        {
            // Setting all three GUI colors before drawing makes the strip, frame, labels and
            // buttons below share the fading alpha.
            GUI.contentColor = fadeColor;
            GUI.backgroundColor = fadeColor;
            GUI.color = fadeColor;
            if (Event.current.type == EventType.Repaint)
                fadeColor.a = fadeColor.a - 0.5f * Time.deltaTime;
            // Only these two game modes lead to a scene load.
            if (fadeColor.a <= 0.0f)
            {
                if (GameSettings.gameMode == GameMode.SINGLE_MATCH)
                {
                    Application.LoadLevel("Game");
                }
                else if (GameSettings.gameMode == GameMode.TOURNAMENT)
                {
                    Application.LoadLevel("Tournament");
                }
            }
        }

        // Same strip rectangle as in Start, so each column of the texture lies under its button.
        Rect characterSelectionRect = new Rect(0, Screen.height / 2 - Screen.width / 8, Screen.width, Screen.width / 4);
        GUI.DrawTexture(characterSelectionRect, characterSelection);
        // frameRect is an all-zero Rect until the first tap, so the frame shows only after a
        // character is chosen.
        GUI.DrawTexture(frameRect, frame);

        // Buttons are invisible hit areas over the strip; the last one tapped before Select wins
        // and moves the highlight frame.
        GUI.enabled = !characterSelected;
        // Each button repeats the same pair of assignments; the names given here are what
        // GameSettings.selectedCharacter receives.
        if (GUI.Button(anri, string.Empty, GUIStyle.none))
        {
            characterNavn = "Anri";
            frameRect = anri;
        }
        if (GUI.Button(azura, string.Empty, GUIStyle.none))
        {
            characterNavn = "Azura";
            frameRect = azura;
        }
        if (GUI.Button(balbaroy, string.Empty, GUIStyle.none))
        {
            characterNavn = "Balbaroy";
            frameRect = balbaroy;
        }
        if (GUI.Button(brugg, string.Empty, GUIStyle.none))
        {
            characterNavn = "Brugg";
            frameRect = brugg;
        }
        if (GUI.Button(ember, string.Empty, GUIStyle.none))
        {
            characterNavn = "Ember";
            frameRect = ember;
        }
        if (GUI.Button(gerhalt, string.Empty, GUIStyle.none))
        {
            characterNavn = "Gerhalt";
            frameRect = gerhalt;
        }
        if (GUI.Button(karna, string.Empty, GUIStyle.none))
        {
            characterNavn = "Karna";
            frameRect = karna;
        }
        if (GUI.Button(kazin, string.Empty, GUIStyle.none))
        {
            characterNavn = "Kazin";
            frameRect = kazin;
        }
        if (GUI.Button(lunata, string.Empty, GUIStyle.none))
        {
            characterNavn = "Lunata";
            frameRect = lunata;
        }
        if (GUI.Button(sheela, string.Empty, GUIStyle.none))
        {
            characterNavn = "Sheela";
            frameRect = sheela;
        }
        if (GUI.Button(tao, string.Empty, GUIStyle.none))
        {
            characterNavn = "Tao";
            frameRect = tao;
        }
        if (GUI.Button(tyrin, string.Empty, GUIStyle.none))
        {
            characterNavn = "Tyrin";
            frameRect = tyrin;
        }
        // Re-enabled so the Select label and heading draw normally; during the fade they still
        // fade through GUI.color.
        GUI.enabled = true;

        // The label is always drawn, but its invisible button exists only once a name is chosen
        // and before Select has been pressed, so a second press cannot happen.
        GUI.Label(selectButton, "Select", textStyle);
        if (characterNavn != null && characterSelected == false)
        {
            if (GUI.Button(selectButton, string.Empty, GUIStyle.none))
            {
                // Stored only on this press; from the next GUI pass the character buttons are
                // disabled, so later taps cannot change it.
                GameSettings.selectedCharacter = characterNavn;
                characterSelected = true;
            }
        }
        Rect selectCharacterHeading = new Rect(Screen.width * 0.1f, Screen.height * 0.05f, Screen.width * 0.3f, Screen.height * 0.1f);
        GUI.Label(selectCharacterHeading, "Select character", titleStyle);
	}
}
