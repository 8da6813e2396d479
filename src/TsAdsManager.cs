/*
 * Stores ad ids as statics, so the static show methods work from any scene. The first Start copies
 * the Android inspector ids and then initializes Unity Ads, Vungle and Analytics.
 */
using UnityEngine;
using UnityEngine.Advertisements;
public class TsAdsManager : MonoBehaviour
{

    [Space(20)]
    static string AndroidUnityIDLoc;
    static string IOSUnityIDLoc;
    static string AndroidvungleIDLoc;
    static string IOSvungleIDLoc;
    static string Androidvungleplacement;
    static string IOSvungleIDplacemnet;
    static string GooglePackageLoc;
    static string AppleUrl;
    /// <summary>
    /// Because this flag is static, the setup runs once per run, even if the component appears in
    /// several scenes.
    /// </summary>
    public static bool FirstTimeFlag;

    [Header("Google Ad Id's")]
    public string PSUnityID = string.Empty;
    public string PSVungleAd = string.Empty;
    public string PSPlacementID = string.Empty;
    public string GooglePackage = string.Empty;

    [Header("Apple Ad Id's")]
    public string APUnityID = string.Empty;
    public string ApVungleAd = string.Empty;
    public string ApPlacementID = string.Empty;
    public string AppleUrlLoc = string.Empty;



    private void Start()
    {

        // Later instances skip this block and keep the ids stored first.
        if (FirstTimeFlag == false)

        {

            FirstTimeFlag = true;
            AndroidUnityIDLoc = PSUnityID;
            AndroidvungleIDLoc = PSVungleAd;
            Androidvungleplacement = PSPlacementID;
            GooglePackageLoc = GooglePackage;
            InitializeUnityAds();
            InitializevungleAds();
            Analytics.init();
        }
    }

    public void InitializeUnityAds()
    {
        Advertisement.Initialize(AndroidUnityIDLoc);
    }






    public void InitializevungleAds()
    {
        Vungle.init(AndroidvungleIDLoc);
    }







    /// <summary>
    /// Plays the Vungle placement stored in Start. Before that the field is null.
    /// </summary>
    public static void showvungleAds()
    {
        Vungle.playAd(Androidvungleplacement);
    }
    /// <summary>
    /// Shows the default Unity Ads placement.
    /// </summary>
    public static void ShowUnityAd()
    {
        Advertisement.Show();
    }


    public static void showfb()
    {
        // The manager holds no other interstitial id, so this interstitial goes through Unity Ads.
        ShowUnityAd();
    }
    public static void showBanner()
    {
        Advertisement.Banner.Show();
    }

    public static void hideBanner()
    {
        Advertisement.Banner.Hide();
    }
    public static void RateUs()
    {
        // Opens the store page for the package id copied in Start.
        Application.OpenURL("market://details?id=" + GooglePackageLoc);
    }
    public static void LoadMoreFun()
    {
       
    }
}
