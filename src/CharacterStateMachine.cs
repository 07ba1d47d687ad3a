using UnityEngine;

//Karakterens tilstandsmaskin: går mellom States etter knappene i MachineInput, eller når
//animasjonen til staten er ferdig.
public class CharacterStateMachine
{
	public State mState;
	
	private MachineInput input;
	private CharacterAnimation characterAnimation;
	
	public CharacterStateMachine(MachineInput input, CharacterAnimation characterAnimation)
	{
		this.input = input;
		this.characterAnimation = characterAnimation;
	}
	
	//Starter ikke staten på nytt hvis karakteren allerede er i den.
	public void goToState(State s)
	{
		if (s == null || s == mState)
			return;
		
		mState = s;
		characterAnimation.play(s.charAnim);
	}
	
	public void update()
	{
		characterAnimation.update();
		bool ferdig = characterAnimation.isDone();
		
		State neste = null;
		if (mState.onlyAcceptInputAfterAnimationEnd == false || ferdig)
			neste = fraInput() ?? mState.NoMatch;
		
		if (neste == null && ferdig)
			neste = mState.animationDone;
		
		goToState(neste);
	}
	
	//Angrep går foran retninger: den første satte overgangen med trykkede knapper vinner.
	private State fraInput()
	{
		bool up = input.UP == ButtonState.PRESSED;
		bool red = input.RED == ButtonState.PRESSED;
		bool blue = input.BLUE == ButtonState.PRESSED;
		
		return hvis(up && red, mState.UpRed) ?? hvis(up && blue, mState.UpBlue) ?? hvis(red, mState.Red) ?? hvis(blue, mState.Blue)
			?? hvis(up, mState.Up) ?? hvis(input.DOWN == ButtonState.PRESSED, mState.Down)
			?? hvis(input.FORWARD == ButtonState.PRESSED, mState.Forward) ?? hvis(input.BACKWARD == ButtonState.PRESSED, mState.Backward);
	}
	
	private static State hvis(bool trykket, State s)
	{
		return trykket ? s : null;
	}
}
