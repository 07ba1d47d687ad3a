using UnityEngine;

//Felles for HumanPlayer og AIPlayer: karakteren med tilstandsmaskin (mI) og animasjonsspiller (ca).
public abstract class Player : MonoBehaviour
{
	public GameBackground background;
	public CharacterSM character;
	public MachineInput mInput;
	public CollisionDetector collisionDetector;
	
	public CharacterStateMachine mI;
	public CharacterAnimation ca;
	
	private bool active = false;
	
	//Spiller B står til høyre, spiller A til venstre.
	protected abstract bool spillerB { get; }
	
	protected virtual void Start()
	{
		ca = new CharacterAnimation(background, spillerB);
		mI = new CharacterStateMachine(mInput, ca);
		reset();
	}
	
	protected virtual void Update()
	{
		if (active == true)
			mI.update();
	}
	
	void OnGUI()
	{
		if (active == true && Event.current.type == EventType.Repaint)
			ca.draw();
	}
	
	public bool isInitialized()
	{
		return mI != null;
	}
	
	public void activate()
	{
		active = true;
		
		if (spillerB)
			collisionDetector.playerB = this;
		else
			collisionDetector.playerA = this;
	}
	
	//Tilbake til startplassen og startstaten.
	public virtual void reset()
	{
		mI.mState = null;
		mI.goToState(character.startState);
		ca.posX = spillerB ? 0.8f : 0.2f;
	}
}
