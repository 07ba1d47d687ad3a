//Spiller A, til venstre, styrt med touch-kontrollene gjennom scenens MachineInput.
public class HumanPlayer : Player
{
	protected override bool spillerB
	{
		get { return false; }
	}
}
