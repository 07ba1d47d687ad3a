/*
 * Drives a fight scene as a series of stages that Update polls every frame through boolean flags.
 * Start creates both fighters, from tournament data or from the selected character plus a random
 * opponent, and sets the rules to best of three. OnGUI shows difficulty selection while the
 * difficulty is NOT_SELECTED. Update then shows the VS screen and waits for it and for
 * AssetLoader. Next it loads the background and spawns the player components, waits until both
 * report initialized, and runs the countdown. It then activates GameExecution, input and the AI.
 * When a round ends it shows the result and plays knockdown and victory animations. Finally it
 * either resets for another round or records the match and loads another scene.
 */
using UnityEngine;
using System;

//GameFlow er kommandosentralen som navigerer styrer flyten av kampen.
//Ser etter vinner av hver runde, setter opp selve kampen osv.

public class GameFlow : MonoBehaviour
{
	//prefab-referanse
	public GameSettings gameSettings;
	public GameExecution gameExecution;
	public ShowRoundResult showRoundResult;
	public SelectDifficulty selectDifficulty;
	public VSscreen vsScreen;
	public GameBackground gameBackground;
	public CollisionDetector collisionDetector;
	public MachineInput mInput;
	public Countdown countdown;

	/// <summary>
	/// Stay null until assets have loaded and the spawn methods run, which is why the start check
	/// tests for null.
	/// </summary>
	private AIPlayer aiPlayer;
	private HumanPlayer humanPlayer;
	
	/// <summary>
	/// The first three flags only go from false to true within a scene; resetNextRound clears
	/// gameRunning to replay the countdown stage.
	/// </summary>
	private bool vsScreenShown = false;
	private bool vsScreenDone = false;
	private bool allDataLoaded = false;
	private bool gameRunning = false;
	
	// Use this for initialization
	void Start ()
	{		
		// Tournament mode takes the difficulty from Tournament, so the selection in OnGUI only
		// appears if that value is NOT_SELECTED.
		if (GameSettings.gameMode == GameMode.TOURNAMENT)
		{
			gameSettings.playerA = (CharacterSM)Instantiate(loadSelectedCharacter(Tournament.player.navn));
			gameSettings.playerB = (CharacterSM)Instantiate(loadSelectedCharacter(Tournament.opponent.navn));
			
			gameSettings.gameDifficulty = Tournament.tournamentDifficulty;
		}
		else
		{
			gameSettings.playerA = (CharacterSM)Instantiate(loadSelectedCharacter(GameSettings.selectedCharacter));
			velgMotstandere();
			// velgMotstandere, called just before, fills slot 0.
			gameSettings.playerB = (CharacterSM)Instantiate(gameSettings.opponentList[0]);
		}
	                                                
		gameSettings.gameRules = GameRules.BEST_OF_3;
	}
	
	// Update is called once per frame
	void Update ()
	{	
		// Nothing moves forward until gameDifficulty and gameRules both hold a value other than
		// NOT_SELECTED.
		if (gameSettings.gameDifficulty != GameDifficulty.NOT_SELECTED && gameSettings.gameRules != GameRules.NOT_SELECTED && vsScreenShown == false)
		{
			vsScreenShown = true;
			vsScreen.activate();
		}
		else if (vsScreenShown == true && vsScreenDone == false && vsScreen.isFinished())
		{
			vsScreenDone = true;
		}
		
		// The empty branch waits for loading, and allDataLoaded keeps the loading branch from
		// running more than once.
		if (vsScreenDone == true && AssetLoader.isFinished() == false)
		{
			//await final
		} 
		else if (vsScreenDone == true && AssetLoader.isFinished()==true && allDataLoaded == false)
		{
			vsScreen.deactivate();
			
			gameBackground.loadBackground("Background");
			
			spawnAIplayer();
			spawnHumanPlayer();
			
			allDataLoaded = true;
		}
		
		// The spawned players finish initializing on later frames, so this is checked every frame.
		if(gameRunning == false && allDataLoaded == true && aiPlayer != null && aiPlayer.isInitialized() && humanPlayer != null && humanPlayer.isInitialized())
		{
			gameBackground.activate();
			humanPlayer.activate();
			aiPlayer.activate();
			
			// The AI is given the human's character, state machine and animation.
			aiPlayer.setEnemy(humanPlayer.character, humanPlayer.stateMachine, humanPlayer.characterAnimation);
			aiPlayer.setDifficulty(gameSettings.gameDifficulty);
			
			countdown.activate();
			gameRunning = true;
		}
		
		// This holds only until gameExecution.activate makes gameIsRunning true, so it fires once
		// per round.
		if(gameRunning == true && countdown.isFinished() && gameExecution.gameIsRunning() == false)
		{
			gameExecution.activate();
			mInput.activate();
			
			aiPlayer.startAI();
		}
		
		// The three round-end checks hand off to each other. On the first frame, roundOver records
		// the winner and activates the result display. While the display is not finished, the
		// knockdown and victory animations play. Once it is finished, the match is decided.
		// GameExecution stays active until resetGame, so these conditions can hold across many
		// frames.
		if (gameExecution.gameIsRunning() == true && gameExecution.checkIfRoundOver() != roundResult.NOT_OVER && showRoundResult.isActive() == false)
		{
			roundOver();
		}
		
		if (gameExecution.gameIsRunning() == true && gameExecution.checkIfRoundOver() != roundResult.NOT_OVER && showRoundResult.isActive() == true && showRoundResult.isFinished() == false)
		{
			roundOverAnimation();
		}
		
		if (gameExecution.gameIsRunning() == true && gameExecution.checkIfRoundOver() != roundResult.NOT_OVER && showRoundResult.isFinished() == true)
		{
			//Hvis SINGLE MATCH
			if (GameSettings.gameMode == GameMode.SINGLE_MATCH)
			{
				// If A wins rounds 1 and 3 and B wins round 2, playerAwins reaches 2 and the match
				// ends. Draws add to neither count, so another round is played.
				if (gameSettings.gameRules == GameRules.BEST_OF_3 && (gameSettings.playerAwins >= 2 || gameSettings.playerBwins >= 2))
				{
					// Both totals start at 0 the first time they are read.
					PlayerPrefs.SetInt("totalMatches", PlayerPrefs.GetInt("totalMatches", 0) + 1);
					
					if (gameSettings.playerAwins >= 2)
						PlayerPrefs.SetInt("totalWins", PlayerPrefs.GetInt("totalWins", 0) +1);
					
					Application.LoadLevel("MainMenu");
				}
				else
				{
					resetNextRound();
				}
			}
			//Hvis TOURNAMENT
			else if (GameSettings.gameMode == GameMode.TOURNAMENT)
			{
				if (gameSettings.gameRules == GameRules.BEST_OF_3 && (gameSettings.playerAwins >= 2 || gameSettings.playerBwins >= 2))
				{
					// Totals add up across matches, while the recent fields are overwritten with
					// this match's round counts.
					Tournament.player.wins += gameSettings.playerAwins;
					Tournament.player.losses += gameSettings.playerBwins;
					Tournament.player.recentWins = gameSettings.playerAwins;
					Tournament.player.recentLosses = gameSettings.playerBwins;
					
					Tournament.opponent.wins += gameSettings.playerBwins;
					Tournament.opponent.losses += gameSettings.playerAwins;
					Tournament.opponent.recentWins = gameSettings.playerBwins;
					Tournament.opponent.recentLosses = gameSettings.playerAwins;
					
					Application.LoadLevel("Tournament");
				}
				else
				{
					resetNextRound();
				}
			}
			
			// Turning the display off lets roundOver fire again when the next round ends.
			showRoundResult.deactivate();
		}
	}
	
	//delegerer til SelectDifficulty klassen at vi ber om hvilken difficulty
	//og sier at vi har fått det, inntil vi får et difficulty.
	void OnGUI ()
	{
		if (gameSettings.gameDifficulty == GameDifficulty.NOT_SELECTED)
		{
			selectDifficulty.selectDifficulty();
		}
	}
	
	//velger tilfeldig motstander fra et utvalg av allerede laste karakterer.
	//tanken er at det blir følelsen at du slåss mot hele spillbrettet, og at
	//du ikke bare velger deg selv eller én motstander.
	private void velgMotstandere()
	{
		// Slots 0 to 5 are always filled. Each slot from 6 to 17 is filled only when its unlock
		// flag in PlayerPrefs is non-zero, and stays null otherwise.
		CharacterSM[] arrayOfCharacters = new CharacterSM[18];
		arrayOfCharacters[0] = gameSettings.AnriA;
		arrayOfCharacters[1] = gameSettings.BlueA;
		arrayOfCharacters[2] = gameSettings.GwenA;
		arrayOfCharacters[3] = gameSettings.MaikoA;
		arrayOfCharacters[4] = gameSettings.NaomiA;
		arrayOfCharacters[5] = gameSettings.NinaA;

		//sjekker om bruker har kjøpt karakterene urolige
		if (PlayerPrefs.GetInt("unlocked_AnriB", 0) != 0)
			arrayOfCharacters[6] = gameSettings.AnriB;
		
		if (PlayerPrefs.GetInt("unlocked_BlueB", 0) != 0)
			arrayOfCharacters[7] = gameSettings.BlueB;
		
		if (PlayerPrefs.GetInt("unlocked_GwenB", 0) != 0)
			arrayOfCharacters[8] = gameSettings.GwenB;
		
		if (PlayerPrefs.GetInt("unlocked_MaikoB", 0) != 0)
			arrayOfCharacters[9] = gameSettings.MaikoB;
		
		if (PlayerPrefs.GetInt("unlocked_NaomiB", 0) != 0)
			arrayOfCharacters[10] = gameSettings.NaomiB;
		
		if (PlayerPrefs.GetInt("unlocked_NinaB", 0) != 0)
			arrayOfCharacters[11] = gameSettings.NinaB;
		
		if (PlayerPrefs.GetInt("unlocked_AnriC", 0) != 0)
			arrayOfCharacters[12] = gameSettings.AnriC;
		
		if (PlayerPrefs.GetInt("unlocked_BlueC", 0) != 0)
			arrayOfCharacters[13] = gameSettings.BlueC;
		
		if (PlayerPrefs.GetInt("unlocked_GwenC", 0) != 0)
			arrayOfCharacters[14] = gameSettings.GwenC;
		
		if (PlayerPrefs.GetInt("unlocked_MaikoC", 0) != 0)
			arrayOfCharacters[15] = gameSettings.MaikoC;
		
		if (PlayerPrefs.GetInt("unlocked_NaomiC", 0) != 0)
			arrayOfCharacters[16] = gameSettings.NaomiC;
		
		if (PlayerPrefs.GetInt("unlocked_NinaC", 0) != 0)
			arrayOfCharacters[17] = gameSettings.NinaC;
	      	
		//velger random karakter og lagrer navnet i opponentList
		CharacterSM enemyCharacter = null;
		System.Random rnd = new System.Random();
		// Picks random slots. An empty slot is drawn again; a character whose name matches player
		// A's is cleared and drawn again; any other character ends the loop.
		do
		{
			// Next(18) returns 0 to 17.
			int tallet = rnd.Next(arrayOfCharacters.Length);
			
			enemyCharacter = arrayOfCharacters[tallet];
			
			//sjekker om random valgte karakter er seg selv eller har duplicate navn
			if(enemyCharacter != null && string.Compare(enemyCharacter.name, gameSettings.playerA.name) == 0)
			{
				enemyCharacter = null;
				arrayOfCharacters[tallet] = null;
			}
			else if (enemyCharacter != null)
			{
				arrayOfCharacters[tallet] = null;
			}
			
		}
		while(enemyCharacter == null);
		
		gameSettings.opponentList[0] = enemyCharacter;
	}
	
	private void spawnAIplayer()
	{
		GameObject aiObject = new GameObject();
		// Adds the component by its type name, then fetches it by the same name and casts it.
		aiObject.AddComponent("AIPlayer");
		aiPlayer = (AIPlayer)aiObject.GetComponent("AIPlayer");
		aiPlayer.background = gameBackground;
		aiPlayer.character = gameSettings.playerB;
		aiPlayer.collisionDetector = collisionDetector;
	}
	
	private void spawnHumanPlayer()
	{
		GameObject humanObject = new GameObject();
		humanObject.AddComponent("HumanPlayer");
		humanPlayer = (HumanPlayer)humanObject.GetComponent("HumanPlayer");
		humanPlayer.background = gameBackground;
		humanPlayer.character = gameSettings.playerA;
		humanPlayer.mInput = mInput;
		humanPlayer.collisionDetector = collisionDetector;
	}
	
	/// <summary>
	/// Runs once per round, because the result display is active afterwards. A DRAW adds to neither
	/// win count.
	/// </summary>
	private void roundOver()
	{
		roundResult res = gameExecution.checkIfRoundOver();
		
		showRoundResult.activate(res);
		
		if (res == roundResult.PLAYER_A_WINS)
			gameSettings.playerAwins++;
		else if (res == roundResult.PLAYER_B_WINS)
			gameSettings.playerBwins++;
	}
	
	/// <summary>
	/// Called every frame while the result is shown. The human moves to victory only once back in
	/// standingIdle.
	/// </summary>
	private void roundOverAnimation()
	{
		roundResult res = gameExecution.checkIfRoundOver();
		
		if (res == roundResult.PLAYER_A_WINS)
		{
			aiPlayer.playKnockdownAnimation();
		}
		else if(res == roundResult.PLAYER_B_WINS)
		{
			humanPlayer.stateMachine.goToState(humanPlayer.character.knockdownStanding);
		}
		else if(res == roundResult.DRAW)
		{
			aiPlayer.playKnockdownAnimation();
			
			humanPlayer.stateMachine.goToState(humanPlayer.character.knockdownStanding);
		}
		
		if(res == roundResult.PLAYER_A_WINS && humanPlayer.stateMachine.mState == humanPlayer.character.standingIdle)
		{
			humanPlayer.stateMachine.goToState(humanPlayer.character.victory);
		}
		else if(res == roundResult.PLAYER_B_WINS)
		{
			aiPlayer.playVictoryAnimation();
		}
	}
	
	/// <summary>
	/// Clearing gameRunning sends Update back to the countdown stage once both players report
	/// initialized again.
	/// </summary>
	private void resetNextRound()
	{
		gameExecution.resetGame();
		humanPlayer.reset();
		aiPlayer.reset();
		mInput.deactivate();
		
		gameRunning = false;
	}
	
	//Laster aktuelle karakter, basert på navn spillet fikk fra karakterscreen.
	private CharacterSM loadSelectedCharacter(string navn)
	{
		// Names must match exactly. An unknown name prints an error and returns null.
		if (string.Compare(navn, "AnriA") == 0)
		{
			return gameSettings.AnriA;
		}
		else if (string.Compare(navn, "AnriB") == 0)
		{
			return gameSettings.AnriB;
		}
		else if (string.Compare(navn, "AnriC") == 0)
		{
			return gameSettings.AnriC;
		}
		else if (string.Compare(navn, "BlueA") == 0)
		{
			return gameSettings.BlueA;
		}
		else if (string.Compare(navn, "BlueB") == 0)
		{
			return gameSettings.BlueB;
		}
		else if (string.Compare(navn, "BlueC") == 0)
		{
			return gameSettings.BlueC;
		}
		else if (string.Compare(navn, "GwenA") == 0)
		{
			return gameSettings.GwenA;
		}
		else if (string.Compare(navn, "GwenB") == 0)
		{
			return gameSettings.GwenB;
		}
		else if (string.Compare(navn, "GwenC") == 0)
		{
			return gameSettings.GwenC;
		}
		else if (string.Compare(navn, "MaikoA") == 0)
		{
			return gameSettings.MaikoA;
		}
		else if (string.Compare(navn, "MaikoB") == 0)
		{
			return gameSettings.MaikoB;
		}
		else if (string.Compare(navn, "MaikoC") == 0)
		{
			return gameSettings.MaikoC;
		}
		else if (string.Compare(navn, "NaomiA") == 0)
		{
			return gameSettings.NaomiA;
		}
		else if (string.Compare(navn, "NaomiB") == 0)
		{
			return gameSettings.NaomiB;
		}
		else if (string.Compare(navn, "NaomiC") == 0)
		{
			return gameSettings.NaomiC;
		}
		else if (string.Compare(navn, "NinaA") == 0)
		{
			return gameSettings.NinaA;
		}
		else if (string.Compare(navn, "NinaB") == 0)
		{
			return gameSettings.NinaB;
		}
		else if (string.Compare(navn, "NinaC") == 0)
		{
			return gameSettings.NinaC;
		}

		print("Error! Ugyldig character navn: " + navn);
		
		
		
		return null;
	}
}
