using UnityEngine;
using System.Collections.Generic;

//AssetLoader laster bilder. Spritene og hitmaskene til framene lastes i bakgrunnen, og
//isFinished sier om noe fortsatt lastes.
public static class AssetLoader
{
	private static List<ResourceRequest> lasterFortsatt = new List<ResourceRequest>();
	
	public static Texture loadCharacterVSscreen(string navn)
	{
		return (Texture)Resources.Load(navn);
	}
	
	public static ResourceRequest loadInBackground(string navn)
	{
		ResourceRequest request = Resources.LoadAsync(navn);
		lasterFortsatt.Add(request);
		return request;
	}
	
	public static bool isFinished()
	{
		lasterFortsatt.RemoveAll(r => r.isDone);
		return lasterFortsatt.Count == 0;
	}
}
