using UnityEngine;

//Karakterens tilstandsmaskin (mI): går mellom States etter knappene i MachineInput, eller når
//animasjonen til staten er ferdig.
public class CharacterStateMachine
{
	public State mState;
	
	private MachineInput input;
	private CharacterAnimation ca;
	
	public CharacterStateMachine(MachineInput input, CharacterAnimation ca)
	{
		this.input = input;
		this.ca = ca;
	}
	
	//Starter ikke staten på nytt hvis karakteren allerede er i den.
	public void goToState(State s)
	{
		if (s == null || s == mState)
			return;
		
		mState = s;
		ca.play(s.charAnim);
	}
	
	public void update()
	{
		ca.update();
		bool ferdig = ca.isDone();
		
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
