/*
 * Drives Google Mobile Ads. Start initializes the SDK, attaches handlers to the shared
 * rewarded-video instance, and requests an interstitial and a rewarded video. Closing an
 * interstitial calls MenuManager.Pause and loads the next interstitial. The rewarded-video outcome
 * goes to DeathController on the object named "DeathManager": a reward calls SecondChance, while a
 * missing video, closing without a reward or leaving the app calls RefuseSecondChance. Update
 * counts seconds into PlayerPrefs "NewCounterAd", and a reward resets that count.
 */
using System;
using GoogleMobileAds.Api;
using UnityEngine;
using UnityEngine.UI;

public class GoogleMobileAdsDemoScript : MonoBehaviour
{


    private BannerView bannerView;
    private InterstitialAd interstitial;
    private RewardBasedVideoAd rewardBasedVideo;
    float deltaTime = 0.0f;
    float Counter = 0.0f;
    /// <summary>
    /// Set to true by the rewarded handler, then read and cleared by the closed handler.
    /// </summary>
    bool rewarded;
    private static string outputMessage = string.Empty;

    public static string OutputMessage
    {
        set { outputMessage = value; }
    }

    public void Start()
    {
        string adUnitId = "YOUR_ADMOB_APP_ID";

        MobileAds.SetiOSAppPauseOnBackground(true);

        MobileAds.Initialize(adUnitId);


        // Handlers are attached only once here. The same instance is reloaded after every close,
        // so it never needs to be subscribed again.
        rewardBasedVideo = RewardBasedVideoAd.Instance;

        rewardBasedVideo.OnAdLoaded += HandleRewardBasedVideoLoaded;
        rewardBasedVideo.OnAdFailedToLoad += HandleRewardBasedVideoFailedToLoad;
        rewardBasedVideo.OnAdOpening += HandleRewardBasedVideoOpened;
        rewardBasedVideo.OnAdStarted += HandleRewardBasedVideoStarted;
        rewardBasedVideo.OnAdRewarded += HandleRewardBasedVideoRewarded;
        rewardBasedVideo.OnAdClosed += HandleRewardBasedVideoClosed;
        rewardBasedVideo.OnAdLeavingApplication += HandleRewardBasedVideoLeftApplication;


        // RequestInterstitial destroys any existing interstitial before it creates a new one, so
        // after these two calls only the second interstitial remains.
        RequestInterstitial();
        RequestInterstitial();
        RequestRewardBasedVideo();


    }

    public void Update()
    {
        // Counts seconds since Start or since the last reward, and saves the total every frame.
        Counter += Time.deltaTime;

        // Smooths the frame time by moving a tenth of the way toward the latest frame each frame.
        // For example, starting at 0.02 with a 0.03 s frame gives 0.021.
        deltaTime += (Time.deltaTime - deltaTime) * 0.1f;

        PlayerPrefs.SetFloat("NewCounterAd", Counter);


    }

    public void OnGUI()
    {


    }

    private AdRequest CreateAdRequest()
    {
        return new AdRequest.Builder().Build();
    }
    private void RequestInterstitial()
    {
        string adUnitId = "YOUR_INTERSTITIAL_AD_UNIT_ID";
        // The old interstitial is released here, and the new object subscribes its own handlers.
        if (interstitial != null)
        {
            interstitial.Destroy();
        }

        // Create an interstitial.
        interstitial = new InterstitialAd(adUnitId);

        // Register for ad events.
        interstitial.OnAdLoaded += HandleInterstitialLoaded;
        interstitial.OnAdFailedToLoad += HandleInterstitialFailedToLoad;
        interstitial.OnAdOpening += HandleInterstitialOpened;
        interstitial.OnAdClosed += HandleInterstitialClosed;
        interstitial.OnAdLeavingApplication += HandleInterstitialLeftApplication;

        // Load an interstitial ad.
        interstitial.LoadAd(CreateAdRequest());
    }

    private void RequestRewardBasedVideo()
    {
        string adUnitId = "YOUR_REWARDED_AD_UNIT_ID";

        rewardBasedVideo.LoadAd(CreateAdRequest(), adUnitId);
    }

    public void ShowInterstitial()
    {
        // If no interstitial is loaded, the call only logs and does not start a new request.
        if (interstitial.IsLoaded())
        {
            interstitial.Show();

        }
        else
        {
            MonoBehaviour.print("Interstitial is not ready yet");
        }
    }

    public void ShowRewardBasedVideo()
    {
        if (rewardBasedVideo.IsLoaded())
        {
            rewardBasedVideo.Show();
        }
        else
        {
            // When no video is ready, the second chance is refused at once.
            GameObject.Find("DeathManager").GetComponent<DeathController>().RefuseSecondChance();

            MonoBehaviour.print("Reward based video ad is not ready yet");
        }
    }






    public void HandleInterstitialLoaded(object sender, EventArgs args)
    {
        MonoBehaviour.print("HandleInterstitialLoaded event received");
    }

    public void HandleInterstitialFailedToLoad(object sender, AdFailedToLoadEventArgs args)
    {
        MonoBehaviour.print("HandleInterstitialFailedToLoad event received with message: " + args.Message);
    }

    public void HandleInterstitialOpened(object sender, EventArgs args)
    {
        MonoBehaviour.print("HandleInterstitialOpened event received");
    }

    public void HandleInterstitialClosed(object sender, EventArgs args)
    {
        // Closing an interstitial clears surfing through Pause and loads the next one.
        GameObject.Find("MenuManager").GetComponent<MenuManager>().Pause();
        RequestInterstitial();
        MonoBehaviour.print("HandleInterstitialClosed event received");
    }

    public void HandleInterstitialLeftApplication(object sender, EventArgs args)
    {
        MonoBehaviour.print("HandleInterstitialLeftApplication event received");
    }





    public void HandleRewardBasedVideoLoaded(object sender, EventArgs args)
    {
        MonoBehaviour.print("HandleRewardBasedVideoLoaded event received");
    }

    public void HandleRewardBasedVideoFailedToLoad(object sender, AdFailedToLoadEventArgs args)
    {
        MonoBehaviour.print(
            "HandleRewardBasedVideoFailedToLoad event received with message: " + args.Message);
    }

    public void HandleRewardBasedVideoOpened(object sender, EventArgs args)
    {
        MonoBehaviour.print("HandleRewardBasedVideoOpened event received");
    }

    public void HandleRewardBasedVideoStarted(object sender, EventArgs args)
    {
        MonoBehaviour.print("HandleRewardBasedVideoStarted event received");
    }

    public void HandleRewardBasedVideoClosed(object sender, EventArgs args)
    {
        // Closing the video before the reward refuses the second chance. The next video is loaded.
        if (!rewarded)
        {
            GameObject.Find("DeathManager").GetComponent<DeathController>().RefuseSecondChance();
        }
        // Cleared so that the next video's close is judged only by its own reward.
        rewarded = false;
        RequestRewardBasedVideo();
        MonoBehaviour.print("HandleRewardBasedVideoClosed event received");
    }

    public void HandleRewardBasedVideoRewarded(object sender, Reward args)
    {
        // Resets the ad counter both in memory and in PlayerPrefs, then sets the flag that the
        // closed handler checks.
        Counter = 0;
        PlayerPrefs.SetFloat("NewCounterAd", 0);
        rewarded = true;
        GameObject.Find("DeathManager").GetComponent<DeathController>().SecondChance();

        string type = args.Type;
        double amount = args.Amount;

        MonoBehaviour.print(
            "HandleRewardBasedVideoRewarded event received for "
            + amount.ToString() + " " + type);
    }

    public void HandleRewardBasedVideoLeftApplication(object sender, EventArgs args)
    {
        // Refuses the second chance whatever the rewarded flag holds.
        GameObject.Find("DeathManager").GetComponent<DeathController>().RefuseSecondChance();

        MonoBehaviour.print("HandleRewardBasedVideoLeftApplication event received");
    }
}
