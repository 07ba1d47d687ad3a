/*
 * Tracks both fighters' health, damage and score once activated, and draws their names and health
 * bars. playerHit scales damage by difficulty and ignores a hit that lands within 0.2 s of the
 * last damaging hit on that player; Update advances the timers for this. Health is clamped at
 * zero. checkIfRoundOver reads the round result from health. resetGame restores health and
 * deactivates, so a caller has to activate again for the next round.
 */
using UnityEngine;
using System;

public class GameExecution : MonoBehaviour
{	
	public GameFlow gameFlow;
	
	//Gui Styles
	public GUIStyle playerAnavnStyle;
	public GUIStyle playerBnavnStyle;
	
	//GUI Textures
	public Texture2D healthBar;
	
	//SFX
	public AudioSource punch1;
	public AudioSource punch2;
	
	
	//gui instansvariabler
	
	private Color healthBarColor = new Color(1.0f, 0.0f, 0.0f, 0.5f);
	
	/// <summary>
	/// Health runs from 100 down to 0; the bars and the round-over check both read it.
	/// </summary>
	private float playerAhealth = 0;
	private float playerBhealth = 0;
	private int playerAscore = 0;
	private int playerBscore = 0;
	
	//Gui Rex
	private Rect playerAnavn;
	private Rect playerBnavn;
	
	private Rect playerAhealthBar;
	private Rect playerBhealthBar;
	
	private bool active = false;
	
	private float playerAhitTimer = 0.0f;
	private float playerBhitTimer = 0.0f;
	
	// Use this for initialization
	void Start ()
	{
		playerAnavn = new Rect(Screen.width*0.3f, Screen.height*0.1f, Screen.width*0.15f, Screen.height*0.1f);
		playerBnavn = new Rect(Screen.width*0.55f, Screen.height*0.1f, Screen.width*0.15f, Screen.height*0.1f);
		
		playerAnavnStyle.fontSize = (int)(Screen.height * 0.05f);
		playerBnavnStyle.fontSize = (int)(Screen.height * 0.05f);
		
		playerAhealthBar = new Rect(0, Screen.height*0.15f, 0, Screen.height*0.05f);
		playerBhealthBar = new Rect(0, Screen.height*0.15f, 0, Screen.height*0.05f);
	}
	
	// Update is called once per frame
	void Update ()
	{
		if (active == false)
			return;

		playerAhitTimer += Time.deltaTime;
		playerBhitTimer += Time.deltaTime;
	}

	
	void OnGUI ()
	{
		if (active == false)
			return;
		
		// Drawing only during Repaint keeps the labels and bars out of the layout and input
		// passes.
		if (Event.current.type != EventType.Repaint)
			return;
		
		GUI.Label(playerAnavn, gameFlow.gameSettings.playerA.name, playerAnavnStyle);
		GUI.Label(playerBnavn, gameFlow.gameSettings.playerB.name, playerBnavnStyle);
		showHealthBars();
	}

	public void activate()
	{
		active = true;
		
		playerAhealth = 100.0f;
		playerBhealth = 100.0f;
	}
	
	public bool gameIsRunning()
	{
		return active;
	}
	
	public void playerHit(float playerAdamage, float playerBdamage)
	{
		float damageA;
		float damageB;
		
		// On EASY, 10 damage to A becomes 8 and 10 damage to B becomes 12. HARD turns the same
		// hits into 11 and 9.
		if(gameFlow.gameSettings.gameDifficulty == GameDifficulty.EASY)
		{
			damageA = playerAdamage*0.8f;
			damageB = playerBdamage*1.2f;
		}
		else if(gameFlow.gameSettings.gameDifficulty == GameDifficulty.HARD)
		{
			damageA = playerAdamage*1.1f;
			damageB = playerBdamage*0.9f;
		}
		else
		{
			damageA = playerAdamage;
			damageB = playerBdamage;
		}
		
		// A hit at timer 0.1 does no damage, and the timer is not reset, because only damage above
		// zero resets it.
		if(playerAhitTimer < 0.2f)
			damageA = 0.0f;
		
		if(playerBhitTimer < 0.2f)
			damageB = 0.0f;
		
		if(damageA > 0.0f)
			playerAhitTimer = 0.0f;
		
		if(damageB > 0.0f)
			playerBhitTimer = 0.0f;
			
		playerAhealth -= damageA;
		playerBhealth -= damageB;
		
		// Each player scores 100 points per point of damage done to the other, truncated to an
		// integer.
		playerAscore += (int)(damageB*100);
		playerBscore += (int)(damageA*100);
		
		if(playerAhealth < 0)
			playerAhealth = 0;
		
		if(playerBhealth < 0)
			playerBhealth = 0;
		
		// The sounds depend on the raw damage arguments, so they play even when scaling or the hit
		// timers cancel the damage.
		if (playerAdamage > 0.0f && playerBdamage > 0.0f)
		{
			punch1.Play ();
			punch2.Play();
		}
		else
		{
			// Range with int arguments returns 0 to 99, so each sound gets half the chances.
			if ( UnityEngine.Random.Range(0,100) < 50 )
				punch1.Play();
			else
				punch2.Play();
		}
	}
	
	private void showHealthBars()
	{
		playerAhealthBar.x = Screen.width*0.3f;
		// A's bar starts at 30% of the width and grows rightwards. At 50 health it is 7.5% of the
		// width wide.
		playerAhealthBar.width = (playerAhealth/100.0f)*(Screen.width*0.15f);
		
		// B's bar always ends at 70% of the width and grows leftwards. At 50 health, x is 62.5%
		// and the width is 7.5%.
		playerBhealthBar.x = Screen.width*0.7f - (playerBhealth/100.0f)*(Screen.width*0.15f);
		
		playerBhealthBar.width = Screen.width*0.7f - playerBhealthBar.x;
		
		GUI.color = healthBarColor;
		
		GUI.DrawTexture(playerAhealthBar, healthBar);
		GUI.DrawTexture(playerBhealthBar, healthBar);
	}
	
	
	public roundResult checkIfRoundOver()
	{
		GameRules gameRules = gameFlow.gameSettings.gameRules;
		
		// Only BEST_OF_3 produces a result; any other rules value always gives NOT_OVER.
		if (gameRules == GameRules.BEST_OF_3)
		{
			if (playerAhealth <= 0 || playerBhealth <= 0)
			{
				if( playerAhealth <= 0 && playerBhealth <=0 )
					return roundResult.DRAW;
				else if (playerAhealth <= 0)
					return roundResult.PLAYER_B_WINS;
				else
					return roundResult.PLAYER_A_WINS;
			}
		}
		
		return roundResult.NOT_OVER;
	}
	
	public void resetGame()
	{
		// Hit timers and scores are left unchanged here.
		playerAhealth = 100.0f;
		playerBhealth = 100.0f;
		
		active = false;
	}
}
