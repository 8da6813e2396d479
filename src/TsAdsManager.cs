using UnityEngine;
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
    /// Static, so the one-time setup below runs once per process even if this manager is loaded
    /// again with a later scene.
    /// </summary>
    public static bool FirstTimeFlag;

    /// <summary>
    /// Start copies these inspector values into static fields, so the static methods can read them
    /// without an instance.
    /// </summary>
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

        if (FirstTimeFlag == false)

        {

            FirstTimeFlag = true;
            AndroidUnityIDLoc = PSUnityID;
            AndroidvungleIDLoc = PSVungleAd;
            Androidvungleplacement = PSPlacementID;
            GooglePackageLoc = GooglePackage;
            InitializeUnityAds();
            InitializevungleAds();
            // Inside the same one-time block, so GameAnalytics.Initialize is called once.
            Analytics.init();
        }
    }

    public void InitializeUnityAds()
    {
      
    }






    public void InitializevungleAds()
    {
      
    }







    public static void showvungleAds()
    {
       
    }
    public static void ShowUnityAd()
    {
        
       
    }


    public static void showfb()
    {

       
    }
    public static void showBanner()
    {
      
    }

    public static void hideBanner()
    {
       
    }
    public static void RateUs()
    {
       
    }
    public static void LoadMoreFun()
    {
       
    }
}
