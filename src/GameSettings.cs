/*
 * Stores the match settings that GameFlow reads and writes. The static character choice and game
 * mode outlast scene loads, while the instance holds the difficulty, rules, round wins, both
 * fighters and all eighteen character prefabs.
 */
using UnityEngine;

//GameSettings er en bag om spillet som inneholder informasjon om valg relatert til spillbrettet.

public class GameSettings : MonoBehaviour
{
	public static string selectedCharacter;

	public GameDifficulty gameDifficulty;
	public GameRules gameRules;
	
	public static GameMode gameMode;

	public int playerAwins = 0;
	public int playerBwins = 0;

	public CharacterSM playerA;
	public CharacterSM playerB;

	//A-karakterene
	public CharacterSM AnriA;
	public CharacterSM BlueA;
	public CharacterSM GwenA;
	public CharacterSM MaikoA;
	public CharacterSM NaomiA;
	public CharacterSM NinaA;
	
	//B-karakterene
	public CharacterSM AnriB;
	public CharacterSM BlueB;
	public CharacterSM GwenB;
	public CharacterSM MaikoB;
	public CharacterSM NaomiB;
	public CharacterSM NinaB;
	
	//C-karakterene
	public CharacterSM AnriC;
	public CharacterSM BlueC;
	public CharacterSM GwenC;
	public CharacterSM MaikoC;
	public CharacterSM NaomiC;
	public CharacterSM NinaC;
	
	/// <summary>
	/// GameFlow writes and reads index 0 only.
	/// </summary>
	public CharacterSM[] opponentList = new CharacterSM[11];
}
