/*
 * Declares callback delegates for banner, interstitial and native ad bridges, a three-value ad
 * size enum, and an interface for adding a test device and setting a URL prefix. Each ad kind gets
 * a parameterless callback and a string error callback.
 */
using System;

namespace AudienceNetwork
{
	#region Delegates

    public delegate void FBAdViewBridgeCallback ();
    public delegate void FBAdViewBridgeErrorCallback (String error);

    /// <summary>
    /// These internal variants add an int uniqueId in front of the matching public signature.
    /// </summary>
    delegate void FBAdViewBridgeExternalCallback (int uniqueId);
    delegate void FBAdViewBridgeErrorExternalCallback (int uniqueId, String error);

    public delegate void FBInterstitialAdBridgeCallback ();
    public delegate void FBInterstitialAdBridgeErrorCallback (String error);

    delegate void FBInterstitialAdBridgeExternalCallback (int uniqueId);
    delegate void FBInterstitialAdBridgeErrorExternalCallback (int uniqueId, String error);

    public delegate void FBNativeAdBridgeCallback ();
    public delegate void FBNativeAdBridgeErrorCallback (String error);

    delegate void FBNativeAdBridgeExternalCallback (int uniqueId);
    delegate void FBNativeAdBridgeErrorExternalCallback (int uniqueId, String error);

    /// <summary>
    /// Carries a single bool result.
    /// </summary>
    public delegate void FBNativeAdHandlerValidationCallback (bool success);

    public enum AdSize 
    {
    	BANNER_HEIGHT_50,
    	BANNER_HEIGHT_90,
    	RECTANGLE_HEIGHT_250
    }

	#endregion

	//Bridging interface for Facebook's native bindings
	interface IAdSettingsBridge {

		void addTestDevice(String deviceID);
		void setUrlPrefix(String urlPrefix);
	}
}
