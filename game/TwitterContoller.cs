/*
 * Posts a screenshot of the current screen to Twitter. Awake initializes SPTwitter with the
 * consumer key and secret before any post can start, and PostNativeScreenshot starts a coroutine
 * that captures the frame and hands it to SPShareUtility with a fixed message.
 */
using UnityEngine;
using System.Collections;

public class TwitterContoller : MonoBehaviour {

	/// <summary>
	/// Twitter :: UnityでTwitterの投稿をしよう（スクリーンショット付き）
	/// </summary>
	// ==============================================================
	/* フィールド */
	// ==============================================================	
	private static string TWITTER_CONSUMER_KEY    = "YOUR_TWITTER_CONSUMER_KEY";		// 消費者キー（API認証に必要）
	private static string TWITTER_CONSUMER_SECRET = "YOUR_TWITTER_CONSUMER_SECRET";		// 消費者シークレット（認証に必要）

	

	// ==============================================================
	/* パブリック関数定義 */
    // ==============================================================
	void Awake()
	{
		SPTwitter.instance.Init(TWITTER_CONSUMER_KEY, TWITTER_CONSUMER_SECRET);
	}
	
	private void PostNativeScreenshot() 
	{
		StartCoroutine(PostTWScreenshot());
	}
	
	IEnumerator PostTWScreenshot() 
	{
        // Waiting for the end of the frame lets rendering finish, so ReadPixels captures the
        // completed image.
        yield return new WaitForEndOfFrame();
        int width   = Screen.width;
        int height  = Screen.height;
        Texture2D tex = new Texture2D(width, height, TextureFormat.RGB24, false);
        tex.ReadPixels(new Rect(0, 0, width, height), 0, 0);
        tex.Apply();
        SPShareUtility.TwitterShare("アラハ 列島上陸！ オリエンタル・ホラーの粋を見せる! #アラハ", tex);
		Destroy(tex);
    }
}
