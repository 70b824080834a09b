// Plain stand-in for the TGSDK ad service (Together): no ads are fetched; it reports through the SDK's callbacks.
using System;
using UnityEngine;

namespace Together
{
    public enum TGPayingUser { TGNonPayingUser, TGSmallPaymentUser, TGMediumPaymentUser, TGBigPaymentUser }

    public static class TGSDK
    {
        public static Action<string> SDKInitFinishedCallback;
        public static Action<string> PreloadAdSuccessCallback;
        public static Action<string> PreloadAdFailedCallback;
        public static Action<string> VideoAdLoadedCallback;
        public static Action<string> AdRewardSuccessCallback;
        public static Action<string> AdRewardFailedCallback;
        static string gdpr = "";
        static string ageRestricted = "";
        static bool loaded;

        public static void SetDebugModel(bool debug) { }
        public static void TagPayingUser(TGPayingUser user, string currency, float currentAmount, float totalAmount) { }
        public static string GetUserGDPRConsentStatus() { return gdpr; }
        public static void SetUserGDPRConsentStatus(string status) { gdpr = status; }
        public static string GetIsAgeRestrictedUser() { return ageRestricted; }
        public static void SetIsAgeRestrictedUser(string status) { ageRestricted = status; }

        public static void Initialize(string appId)
        {
            Debug.Log("TGSDK initialised: " + appId);
            Raise(SDKInitFinishedCallback, appId);
        }

        /// <summary>
        /// Loads one ad.
        /// </summary>
        public static void PreloadAd()
        {
            loaded = true;
            Raise(PreloadAdSuccessCallback, "");
            Raise(VideoAdLoadedCallback, "");
        }

        public static bool CouldShowAd(string scene) { return loaded; }

        /// <summary>
        /// Shows the loaded ad, which counts as watched to the end and reports its reward; the next
        /// one must be loaded again.
        /// </summary>
        public static void ShowAd(string scene)
        {
            if (!loaded)
                return;
            loaded = false;
            Raise(AdRewardSuccessCallback, scene);
        }

        static void Raise(Action<string> callback, string msg)
        {
            if (callback != null)
                callback(msg);
        }
    }
}
