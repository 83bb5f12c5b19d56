// Stand-in for the social sharing plug-in (SPTwitter, SPShareUtility): nothing is posted; the share is logged.
using UnityEngine;

public class SPTwitter
{
    public static readonly SPTwitter instance = new SPTwitter();

    public void Init(string consumerKey, string consumerSecret) { }
}

public static class SPShareUtility
{
    public static void TwitterShare(string status, Texture2D texture)
    {
        Debug.Log("Twitter share: " + status + " [" + texture.width + "x" + texture.height + " image]");
    }
}
