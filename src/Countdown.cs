/*
 * Draws a fading countdown of "3", "2", "1" in the middle of the screen once activate has been
 * called. "3" stays at full opacity for two seconds of repaint time. After that, each digit's
 * alpha falls by 0.5 per second, one digit after another. When all three alphas reach zero, the
 * component turns itself off and isFinished returns true.
 */
using UnityEngine;


//CountScript - viser "3" "2" "1" med en fade-effekt, ingenting annet.
public class Countdown : MonoBehaviour
{
	public Texture2D symbol;
	public GUIStyle countStyle;
	
	private bool active = false;
	
	private Rect counter;
	private Color c1;
	private Color c2;
	private Color c3;
	
	private float startDelay = 0.0f;
	
	// Use this for initialization
	void Start ()
	{
		// A box 20% of the screen wide, starting at 40% across and 30% down.
		counter = new Rect(Screen.width*0.4f, Screen.height*0.3f, Screen.width*0.2f, Screen.height*0.2f);
		
		countStyle.fontSize = (int)(Screen.height*0.3f);
		
		c1 = new Color(0.0f,0.8f,0.0f,1.0f);
		c2 = new Color(0.8f,0.8f,0.0f,1.0f);
		c3 = new Color(0.8f,0.0f,0.0f,1.0f);
	}
	
	void OnGUI ()
	{
		if (active == false)
			return;
		
		string text = string.Empty;
		// Time moves on in the Repaint pass alone, once a frame.
		float dt = Event.current.type == EventType.Repaint ? Time.deltaTime : 0.0f;
		
		if (startDelay < 2.0f)
		{
			startDelay += dt;
			text = "3";
			GUI.color = c3;
		}
		else if(c3.a > 0.0f)
		{
			c3.a -= 0.5f*dt;
			// Clamping to exactly zero matters: the next branch tests for > 0, and isFinished
			// compares each alpha with 0.0f exactly.
			if(c3.a < 0.0f)
				c3.a = 0.0f;
			
			text = "3";
			GUI.color = c3;
		}
		else if(c2.a > 0.0f)
		{
			c2.a -= 0.5f*dt;
			if(c2.a < 0.0f)
				c2.a = 0.0f;
			
			text = "2";
			GUI.color = c2;
		}
		else if(c1.a > 0.0f)
		{
			c1.a -= 0.5f*dt;
			if(c1.a < 0.0f)
				c1.a = 0.0f;
			
			text = "1";
			GUI.color = c1;
		}
		else
		{
			active = false;
			text = string.Empty;
		}
		
		GUI.Label(counter, text, countStyle);
	}
	
	public void activate()
	{
		// Resetting all alphas and the delay lets the countdown play again before every round.
		active = true;
		
		c1.a = 1.0f;
		c2.a = 1.0f;
		c3.a = 1.0f;
		
		startDelay = 0.0f;
	}
	
	public bool isFinished()
	{
		// Start sets every alpha to 1, so this stays false until a full countdown has faded out.
		return (c1.a == 0.0f && c2.a == 0.0f && c3.a == 0.0f);
	}
}
