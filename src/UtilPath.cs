/*
 * Static paths and settings: config files under the persistent data folder, resource folder
 * prefixes, store links and ad ids.
 */
using UnityEngine;

public class UtilPath
{
    public UtilPath()
    {
    }

    /// <summary>
    /// Static initializers run in textual order, so this must stay above the paths built from it;
    /// Audio.json resolves to persistentDataPath plus /config/Audio.json.
    /// </summary>
    public static string ConfigFolderPath = Application.persistentDataPath + "/config/";

    /// <summary>
    /// Read and written by AudioManager.
    /// </summary>
    public static string audioConfigPath = ConfigFolderPath + "Audio.json";

    /// <summary>
    /// BarrierData file used by DataManage.
    /// </summary>
    public static string setConfigPath = ConfigFolderPath + "Set.json";

    /// <summary>
    /// Saved LevelData list.
    /// </summary>
    public static string levelConfigPath = ConfigFolderPath + "Level.json";

    public static string collectConfigPath = ConfigFolderPath + "Collect.json";

    /// <summary>
    /// Ends in an underscore, the separator LevelFrame.GetLevel splits on.
    /// </summary>
    public static string frameLv = "Lv_";

    /// <summary>
    /// Folder prefixes prepended to resource names.
    /// </summary>
    public static string collect = "Collect/";

    public static string level = "Level/";

    public static string goods = "Goods/";

    public static string lang = "Langs/";

    public static string hint = "Hint/";

    public static string over = "Over/";

    public static string com = "Com/";

    //打分链接
    public static string iosFavoURL = "itms-apps://itunes.apple.com/app/id0000000000?action=write-review";

    public static string androidFavoURL =
        "https://play.google.com/store/apps/details?id=com.example.puzzle";

    /// <summary>
    /// An app id is appended to this prefix.
    /// </summary>
    public static string iosOtherURL = "https://itunes.apple.com/app/id";

    /// <summary>
    /// A package name is appended to this prefix.
    /// </summary>
    public static string androidOtherURL = "https://play.google.com/store/apps/details?id=";

    //更多游戏链接
    public static string iosMoreURL = "https://itunes.apple.com/developer/id0000000000";

    public static string androidMoreURL =
        "https://play.google.com/store/apps/dev?id=0000000000000000000";

    //ios横幅广告Id
    public static string iosBannerAdId = "YOUR_IOS_BANNER_AD_UNIT_ID";

    //ios全屏广告id
    public static string iosInterstitialAdId = "YOUR_IOS_INTERSTITIAL_AD_UNIT_ID";

    //ios九宫格广告id
    public static string iosBoxAdId = "YOUR_IOS_BOX_AD_UNIT_ID";

    //安卓横幅广告Id
    public static string androidBannerAdId = "YOUR_ANDROID_BANNER_AD_UNIT_ID";

    //安卓全屏广告Id
    public static string androidInterstitialAdId = "YOUR_ANDROID_INTERSTITIAL_AD_UNIT_ID";

    //安卓九宫格广告Id
    public static string androidBoxAdId = "YOUR_ANDROID_BOX_AD_UNIT_ID";

    //unityAdsIos广告Id
    public static string unityAdsIosId = "YOUR_UNITY_ADS_IOS_GAME_ID";

    //unityAdsAndroid广告Id
    public static string unityAdsAndroidId = "YOUR_UNITY_ADS_ANDROID_GAME_ID";
}
