using UnityEngine;

//En State beskriver en tilstand en karakter har. En karakter som er i en angrepsstate har verdier som attackDamage
//som for eksempel ikke er sattat i en idle-state. En state holder referanser til påfølgende States avhengig av input,
//og en AnimationI som spiller av animasjone når man går i tilstanden.

public class State : MonoBehaviour
{
	/// <summary>
	/// Each State is a node in a transition graph; the State fields point to the next state for
	/// each input, with NoMatch taken when no input matches and animationDone taken when the
	/// animation ends.
	/// </summary>
	public AnimationI charAnim;
	public bool onlyAcceptInputAfterAnimationEnd;
	
	
	public State UpRed;
	public State UpBlue;
	public State Up;
	public State Down;
	public State Forward;
	public State Backward;
	
	public State Red;
	public State Blue;
	
	
	public State NoMatch;
	
	public State animationDone;
	
	//Attackerverdier
	public HitType hitType;
	/// <summary>
	/// Only meaningful in attack states; other states leave it unset.
	/// </summary>
	public float attackDamage;

}
