using UnityEngine;

//Spiller B, til høyre, styrt av maskinen gjennom sin egen MachineInput: går mot motstanderen,
//slår når den er nær nok og blokkerer når motstanderen angriper. Vanskelighetsgraden bestemmer
//hvor raskt den reagerer og hvor ofte den slår og blokkerer.
public class AIPlayer : Player
{
	//Avstanden AI-en slår fra, i brøkdel av skjermbredden
	private const float rekkevidde = 0.3f;
	
	private CharacterStateMachine enemyStateMachine;
	private CharacterAnimation enemyAnimation;
	
	private GameDifficulty difficulty;
	private bool aiActive = false;
	private float tenkeTid = 0.0f;
	
	protected override bool spillerB
	{
		get { return true; }
	}
	
	protected override void Start()
	{
		mInput = (MachineInput)gameObject.AddComponent("MachineInput");
		mInput.aiMode = true;
		base.Start();
	}
	
	public void setEnemy(CharacterSM enemy, CharacterStateMachine enemyStateMachine, CharacterAnimation enemyAnimation)
	{
		this.enemyStateMachine = enemyStateMachine;
		this.enemyAnimation = enemyAnimation;
		
		//Karakterene holder seg på hver sin side av hverandre.
		enemyAnimation.motstander = characterAnimation;
		characterAnimation.motstander = enemyAnimation;
	}
	
	public void setDifficulty(GameDifficulty d)
	{
		difficulty = d;
	}
	
	public void startAI()
	{
		aiActive = true;
	}
	
	public void playKnockdownAnimation()
	{
		stopAI();
		stateMachine.goToState(character.knockdownStanding);
	}
	
	//Seiersposen venter til karakteren står i standingIdle igjen.
	public void playVictoryAnimation()
	{
		stopAI();
		if (stateMachine.mState == character.standingIdle)
			stateMachine.goToState(character.victory);
	}
	
	public override void reset()
	{
		stopAI();
		base.reset();
	}
	
	protected override void Update()
	{
		if (aiActive == true)
			tenk();
		
		base.Update();
	}
	
	private void stopAI()
	{
		aiActive = false;
		mInput.FORWARD = mInput.BACKWARD = mInput.RED = mInput.BLUE = ButtonState.NOT_PRESSED;
	}
	
	//Et slag er ett trykk; en retning holdes til neste valg.
	private void tenk()
	{
		mInput.RED = mInput.BLUE = ButtonState.NOT_PRESSED;
		
		tenkeTid -= Time.deltaTime;
		if (tenkeTid > 0)
			return;
		
		//Reaksjonstid i sekunder og sjanse i prosent for å slå eller blokkere
		float reaksjonstid = 0.4f;
		int sjanse = 50;
		if (difficulty == GameDifficulty.EASY)
		{
			reaksjonstid = 0.7f;
			sjanse = 25;
		}
		else if (difficulty == GameDifficulty.HARD)
		{
			reaksjonstid = 0.2f;
			sjanse = 80;
		}
		tenkeTid = reaksjonstid;
		
		mInput.FORWARD = mInput.BACKWARD = ButtonState.NOT_PRESSED;
		
		if (enemyStateMachine.mState.attackDamage > 0)
		{
			if (Random.Range(0, 100) < sjanse)
				mInput.BACKWARD = ButtonState.PRESSED;
		}
		else if (characterAnimation.posX - enemyAnimation.posX > rekkevidde)
		{
			mInput.FORWARD = ButtonState.PRESSED;
		}
		else if (Random.Range(0, 100) < sjanse)
		{
			if (Random.Range(0, 2) == 0)
				mInput.RED = ButtonState.PRESSED;
			else
				mInput.BLUE = ButtonState.PRESSED;
		}
	}
}
