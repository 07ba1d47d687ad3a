using UnityEngine;

//Karakterens animasjonsspiller: spiller av animasjonen til staten fra frame 0, flytter
//karakteren med hver frame som vises og tegner den.
public class CharacterAnimation
{
	//Karakterens høyde i brøkdel av skjermhøyden
	private const float storrelse = 0.25f;
	//Minste avstand mellom karakterene i brøkdel av skjermbredden; ingen går forbi den andre.
	private const float minsteAvstand = 0.1f;
	
	public float posX;
	public CharacterAnimation motstander;
	
	private GameBackground background;
	//Spiller B står til høyre, ser mot venstre og tegnes speilvendt.
	private bool flip;
	private AnimationI animasjon;
	private float tid;
	private int frame;
	
	public CharacterAnimation(GameBackground background, bool flip)
	{
		this.background = background;
		this.flip = flip;
	}
	
	public void play(AnimationI a)
	{
		animasjon = a;
		tid = 0;
		visFrame(0);
	}
	
	public void update()
	{
		tid += Time.deltaTime;
		
		int f = (int)(tid * animasjon.getFps());
		if (animasjon.isLooped() == false && f >= animasjon.antallFrames())
			f = animasjon.antallFrames() - 1;
		
		if (f != frame)
			visFrame(f);
	}
	
	public bool isDone()
	{
		return animasjon.isLooped() == false && tid * animasjon.getFps() >= animasjon.antallFrames();
	}
	
	//Fremover er mot motstanderen.
	private void visFrame(int f)
	{
		frame = f;
		posX += (flip ? -1 : 1) * animasjon.getFrame(f).getHorizontalMovement();
		posX = Mathf.Clamp(posX, background.venstreKant, background.hoyreKant);
		
		if (motstander != null && flip)
			posX = Mathf.Max(posX, motstander.posX + minsteAvstand);
		else if (motstander != null)
			posX = Mathf.Min(posX, motstander.posX - minsteAvstand);
	}
	
	public void draw()
	{
		animasjon.drawFrame(frame, posX, Screen.height * storrelse, flip, true);
	}
	
	//Rektangelet drawFrame tegner framen i: spriten fylles helt (ingen atlasdata) og dobles.
	public Rect rute()
	{
		Texture sprite = animasjon.getFrame(frame).getSprite();
		float bredde = Screen.height * storrelse * sprite.width / sprite.height;
		
		return new Rect(Screen.width * posX + (flip ? bredde / 2 : -bredde / 2), 1 + Screen.height * (1 - storrelse), (flip ? -2 : 2) * bredde, 2 * Screen.height * storrelse);
	}
	
	//Om en ugjennomsiktig piksel i framens hitmaske ligger over den andre karakteren.
	public bool treffer(CharacterAnimation annen)
	{
		Texture2D maske = animasjon.getFrame(frame).getHitMask();
		if (maske == null)
			return false;
		
		Rect r = rute();
		Rect o = annen.rute();
		float venstre = Mathf.Min(o.x, o.x + o.width);
		float hoyre = Mathf.Max(o.x, o.x + o.width);
		
		for (int x = 0; x < maske.width; x++)
		{
			float px = r.x + r.width * (x + 0.5f) / maske.width;
			if (px < venstre || px > hoyre)
				continue;
			
			for (int y = 0; y < maske.height; y++)
			{
				float py = r.y + r.height * (1 - (y + 0.5f) / maske.height);
				if (maske.GetPixel(x, y).a > 0 && py >= o.y && py <= o.y + o.height)
					return true;
			}
		}
		return false;
	}
}
