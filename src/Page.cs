using UnityEngine;

//En side i en AnimatedPage.
[System.Serializable]
public class Page
{
	public Texture texture;
}
