// Stand-in for the share-sheet plug-in (not the plug-in itself): prints what would be shared.
using UnityEngine;

public static class SocialNetworks
{
	public static void ShareURL(string title, string url)
	{
		Debug.Log("SocialNetworks.ShareURL: " + title + " " + url);
	}
}
