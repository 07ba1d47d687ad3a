using UnityEngine;

//CharacterSM inneholder selv informasjon om karakteren, som navn og bilde for vs_screen.
//Holder referanser til alle States som karakteren kan ha.
public class CharacterSM : MonoBehaviour
{
	/// <summary>
	/// Hides the inherited name; GameFlow compares this field to keep a fighter from facing itself.
	/// </summary>
	public new string name;
	public string vsScreenBilde;
	
	//CharacterStates
	public State knockbackHigh;
	public State knockbackMid;
	public State knockdownStanding;
	public State victory;
	
	//HitStates
	public State hitHigh;
	public State hitMid;
	
	public State startState;
	
	public State standingIdle;
	
	public State walkForward;
	public State walkBackward;
	public State block;
	
	public State duckStart;
	public State duckEnd;
	
	/// <summary>
	/// Destroys the whole game object, including the State components it holds.
	/// </summary>
	public void DeleteCharacter()
	{
		Destroy(gameObject);
	}
}
