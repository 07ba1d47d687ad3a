/*
 * Builds an array of animation frames when Start runs, then hands frames out by index and draws
 * them with Unity's immediate-mode GUI. Start names each frame by appending its number to
 * AnimationName, can extend the sequence into a ping-pong, and can then reverse it. getFrame wraps
 * the index modulo the built length, so a caller can keep counting upward past the end. drawFrame
 * turns atlas coordinates into a screen rectangle scaled to spriteSize, and can draw a darkened
 * shadow underneath first. af is null until Start has run, so every accessor depends on Start
 * running first.
 */
using UnityEngine;

public class BasicAnimation : AnimationI
{

	public float fps = 10; //10
	
	public bool repeat; //false
	
	public bool pingPong; //false
	public bool reverse; //false
	
	/// <summary>
	/// When set, frame numbers start at 1 instead of 0.
	/// </summary>
	public bool skipZeroFrame; //false
	
	public int frames;
	
	public float horizontalMovement; //0.0f
	
	public string HitMaskPath;
	public string AnimationName;
	
	public Vector2 offset;
	
	
	private AnimationFrame[] af;
	
	public void Start()
	{
		af = new AnimationFrame[frames];
		
		int zeroFrame = 0;
		if (skipZeroFrame == true)
			zeroFrame = 1;
		
		for (int i = 0; i < af.Length; ++i)
		{
			string filnavn = AnimationName;
			
			// Pads with a zero only when the numbers reach two digits. With AnimationName "walk"
			// and frames 12, i=3 gives "walk03" and i=11 gives "walk11", while frames 5 gives
			// "walk3". With skipZeroFrame and frames 10, the sum is 11, so the names run "01" to
			// "09" and then "10".
			if (i < 10 && af.Length+zeroFrame > 10 && i+zeroFrame < 10)
				filnavn = filnavn+"0"+(i+zeroFrame);
			else
				filnavn += (i+zeroFrame);
			
			af[i] = new AnimationFrame(HitMaskPath,filnavn);
			af[i].setHorizontalMovement(horizontalMovement);
		}
		
		//Dobler opp med ping-pong
		if(pingPong)
		{
			// Appends the frames backwards without repeating the last one. frames 4 gives seven
			// entries: 0,1,2,3,2,1,0.
			AnimationFrame[] af2 = new AnimationFrame[frames+frames-1];
			for(int i = 0; i < frames; i++)
			{
				af2[i] = af[i];
			}
			for(int i = 0; i < frames-1; i++)
			{
				af2[frames+i] = af[frames-i-2];
			}
			af = af2;
		}
		
		//Snur om til baklengs
		if( reverse == true)
		{
			// Runs after the ping-pong step, so it reverses the extended sequence.
			AnimationFrame[] af2 = new AnimationFrame[af.Length];
			for(int i = 0; i < af2.Length; i++)
			{
				af2[i] = af[af.Length-i-1];
			}
			af = af2;
		}
	}
	
	public override float getFps()
	{	
		return fps;
	}
	
	public override int antallFrames()
	{
		return af.Length;
	}
	
	public override bool isLooped()
	{
		return repeat;
	}
	
	public override AnimationFrame getFrame(int frame)
	{
		// With 7 frames, index 9 returns entry 2.
		return af[frame%af.Length];
	}
	
	public override void drawFrame(int frame, float posX, float spriteSize, bool flipHorizontally, bool shadow)
	{
		AtlasInfo ai = getFrame(frame).getAtlasInfo();
		
		//Aktuell frame
		Rect texCoord = new Rect();
			texCoord.x = ai.x;
			// Flips a top-origin atlas y into the bottom-origin texture coordinates that
			// DrawTextureWithTexCoords uses.
			texCoord.y = (1 - (ai.y+ai.height));
			texCoord.width = ai.width;
			texCoord.height = ai.height;
		
		
		 //Beregner bilderute
		float scale = spriteSize/ai.originalHeight;
		Rect bilderute = new Rect();
		 	// Puts the bottom of the scaled full frame at the screen's bottom edge, then moves
		 	// down by the trimmed top part and by the offset.
		 	bilderute.y = 1+Screen.height - scale*ai.originalHeight;
			bilderute.y += scale*ai.originalHeight*ai.topCutOff;
			bilderute.y += offset.y * Screen.height;
			bilderute.height = scale * getFrame(frame).getSprite().height * ai.height;
		
		if (flipHorizontally == false)
		{
			// Centres the untrimmed frame on posX, which is a fraction of screen width, then moves
			// right past the trimmed left part.
			bilderute.x = Screen.width*posX - scale*ai.originalWidth/2;
			bilderute.x += scale*ai.originalWidth*ai.leftCutOff;
			bilderute.x += offset.x * Screen.width;
			bilderute.width = scale * getFrame(frame).getSprite().width * ai.width;
		}
		else
		{
			bilderute.x = Screen.width*posX + scale*ai.originalWidth/2;
			bilderute.x -= scale*ai.originalWidth*ai.leftCutOff;
			bilderute.x += offset.x * Screen.width;
			bilderute.width = scale * getFrame(frame).getSprite().width * ai.width;
			
			// A negative width makes the GUI draw the image mirrored, growing leftwards from an x
			// that starts at the right edge.
			bilderute.width *= -1;
		}
		
		//Hack for å gjøre noen karakterer større
		bilderute.width *= 2;
		bilderute.height *= 2;
		
		
		// Saved so that the shadow's black tint does not carry over to the sprite itself.
		Color tempColor = GUI.color;
		
		//Tegner skygge
		if(shadow == true)
		{
			// Squeezes the whole frame into the lower part of the sprite rectangle, below 1/1.8 of
			// its height, about 44% tall, and tints it 40% black.
			Rect skygge = new Rect(bilderute.x, 1 + (bilderute.y + bilderute.height/1.8f),bilderute.width, bilderute.height - bilderute.height/1.8f);
			Color skyggeColor = new Color(0.0f,0.0f,0.0f,0.4f);
			GUI.color = skyggeColor;
			GUI.DrawTextureWithTexCoords(skygge, getFrame(frame).getSprite(), texCoord);
		}
		
		GUI.color = tempColor;
		
		//Tegner animasjon
		GUI.DrawTextureWithTexCoords(bilderute,getFrame(frame).getSprite(), texCoord);
		
	}
}
