/*
 * Shows rewarded videos through Unity Ads. adsReady asks whether the placement can play, and
 * ShowAd plays it.
 */
using UnityEngine;
using UnityEngine.Advertisements;

[System.Serializable]
public class Ads : MonoBehaviour
{
    public bool adWatched = false;

    private string rewardedVideo = "rewardedVideo";

    public virtual bool adsReady()
    {
        return Advertisement.IsReady(rewardedVideo);
    }

    //rewarded video: Scoreboard pays once it has been watched to the end
    public virtual void ShowAd()
    {
        ShowOptions options = new ShowOptions();
        options.resultCallback = HandleShowResult;
        Advertisement.Show(rewardedVideo, options);
    }

    private void HandleShowResult(ShowResult result)
    {
        // Skipped or failed views leave adWatched as it was, and nothing here clears it.
        if (result == ShowResult.Finished)
            adWatched = true;
    }
}
