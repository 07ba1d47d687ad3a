using UnityEngine;

//En frame i en animasjon: spriten, hitmasken (der animasjonen har en) og hvor langt karakteren
//flytter seg mens framen vises, i brøkdel av skjermbredden.
public class AnimationFrame
{
	private ResourceRequest sprite;
	private ResourceRequest hitMask;
	private float horizontalMovement;
	
	public AnimationFrame(string hitMaskPath, string name)
	{
		sprite = AssetLoader.loadInBackground(name);
		
		//Hitmasken er bildet for denne framen under hitMaskPath; ugjennomsiktige piksler treffer.
		if (string.IsNullOrEmpty(hitMaskPath) == false)
			hitMask = AssetLoader.loadInBackground(hitMaskPath + "/" + name);
	}
	
	public void setHorizontalMovement(float h)
	{
		horizontalMovement = h;
	}
	
	public float getHorizontalMovement()
	{
		return horizontalMovement;
	}
	
	public Texture2D getSprite()
	{
		return (Texture2D)sprite.asset;
	}
	
	public Texture2D getHitMask()
	{
		if (hitMask == null)
			return null;
		
		return (Texture2D)hitMask.asset;
	}
	
	//Ingen atlasdata følger med, så framen fyller hele spriten.
	public AtlasInfo getAtlasInfo()
	{
		AtlasInfo ai = new AtlasInfo();
		ai.originalWidth = getSprite().width;
		ai.originalHeight = getSprite().height;
		return ai;
	}
}
