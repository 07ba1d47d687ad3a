using UnityEngine;

//Bakgrunnsbildet bak karakterene. Gir også scenens venstre og høyre kant.
public class GameBackground : MonoBehaviour
{
	//Kantene i brøkdel av skjermbredden; karakterene holdes mellom dem.
	public float venstreKant = 0.05f;
	public float hoyreKant = 0.95f;
	
	private ResourceRequest bilde;
	private bool active = false;
	
	public void loadBackground(string navn)
	{
		bilde = AssetLoader.loadInBackground(navn);
	}
	
	public void activate()
	{
		active = true;
	}
	
	//Bakgrunnen er laget før karakterene, så den tegnes først, bak dem.
	void OnGUI()
	{
		if (active == false || bilde.isDone == false || Event.current.type != EventType.Repaint)
			return;
		
		GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), (Texture)bilde.asset);
	}
}
