/*
 * Shows a rewarded Unity ad and pays coins when it is watched to the end. LetShowAd is the public
 * entry; ShowAd plays the ad only when the device has a network connection and an ad is ready, and
 * otherwise does nothing. HandleShowResult, passed as the result callback, grants the reward.
 */
using UnityEngine;

using UnityEngine.Advertisements;

public class UnityAdsHelper : MonoBehaviour {

    public AudioClip     Sound_Coin;
    public GameObject Window_Reward;
    public GameObject Window_Charge;

    private int AdCount = 0;

	void Awake()
	{
        // Initialize runs only if the SDK is not set up yet, so several instances do not
        // initialize it twice.
        if (!Advertisement.isInitialized)
        {
            Advertisement.Initialize("YOUR_UNITY_ADS_GAME_ID");
        }
	}
	
    private void ShowAd()
    {
        	
        if(Application.internetReachability != NetworkReachability.NotReachable)
        {
            if (Advertisement.isReady())
            {
                var options = new ShowOptions { resultCallback = HandleShowResult };
                
                // AdCount is saved before the ad's result is known, so skipped and failed ads
                // count too. It counts on from the stored lifetime value.
                AdCount = CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt("AD_Count") + 1;
                CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetInt("AD_Count", AdCount);

                Advertisement.Show("coinReward", options);
            }
        }

    }

    void HandleShowResult(ShowResult result)
    {

        switch (result)
        {
            case ShowResult.Finished:
                Debug.Log("The ad was successfully shown.");
                
                Window_Reward.SetActiveRecursively(true);
                Window_Charge.SetActiveRecursively(false);
                
                audio.clip = Sound_Coin;
                audio.Play();
                
                // A finished ad adds 100 coins and saves the total under "Coin", for example 250
                // becomes 350.
                Game_Manager.instance.Coin_Count += 100;
                CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetInt("Coin", Game_Manager.instance.Coin_Count);
                break;
            // Skipped and failed ads only log and give no reward.
            case ShowResult.Skipped:
                Debug.Log("The ad was skipped before reaching the end.");
                break;
            case ShowResult.Failed:
                Debug.LogError("The ad failed to be shown.");
                break;
            }
    }

    public void LetShowAd()
    {
        ShowAd();
    }
}
