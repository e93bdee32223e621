/*
 * Provides one shared Android ads client whose Initialize call hands the current Unity activity
 * and an app id to the Java MobileAds initialize method.
 */
using GoogleMobileAds.Common;
using UnityEngine;

namespace GoogleMobileAds.Android {
    
    public class MobileAdsClient : IMobileAdsClient {
        
        private MobileAdsClient() {
        }

        private static MobileAdsClient instance = new MobileAdsClient();

        public static MobileAdsClient Instance {
            get {
                return instance;
            }
        }

        public void Initialize(string appId) {
            // The Java call needs a context, so the running activity is read from UnityPlayer's
            // static currentActivity field.
            AndroidJavaClass playerClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            AndroidJavaObject activityContext = playerClass.GetStatic<AndroidJavaObject>("currentActivity");

            AndroidJavaClass mobileAdsClass = new AndroidJavaClass("com.google.android.gms.ads.MobileAds");
            mobileAdsClass.CallStatic("initialize", activityContext, appId);
        }
    }
}
