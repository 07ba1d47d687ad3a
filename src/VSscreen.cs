/*
 * Shows both players' versus images with VS and loading text for timeLimit seconds. activate loads
 * the two textures and restarts the timer, Update counts time while active, and isFinished reports
 * when the limit is reached.
 */
using UnityEngine;

public class VSscreen : MonoBehaviour
{
    public float timeLimit = 5;
    public GUIStyle vsStyle;
    public GUIStyle loadingStyle;
    public GameFlow gameFlow;

    bool active;

    Rect rectLoading;
    Rect rectVS;
    Rect rectA;
    Rect rectB;

    Texture texA;
    Texture texB;

    float tidBrukt;

    // Use this for initialization
    void Start()
    {
        // Both halves are half a screen height wide and meet at the centre; rectB has a negative
        // width, so it spans leftwards from its x. Example at 1280x720: A spans 280 to 640 and B
        // spans 640 to 1000. Integer division truncates odd sizes.
        rectA = new Rect(Screen.width / 2 - Screen.height / 2, 0, Screen.height / 2, Screen.height);
        rectB = new Rect(Screen.width / 2 + Screen.height / 2, 0, -Screen.height / 2, Screen.height);
        rectVS = new Rect(Screen.width * 0.4f, Screen.height * 0.25f, Screen.width * 0.2f, Screen.height * 0.2f);
        rectLoading = new Rect(0, Screen.height * 0.9f, Screen.width, Screen.height * 0.1f);

        vsStyle.fontSize = (int)(Screen.height * 0.2f);
        loadingStyle.fontSize = (int)(Screen.height * 0.08f);
    }

    // Update is called once per frame
    void Update()
    {
        if (active == true)
        {
            tidBrukt += Time.deltaTime;
        }
    }

    void OnGUI()
    {
        if (active == false) return;

        GUI.DrawTexture(rectA, texA);
        GUI.DrawTexture(rectB, texB);
        GUI.Label(rectVS, "VS", vsStyle);
        GUI.Label(rectLoading, "loading...", loadingStyle);
    }

    public void activate()
    {
        active = true;
        tidBrukt = 0;
        // Textures are loaded on each activate from the players' vsScreenBilde names, and
        // deactivate drops them.
        texA = AssetLoader.loadCharacterVSscreen(gameFlow.gameSettings.playerA.vsScreenBilde);
        texB = AssetLoader.loadCharacterVSscreen(gameFlow.gameSettings.playerB.vsScreenBilde);
    }

    public void deactivate()
    {
        active = false;
        texA = null;
        texB = null;
    }

    public bool isFinished()
    {
        // Not gated by active: after deactivate the elapsed time is kept, so this stays true until
        // the next activate.
        if (tidBrukt >= timeLimit)
        {
            return true;
        }
        return false;
    }
}
