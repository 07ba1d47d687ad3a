//Hvor en frame ligger i spriten: x, y, width og height er brøkdeler av spriten, originalWidth og
//originalHeight er framens størrelse i piksler, topCutOff og leftCutOff er brøkdeler.
public class AtlasInfo
{
	public float x;
	public float y;
	public float width = 1;
	public float height = 1;
	public float originalWidth;
	public float originalHeight;
	public float topCutOff;
	public float leftCutOff;
}
