/*
 * Wraps the TGSDK ad SDK in a singleton. Init starts SDK initialization, and only when the SDK's
 * finished callback fires are the consent and age flags set and PreloadAd run. PreloadAd installs
 * the ad result callbacks before it requests a preload. A successful reward calls the Lua function
 * GetAdReward.
 */
using UnityEngine;
using UnityEngine.UI;
using Together;
using Firefly.Core.Utility;

public class AdManager : Singleton<AdManager>
{
    public void Init()
    {
        TGSDK.SetDebugModel(true);
        // The callback is assigned before Initialize is called, so it is in place whenever
        // initialization reports that it has finished.
        TGSDK.SDKInitFinishedCallback = (msg) =>
        {
            TGSDK.TagPayingUser(TGPayingUser.TGMediumPaymentUser, "CNY", 0.0f, 0.0f);
            Debug.Log("TGSDK GetUserGDPRConsentStatus = " + TGSDK.GetUserGDPRConsentStatus());
            TGSDK.SetUserGDPRConsentStatus("yes");

            Debug.Log("TGSDK GetIsAgeRestrictedUser = " + TGSDK.GetIsAgeRestrictedUser());
            TGSDK.SetIsAgeRestrictedUser("no");


            // Preloading waits until initialization is done and the consent and age flags are set.
            PreloadAd();
        };
        TGSDK.Initialize("YOUR_TGSDK_APP_ID");
    }

    public void PreloadAd()
    {
        TGSDK.PreloadAdSuccessCallback = (msg) =>
        {
        };

        TGSDK.PreloadAdFailedCallback = (msg) =>
        {
        };

        TGSDK.VideoAdLoadedCallback = (msg) =>
        {
        };

        TGSDK.AdRewardSuccessCallback = (msg) =>
        {
            Singleton<LuaManager>.Instance.DoLuaFunction("GetAdReward");
        };

        TGSDK.AdRewardFailedCallback = (msg) =>
        {
        };

        TGSDK.PreloadAd();
    }

    public void ShowAd()
    {
        string adUnitID = "YOUR_TGSDK_AD_SCENE_ID";
        // When the SDK reports that the scene cannot show an ad, nothing is shown and no callback
        // runs.
        if (TGSDK.CouldShowAd(adUnitID))
        {
            TGSDK.ShowAd(adUnitID);
        }
        else { }
    }

}
