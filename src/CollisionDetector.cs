using UnityEngine;

//Ser etter treff mens spillet går: et angrep (attackDamage > 0) treffer når hitmasken til framen
//ligger over den andre karakteren. En karakter i block tar ingen treff, og en som dukker
//(duckStart) blir ikke truffet av HIGH-angrep.
public class CollisionDetector : MonoBehaviour
{
	public GameExecution gameExecution;
	
	//Settes av spillerne når de aktiveres.
	public Player playerA;
	public Player playerB;
	
	void Update()
	{
		if (gameExecution.gameIsRunning() == false || playerA == null || playerB == null)
			return;
		
		//Begge treff regnes ut før noen går til en treff-state, så to samtidige slag teller begge.
		State treffA = treff(playerB, playerA);
		State treffB = treff(playerA, playerB);
		if (treffA == null && treffB == null)
			return;
		
		gameExecution.playerHit(treffA == null ? 0 : playerB.stateMachine.mState.attackDamage, treffB == null ? 0 : playerA.stateMachine.mState.attackDamage);
		
		playerA.stateMachine.goToState(treffA);
		playerB.stateMachine.goToState(treffB);
	}
	
	//Treff-staten angrepet sender offeret til, eller null uten treff.
	private State treff(Player angriper, Player offer)
	{
		State angrep = angriper.stateMachine.mState;
		State forsvar = offer.stateMachine.mState;
		CharacterSM c = offer.character;
		
		if (angrep.attackDamage <= 0 || forsvar == c.block || (forsvar == c.duckStart && angrep.hitType == HitType.HIGH))
			return null;
		
		if (angriper.characterAnimation.treffer(offer.characterAnimation) == false)
			return null;
		
		return angrep.hitType == HitType.HIGH ? c.hitHigh : c.hitMid;
	}
}
