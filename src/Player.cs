/*
 * Shared player setup: Start builds the animation player and state machine over mInput, then reset
 * places the character. Nothing updates or draws until activate, which also registers the player
 * with the CollisionDetector.
 */
using UnityEngine;

//Felles for HumanPlayer og AIPlayer: karakteren med tilstandsmaskin og animasjonsspiller.
public abstract class Player : MonoBehaviour
{
	public GameBackground background;
	public CharacterSM character;
	public MachineInput mInput;
	public CollisionDetector collisionDetector;
	
	public CharacterStateMachine stateMachine;
	public CharacterAnimation characterAnimation;
	
	private bool active = false;
	
	//Spiller B står til høyre, spiller A til venstre.
	protected abstract bool spillerB { get; }
	
	protected virtual void Start()
	{
		characterAnimation = new CharacterAnimation(background, spillerB);
		stateMachine = new CharacterStateMachine(mInput, characterAnimation);
		reset();
	}
	
	protected virtual void Update()
	{
		if (active == true)
			stateMachine.update();
	}
	
	void OnGUI()
	{
		if (active == true && Event.current.type == EventType.Repaint)
			characterAnimation.draw();
	}
	
	public bool isInitialized()
	{
		return stateMachine != null;
	}
	
	public void activate()
	{
		active = true;
		
		// CollisionDetector checks hits only once both players are set.
		if (spillerB)
			collisionDetector.playerB = this;
		else
			collisionDetector.playerA = this;
	}
	
	//Tilbake til startplassen og startstaten.
	public virtual void reset()
	{
		// Cleared so goToState, which skips the current state, replays the start animation even
		// when already in it.
		stateMachine.mState = null;
		stateMachine.goToState(character.startState);
		// Fractions of the screen width.
		characterAnimation.posX = spillerB ? 0.8f : 0.2f;
	}
}
