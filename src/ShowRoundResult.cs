/*
 * Shows a round or match result for tid seconds. activate stores the result and restarts the
 * timer, Update adds frame time while active, and OnGUI draws the message. isFinished turns true
 * once the time is up.
 */
using UnityEngine;

public class ShowRoundResult : MonoBehaviour
{

    public GameFlow gameFlow;

    public float tid = 5.0f;
    public GUIStyle textStyle;

    private Rect textArea;

    /// <summary>
    /// aktiv gates timing, drawing and isFinished; tidBrukt counts seconds since activate.
    /// </summary>
    private bool aktiv = false;
    private float tidBrukt;
    private roundResult resultat;


    // Use this for initialization
    void Start()
    {
        textArea = new Rect(0, Screen.height * 0.2f, Screen.width, Screen.height * 0.1f);
        textStyle.fontSize = (int)(Screen.height * 0.08f);
    }

    // Update is called once per frame
    void Update()
    {
        if (aktiv == true)
        {
            tidBrukt += Time.deltaTime;
        }
    }

    void OnGUI()
    {
        if (aktiv == false) return;

        resultBestOf();
    }

    public void activate(roundResult r)
    {
        resultat = r;
        aktiv = true;
        tidBrukt = 0;
    }

    public void deactivate()
    {
        aktiv = false;
    }

    public bool isFinished()
    {
        // Returns false after deactivate, even though the elapsed time is kept.
        if (aktiv == true && tidBrukt >= tid)
        {
            return true;
        }

        return false;
    }

    public bool isActive()
    {
        return aktiv;
    }

    void resultBestOf()
    {
        int playerAwins = gameFlow.gameSettings.playerAwins;
        int playerBwins = gameFlow.gameSettings.playerBwins;
        GameRules rules = gameFlow.gameSettings.gameRules;
        // In BEST_OF_3, a player with two or more wins gets the match message, which takes
        // precedence over the round result; player A is checked first.
        if (rules == GameRules.BEST_OF_3 && playerAwins >= 2)
        {
            GUI.Label(textArea, gameFlow.gameSettings.playerA.name + " wins match", textStyle);
        }
        else if (rules == GameRules.BEST_OF_3 && playerBwins >= 2)
        {
            GUI.Label(textArea, gameFlow.gameSettings.playerB.name + " wins match", textStyle);
        }
        else if (resultat == roundResult.DRAW)
        {
            GUI.Label(textArea, "It's a draw!", textStyle);
        }
        else
        {
            string winnerName;
            // Any result other than DRAW and PLAYER_A_WINS names player B.
            if (resultat == roundResult.PLAYER_A_WINS)
            {
                winnerName = gameFlow.gameSettings.playerA.name;
            }
            else
            {
                winnerName = gameFlow.gameSettings.playerB.name;
            }
            GUI.Label(textArea, winnerName + " wins round", textStyle);
        }
    }
}
