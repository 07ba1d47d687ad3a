/*
 * Shows an image on a black background for tid seconds, then loads the scene named by nesteScene.
 */
using UnityEngine;

public class SplashScreen : MonoBehaviour
{
    public Texture bilde;
    public Texture blackFiller;
    public float tid = 4.0f;
    public string nesteScene;

    float tidBrukt;
	
    void Update()
    {
        tidBrukt += Time.deltaTime;

        if (tidBrukt >= tid)
        {
            Application.LoadLevel(nesteScene);
        }
    }

	void OnGUI()
	{
        GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), blackFiller);
        // The image is centred, spanning 0.3 to 0.7 of the width and about 0.37 to 0.64 of the
        // height.
        GUI.DrawTexture(new Rect(Screen.width * 0.3f, Screen.height * 0.37f, Screen.width * 0.4f, Screen.height * 0.266f), bilde);
	}
}
