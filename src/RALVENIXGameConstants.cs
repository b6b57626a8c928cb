/*
 * Holds the game's global state and settings in one MonoBehaviour. Plain static fields carry
 * per-session flags between scenes and are lost on restart. Most static properties wrap
 * PlayerPrefs, or the PlayerPrefsX and P31Prefs helpers, so their values survive restarts. Each
 * getter returns its key's stored value or a built-in default, and each setter writes the key and
 * flushes with PlayerPrefs.Save, so prices, rewards and URLs can be overwritten at any time. A few
 * static methods derive results from this stored data: a gameplay bucket label, a daily reward
 * lookup that prefers a stored list over the built-in one, and a capped review prompt. When the
 * component starts, it loads tilt sensitivity for the stored car and fetches the Android
 * advertising ID.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Prime31;


/// <summary>
/// Only Start and Ad_ID need an instance placed in a scene; every other member is static and works
/// without one.
/// </summary>
public class RALVENIXGameConstants : MonoBehaviour
{
	/// <summary>
	/// Session-only state, like every plain static field here: it starts at GAME_STATE_NONE on each
	/// launch and is never written to prefs.
	/// </summary>
	public static GameStates gameState = GameStates.GAME_STATE_NONE;

    public static bool isStoreLoaded = false;
    public static bool isInterstitialLoaded = false, isInterstitialRequested = false;
    public static bool isRewardFromStore = false;
    public static bool doubleCoins = false;
    public static bool skipDrivingVideo = false;
    public static bool drivingSkipped = false;
    public static bool usedRevive = false;
    /// <summary>
    /// revivesUsed counts alongside the usedRevive flag; neither is saved, so both start over on
    /// the next launch.
    /// </summary>
    public static int revivesUsed = 0;
    public static bool isLevelDynamicDataLoaded = false;
    public static bool isLevelRewarded = false;
    public static int bonusCoinsEarned = 0;
    public static int totalCoinsEarned = 0;
    public static bool ShowingDailyRewardsFromFreeGift = false;
    public static int currentStarCount;

    public static bool isRewardedScreenOpen = false;
    public static bool isStoreOpen = false;

    /// <summary>
    /// Stays empty until a caller records which screen opened the garage.
    /// </summary>
    public static string openGarageFrom = string.Empty;

    public static string APPName = "Drive With Friends";
    public static string PNSID = "114";
    public static bool isPNSURLOpened = false;
    public static string dynamicDataLink = "http://init.example/games/init?game_id=drive_with_friends_android";
    public static string RateUsLink = "market://details?id=com.ralnovan.drivewithfriends";
	/// <summary>
	/// A compile-time constant, unlike the other values, so neither run-time code nor stored prefs
	/// can change it.
	/// </summary>
	public const string APPVersion = "1.2";
    public static bool isExitGamePopupActive = false;

    //PHONE IDS
    public static string mopubBannerPhoneID = "YOUR_MOPUB_BANNER_PHONE_ID";
    public static string mopubInterstitialPhoneID = "YOUR_MOPUB_INTERSTITIAL_PHONE_ID";
    public static string mopubExitAdPhoneID = "YOUR_MOPUB_EXIT_AD_PHONE_ID";

    //TAB IDS
    public static string mopubBannerTabID = "YOUR_MOPUB_BANNER_TAB_ID";
    public static string mopubInterstitialTabID = "YOUR_MOPUB_INTERSTITIAL_TAB_ID";
    public static string mopubExitAdTabID = "YOUR_MOPUB_EXIT_AD_TAB_ID";
    public static string SUPERSONIC_APPLICATION_KEY = "YOUR_SUPERSONIC_APP_KEY";

    /// <summary>
    /// Store product identifiers are plain statics, so a reassignment lasts only for the current
    /// session.
    /// </summary>
    public static string IAP_PACK_1 = "com.ralnovan.dwf.coinpack1";
    public static string IAP_PACK_2 = "com.ralnovan.dwf.coinpack2";
    public static string IAP_PACK_3 = "com.ralnovan.dwf.coinpack3";
    public static string IAP_PACk_4 = "com.ralnovan.da.pack4";
    public static string IAP_No_Ads = "com.ralnovan.dwf.removeads";
    public static string IAP_Combo_MegaPack = "com.ralnovan.dwf.combo";
    public static string IAP_JG2001_CAR = "com.ralnovan.dwf.jg001";
    public static string IAP_GY002_CAR = "com.ralnovan.dwf.gy002";
    public static string IAP_KA003_CAR = "com.ralnovan.dwf.ka003";
    public static string IAP_H004_CAR = "com.ralnovan.dwf.h004";
    public static string IAP_FE005_CAR = "com.ralnovan.dwf.fe005";

    #region ACHEIVEMENTS_IDS

    /// <summary>
    /// Achievement identifiers are also plain statics: they can be reassigned in a session but are
    /// not saved.
    /// </summary>
    public static string ACH_Safety_First = "YOUR_ACHIEVEMENT_ID_SAFETY_FIRST";
    public static string ACH_Quick_Learner = "YOUR_ACHIEVEMENT_ID_QUICK_LEARNER";
    public static string ACH_Pro_Driver = "YOUR_ACHIEVEMENT_ID_PRO_DRIVER";
    public static string ACH_Collector = "YOUR_ACHIEVEMENT_ID_COLLECTOR";
    public static string ACH_Mark_Of_Excellence = "YOUR_ACHIEVEMENT_ID_MARK_OF_EXCELLENCE";
    public static string ACH_City_Driver = "YOUR_ACHIEVEMENT_ID_CITY_DRIVER";
    public static string ACH_Owned_It = "YOUR_ACHIEVEMENT_ID_OWNED_IT";
    public static string ACH_Color_It = "YOUR_ACHIEVEMENT_ID_COLOR_IT";
    public static string ACH_License_Holder = "YOUR_ACHIEVEMENT_ID_LICENSE_HOLDER";

    #endregion

    #region ANALYTICS

    /// <summary>
    /// These are key strings, not values; changing one orphans any data already saved under the old
    /// key.
    /// </summary>
    public static string KEY_ISLEVELUNLOCKED = "islevelunlocked_";
    public static string KEY_LEVELSCORE = "levelscore_";
    public static string KEY_LEVELSTARS = "levelstars_";

    public static string KEY_COINBALANCE = "coinbalance";
    /// <summary>
    /// Session-only flag, reset to false on every launch.
    /// </summary>
    public static bool HasBeenAskedToLogin = false;
    #endregion
    public static bool isPlayingFreeDrive = false; 
    public static bool gameOverByPedestrian = false;
    public static bool isMissionMode = false;
    public static bool GA_LastUnlockedLevelOFMission = false;
    /// <summary>
    /// A plain static field rather than a stored pref, so a change to the starting balance is not
    /// persisted.
    /// </summary>
    public static int DefaultCoinBalance = 1000;

    #region settings
    /// <summary>
    /// Most properties from here on follow one pattern. The getter returns the stored value, or the
    /// given default if the key was never written. The setter writes the key and then calls
    /// PlayerPrefs.Save, so each assignment flushes to disk. A compound update such as X++ is a
    /// read followed by a full write and save.
    /// </summary>
    public static int CurrentControl
    {
        get
        {
            return PlayerPrefs.GetInt("CurrentControl", 0);
        }
        set
        {
            PlayerPrefs.SetInt("CurrentControl", value);
            PlayerPrefs.Save();
        }
    }

    /// <summary>
    /// Overwritten in Start from a stored float; the cast to int truncates, so a stored 2.9 becomes
    /// 2.
    /// </summary>
    public static int tiltSensitivity = 3;
    /// <summary>
    /// Twelve multipliers, valid indices 0 to 11, rising from 0.7 to 2. The field is static, so
    /// Unity never serializes it, whatever the HideInInspector attribute says.
    /// </summary>
    [HideInInspector]
    public static float[] sensitivity = new float[]{
        0.7f,
        0.8f,
        0.9f,
        1f,
        1.15f,
        1.3f,
        1.45f,
        1.6f,
        1.7f,
        1.8f,
        1.9f,
        2f};
    #endregion

    #region store
    /// <summary>
    /// Stored as an int rather than a bool; the default 1 applies until something writes another
    /// value.
    /// </summary>
    public static int IsCarLevelBannerOn
    {
        get { return PlayerPrefs.GetInt("IsCarLevelBannerOn", 1); }
        set { PlayerPrefs.SetInt("IsCarLevelBannerOn", value); PlayerPrefs.Save(); }
    }

    public static int IsStoryBannerOn
    {
        get { return PlayerPrefs.GetInt("IsStoryBannerOn", 1); }
        set { PlayerPrefs.SetInt("IsStoryBannerOn", value); PlayerPrefs.Save(); }
    }

	public static int InterstitialTimer
	{
		get{return PlayerPrefs.GetInt("InterstitialTimer", 60);}
		set{PlayerPrefs.SetInt("InterstitialTimer", value); PlayerPrefs.Save();}
	}

    /// <summary>
    /// Coin pack amounts default to 200,000, 500,000 and 2,000,000 and can be replaced by any
    /// stored value; int storage caps each at 2,147,483,647.
    /// </summary>
    public static int CoinPack_1
    {
        get{return PlayerPrefs.GetInt("CoinPack_1", 200000);}
        set{PlayerPrefs.SetInt("CoinPack_1", value); PlayerPrefs.Save();}
    }

    public static int CoinPack_2
    {
        get{return PlayerPrefs.GetInt("CoinPack_2", 500000);}
        set{PlayerPrefs.SetInt("CoinPack_2", value); PlayerPrefs.Save();}
    }

    public static int CoinPack_3
    {
        get{return PlayerPrefs.GetInt("CoinPack_3", 2000000);}
        set{PlayerPrefs.SetInt("CoinPack_3", value); PlayerPrefs.Save();}
    }
    public static int AdditionalGiveAwayCoins
    {
        get{return PlayerPrefs.GetInt("AdditionalGiveAwayCoins", 1000);}
        set{PlayerPrefs.SetInt("AdditionalGiveAwayCoins", value); PlayerPrefs.Save();}
    }
    #endregion

    #region Game Mechanism

    /// <summary>
    /// The three day counters pair with the three shown-flags below; each starts at 0 or false
    /// until written.
    /// </summary>
    public static int RateUs_3_StarCountDay_1
    {
        get{return PlayerPrefs.GetInt("RateUs_3_StarCountDay_1", 0);}
        set{PlayerPrefs.SetInt("RateUs_3_StarCountDay_1", value); PlayerPrefs.Save();}
    }

    public static int RateUs_3_StarCountDay_2
    {
        get{return PlayerPrefs.GetInt("RateUs_3_StarCountDay_2", 0);}
        set{PlayerPrefs.SetInt("RateUs_3_StarCountDay_2", value); PlayerPrefs.Save();}
    }

    public static int RateUs_3_StarCountDay_3
    {
        get{return PlayerPrefs.GetInt("RateUs_3_StarCountDay_3", 0);}
        set{PlayerPrefs.SetInt("RateUs_3_StarCountDay_3", value); PlayerPrefs.Save();}
    }

    public static bool RateUs_3_StarPopupShownDay_1
    {
        get{return PlayerPrefsX.GetBool("RateUs_3_StarPopupShownDay_1", false);}
        set{PlayerPrefsX.SetBool("RateUs_3_StarPopupShownDay_1", value); PlayerPrefs.Save();}
    }

    public static bool RateUs_3_StarPopupShownDay_2
    {
        get{return PlayerPrefsX.GetBool("RateUs_3_StarPopupShownDay_2", false);}
        set{PlayerPrefsX.SetBool("RateUs_3_StarPopupShownDay_2", value); PlayerPrefs.Save();}
    }

    public static bool RateUs_3_StarPopupShownDay_3
    {
        get{return PlayerPrefsX.GetBool("RateUs_3_StarPopupShownDay_3", false);}
        set{PlayerPrefsX.SetBool("RateUs_3_StarPopupShownDay_3", value); PlayerPrefs.Save();}
    }

    /// <summary>
    /// Defaults to 2 until a value is stored under the key SceneInterstitialDelay.
    /// </summary>
    public static int sceneInterstitialDelay
    {
        get{return PlayerPrefs.GetInt("SceneInterstitialDelay", 2);}
        set{PlayerPrefs.SetInt("SceneInterstitialDelay", value); PlayerPrefs.Save();}
    }

    public static int RateUsPopupCount
    {
        get{return PlayerPrefs.GetInt("RateUsPopupCount", 0);}
        set{PlayerPrefs.SetInt("RateUsPopupCount", value); PlayerPrefs.Save();}
    }


    public static bool RateUsDone
    {
        get{return PlayerPrefsX.GetBool("RateUsDone", false);}
        set{PlayerPrefsX.SetBool("RateUsDone", value); PlayerPrefs.Save();}
    }

    /// <summary>
    /// Reward and penalty amounts for driving events. A default applies only while its key is
    /// absent, so any stored value wins, even 0.
    /// </summary>
    public static int EngineStartReward
    {
        get{return PlayerPrefs.GetInt("EngineStartReward", 100);}
        set{PlayerPrefs.SetInt("EngineStartReward", value); PlayerPrefs.Save();}
    }

    public static int TrafficSignalsCoinsPenalty
    {
        get{return PlayerPrefs.GetInt("TrafficSignalsCoinsPenalty", 10);}
        set{PlayerPrefs.SetInt("TrafficSignalsCoinsPenalty", value); PlayerPrefs.Save();}
    }

    public static int RoadSignsCoinsReward
    {
        get{return PlayerPrefs.GetInt("RoadSignsCoinsReward", 100);}
        set{PlayerPrefs.SetInt("RoadSignsCoinsReward", value); PlayerPrefs.Save();}
    }

    public static int CarBonusAwarded
    {
        get{return PlayerPrefs.GetInt("CarBonusAwarded", 100);}
        set{PlayerPrefs.SetInt("CarBonusAwarded", value); PlayerPrefs.Save();}
    }

    public static int RoadSignsCoinsPenalty
    {
        get{return PlayerPrefs.GetInt("RoadSignsCoinsPenalty", 10);}
        set{PlayerPrefs.SetInt("RoadSignsCoinsPenalty", value); PlayerPrefs.Save();}
    }

    public static int BlinkersCoinsReward
    {
        get{return PlayerPrefs.GetInt("BlinkersCoinsReward", 100);}
        set{PlayerPrefs.SetInt("BlinkersCoinsReward", value); PlayerPrefs.Save();}
    }

    public static int BlinkersCoinsPenalty
    {
        get{return PlayerPrefs.GetInt("BlinkersCoinsPenalty", 10);}
        set{PlayerPrefs.SetInt("BlinkersCoinsPenalty", value); PlayerPrefs.Save();}
    }

    public static int PutSeatBeltCoinsReward
    {
        get{return PlayerPrefs.GetInt("PutSeatBeltCoinsReward", 250);}
        set{PlayerPrefs.SetInt("PutSeatBeltCoinsReward", value); PlayerPrefs.Save();}
    }

    public static int PutSeatBeltCoinsPenalty
    {
        get{return PlayerPrefs.GetInt("PutSeatBeltCoinsPenalty", 10);}
        set{PlayerPrefs.SetInt("PutSeatBeltCoinsPenalty", value); PlayerPrefs.Save();}
    }

    public static int RewardVideo_Coins
    {
        get{return PlayerPrefs.GetInt("RewardVideo_Coins", 100);}
        set{PlayerPrefs.SetInt("RewardVideo_Coins", value); PlayerPrefs.Save();}
    }

    /// <summary>
    /// Unlock costs default to 45,000, 35,000 and 19,000 coins until overwritten.
    /// </summary>
    public static int UnlockFreeDrive_Coins
    {
        get{return PlayerPrefs.GetInt("UnlockFreeDrive_Coins", 45000);}
        set{PlayerPrefs.SetInt("UnlockFreeDrive_Coins", value); PlayerPrefs.Save();}
    }

    public static int UnlockChallenges_Coins
    {
        get{return PlayerPrefs.GetInt("UnlockChallenges_Coins", 35000);}
        set{PlayerPrefs.SetInt("UnlockChallenges_Coins", value); PlayerPrefs.Save();}
    }

    public static int UnlockNight_Coins
    {
        get{return PlayerPrefs.GetInt("UnlockNight_Coins", 19000);}
        set{PlayerPrefs.SetInt("UnlockNight_Coins", value); PlayerPrefs.Save();}
    }
    /// <summary>
    /// GamePlayCounter feeds GetGameplays below; SessionCounter and StoreAccessCounter also start
    /// at 0.
    /// </summary>
    public static int GamePlayCounter
    {
        get{return PlayerPrefs.GetInt("GamePlayCounter", 0);}
        set{PlayerPrefs.SetInt("GamePlayCounter", value); PlayerPrefs.Save();}
    }

    /// <summary>
    /// Defaults to 2 rather than 1, so a fresh install reports 2 as the last unlocked level;
    /// mission mode keeps its own counter below.
    /// </summary>
    public static int LastUnlockedLevel
    {
        get{return PlayerPrefs.GetInt("LastUnlockedLevel", 2);}
        set{PlayerPrefs.SetInt("LastUnlockedLevel", value); PlayerPrefs.Save();}
    }

    public static int LastUnlockedLevelMission
    {
        get{return PlayerPrefs.GetInt("LastUnlockedLevelMission", 2);}
        set{PlayerPrefs.SetInt("LastUnlockedLevelMission", value); PlayerPrefs.Save();}
    }

    public static int SessionCounter
    {
        get{return PlayerPrefs.GetInt("SessionCounter", 0);}
        set{PlayerPrefs.SetInt("SessionCounter", value); PlayerPrefs.Save();}
    }
    public static int StoreAccessCounter
    {
        get{return PlayerPrefs.GetInt("StoreAccessCounter", 0);}
        set{PlayerPrefs.SetInt("StoreAccessCounter", value); PlayerPrefs.Save();}
    }

    /// <summary>
    /// The getter supplies a car name when nothing is stored; Start reads the raw key directly and
    /// does not get this default.
    /// </summary>
    public static string CurrentCar
    {
        get{return PlayerPrefs.GetString("CurrentCar", "Zotye_E200");}
        set{PlayerPrefs.SetString("CurrentCar", value); PlayerPrefs.Save();}
    }

    public static bool ComboPurchased
    {
        get{return PlayerPrefsX.GetBool("ComboPurchased", false);}
        set{PlayerPrefsX.SetBool("ComboPurchased", value); PlayerPrefs.Save();}
    }

    /// <summary>
    /// Unlike the other purchase flags, this one goes through Prime31's P31Prefs with no explicit
    /// default; the setter still calls PlayerPrefs.Save after writing.
    /// </summary>
    public static bool NoAdsPurchased
    {
        get{return P31Prefs.getBool("NoAdsPurchased");}
        set{P31Prefs.setBool("NoAdsPurchased", value); PlayerPrefs.Save();}
    }

    public static bool Deal1Purchased
    {
        get{return PlayerPrefsX.GetBool("Deal1Purchased", false);}
        set{PlayerPrefsX.SetBool("Deal1Purchased", value); PlayerPrefs.Save();}
    }

    public static bool SUV_DealPurchased
    {
        get{return PlayerPrefsX.GetBool("SUV_DealPurchased", false);}
        set{PlayerPrefsX.SetBool("SUV_DealPurchased", value); PlayerPrefs.Save();}
    }

    public static bool PoliceCars_DealPurchased
    {
        get{return PlayerPrefsX.GetBool("PoliceCars_DealPurchased", false);}
        set{PlayerPrefsX.SetBool("PoliceCars_DealPurchased", value); PlayerPrefs.Save();}
    }
    #endregion

    #region ads

    public static int NoOFAdsWatched
    {
        get{return PlayerPrefs.GetInt("NoOFAdsWatched", 0);}
        set{PlayerPrefs.SetInt("NoOFAdsWatched", value); PlayerPrefs.Save();}
    }

    public static int NoOFAdsWatchedForCoins
    {
        get{return PlayerPrefs.GetInt("NoOFAdsWatchedForCoins", 0);}
        set{PlayerPrefs.SetInt("NoOFAdsWatchedForCoins", value); PlayerPrefs.Save();}
    }
    #endregion

    #region car popup
	private void Awake()
	{
		
	}
    /// <summary>
    /// The getter reads from prefs on every access and gives 25 false entries when nothing is
    /// stored. Assigning one element of the result, as in isCarUnlockPopUpShown[i] = true, never
    /// calls the setter, so nothing is saved. Change a local array and assign the whole array back
    /// instead.
    /// </summary>
    public static bool[] isCarUnlockPopUpShown
    {
        get{return PlayerPrefsX.GetBoolArray("isCarUnlockPopUpShown", false, 25);}
        set{PlayerPrefsX.SetBoolArray("isCarUnlockPopUpShown", value); PlayerPrefs.Save();}
    }

    public static int Last_Current_Index
    {
        get{return PlayerPrefs.GetInt("Last_Current_Index", 0);}
        set{PlayerPrefs.SetInt("Last_Current_Index", value); PlayerPrefs.Save();}
    }

    public static bool CarUnlockBlip
    {
        get{return PlayerPrefsX.GetBool("CarUnlockBlip", false);}
        set{PlayerPrefsX.SetBool("CarUnlockBlip", value); PlayerPrefs.Save();}
    }

    public static int CarUnlockPopUpNumber
    {
        get{return PlayerPrefs.GetInt("CarUnlockPopUpNumber", 0);}
        set{PlayerPrefs.SetInt("CarUnlockPopUpNumber", value); PlayerPrefs.Save();}
    }

    #endregion

    #region pro from android

    public static bool UnlockEveryCar
    {
        get{return PlayerPrefsX.GetBool("UnlockEveryCar");}
        set{PlayerPrefsX.SetBool("UnlockEveryCar", value); PlayerPrefs.Save();}
    }

    public static bool IsColorPickerPurchased
    {
        get{return PlayerPrefsX.GetBool("IsColorPickerPurchased", false);}
        set{PlayerPrefsX.SetBool("IsColorPickerPurchased", value); PlayerPrefs.Save();}
    }

    public static string CurrentlyChosenCharacter
    {
        get{return PlayerPrefs.GetString("CurrentlyChosenCharacter");}
        set{PlayerPrefs.SetString("CurrentlyChosenCharacter", value); PlayerPrefs.Save();}
    }

    public static bool IsManualTransmission
    {
        get{return PlayerPrefsX.GetBool("IsManualTransmission", false);}
        set{PlayerPrefsX.SetBool("IsManualTransmission", value); PlayerPrefs.Save();}
    }

    #endregion

    #region store Items prices
    /// <summary>
    /// Car prices in coins: the first defaults to 0, and the others' defaults rise from 30,000 to
    /// 180,000.
    /// </summary>
    public static int Bmw_M6_GT3_coins
    {
        get{return PlayerPrefs.GetInt("Bmw_M6_GT3_coins", 0);}
        set{PlayerPrefs.SetInt("Bmw_M6_GT3_coins", value); PlayerPrefs.Save();}
    }

    public static int Beetle_coins
    {
        get{return PlayerPrefs.GetInt("Beetle_coins", 30000);}
        set{PlayerPrefs.SetInt("Beetle_coins", value); PlayerPrefs.Save();}
    }

    public static int Zonvord_Wraith_coins
    {
        get{return PlayerPrefs.GetInt("Zonvord_Wraith_coins", 50000);}
        set{PlayerPrefs.SetInt("Zonvord_Wraith_coins", value); PlayerPrefs.Save();}
    }

    public static int Mclaren_MP4_coins
    {
        get{return PlayerPrefs.GetInt("Mclaren_MP4_coins", 70000);}
        set{PlayerPrefs.SetInt("Mclaren_MP4_coins", value); PlayerPrefs.Save();}
    }

    public static int Ford_Mustang_coins
    {
        get{return PlayerPrefs.GetInt("Ford_Mustang_coins", 80000);}
        set{PlayerPrefs.SetInt("Ford_Mustang_coins", value); PlayerPrefs.Save();}
    }

    public static int Dodge_Charger_coins
    {
        get{return PlayerPrefs.GetInt("Dodge_Charger_coins", 90000);}
        set{PlayerPrefs.SetInt("Dodge_Charger_coins", value); PlayerPrefs.Save();}
    }

    public static int Nissan_Murano_coins
    {
        get{return PlayerPrefs.GetInt("Nissan_Murano_coins", 100000);}
        set{PlayerPrefs.SetInt("Nissan_Murano_coins", value); PlayerPrefs.Save();}
    }

    public static int Aston_Martin_DB11_coins
    {
        get{return PlayerPrefs.GetInt("Aston_Martin_DB11_coins", 110000);}
        set{PlayerPrefs.SetInt("Aston_Martin_DB11_coins", value); PlayerPrefs.Save();}
    }

    public static int Aston_Martin_DB5_coins
    {
        get{return PlayerPrefs.GetInt("Aston_Martin_DB5_coins", 120000);}
        set{PlayerPrefs.SetInt("Aston_Martin_DB5_coins", value); PlayerPrefs.Save();}
    }

    public static int Jeep_Compass_coins
    {
        get{return PlayerPrefs.GetInt("Jeep_Compass_coins", 130000);}
        set{PlayerPrefs.SetInt("Jeep_Compass_coins", value); PlayerPrefs.Save();}
    }

    public static int Jaguar_XJ_220_coins
    {
        get{return PlayerPrefs.GetInt("Jaguar_XJ_220_coins", 140000);}
        set{PlayerPrefs.SetInt("Jaguar_XJ_220_coins", value); PlayerPrefs.Save();}
    }

    public static int GMC_Yukov_coins
    {
        get{return PlayerPrefs.GetInt("GMC_Yukov_coins", 150000);}
        set{PlayerPrefs.SetInt("GMC_Yukov_coins", value); PlayerPrefs.Save();}
    }

    public static int Koenigsegg_Agera_R_coins
    {
        get{return PlayerPrefs.GetInt("Koenigsegg_Agera_R_coins", 160000);}
        set{PlayerPrefs.SetInt("Koenigsegg_Agera_R_coins", value); PlayerPrefs.Save();}
    }

    public static int Hummer_H3_coins
    {
        get{return PlayerPrefs.GetInt("Hummer_H3_coins", 170000);}
        set{PlayerPrefs.SetInt("Hummer_H3_coins", value); PlayerPrefs.Save();}
    }

    public static int Ferrari_Enzo_coins
    {
        get{return PlayerPrefs.GetInt("Ferrari_Enzo_coins", 180000);}
        set{PlayerPrefs.SetInt("Ferrari_Enzo_coins", value); PlayerPrefs.Save();}
    }
    #endregion

    #region iap prices
    /// <summary>
    /// Display prices are strings stored under keys that differ from the property names. A rename
    /// must leave the key string unchanged, or prices already stored are lost.
    /// </summary>
    public static string GY002_IAP_PRICE
    {
        get{return PlayerPrefs.GetString("GMC_Yukov_IAP", "$ 1.99");}
        set{PlayerPrefs.SetString("GMC_Yukov_IAP", value); PlayerPrefs.Save();}
    }

    public static string KA003_IAP_PRICE
    {
        get{return PlayerPrefs.GetString("Koenigsegg_Agera_R_IAP", "$ 1.99");}
        set{PlayerPrefs.SetString("Koenigsegg_Agera_R_IAP", value); PlayerPrefs.Save();}
    }

    public static string FE005_IAP_PRICE
    {
        get{return PlayerPrefs.GetString("Ferrari_Enzo_IAP", "$ 1.99");}
        set{PlayerPrefs.SetString("Ferrari_Enzo_IAP", value); PlayerPrefs.Save();}
    }

    public static string JG001_IAP_PRICE
    {
        get{return PlayerPrefs.GetString("Jaguar_XJ_220_IAP", "$ 1.99");}
        set{PlayerPrefs.SetString("Jaguar_XJ_220_IAP", value); PlayerPrefs.Save();}
    }

    public static string H004_IAP_PRICE
    {
        get{return PlayerPrefs.GetString("Hummer_H3_PoliceCar_IAP", "$ 1.99");}
        set{PlayerPrefs.SetString("Hummer_H3_PoliceCar_IAP", value); PlayerPrefs.Save();}
    }

    public static string NOADS
    {
        get{return PlayerPrefs.GetString("NOADS", "$ 1.99");}
        set{PlayerPrefs.SetString("NOADS", value); PlayerPrefs.Save();}
    }
    #endregion

    /// <summary>
    /// The unlock cost defaults to 3,000 coins until a value is stored.
    /// </summary>
    public static int colorsliderunlock_coins
    {
        get{return PlayerPrefs.GetInt("colorsliderunlock_coins", 3000);}
        set{PlayerPrefs.SetInt("colorsliderunlock_coins", value); PlayerPrefs.Save();}
    }

    #region in-game store popup
    /// <summary>
    /// In-game costs default to 200 coins for a revive and 400 for a skip.
    /// </summary>
    public static int revive_Coins
    {
        get{return PlayerPrefs.GetInt("revive_Coins", 200);}
        set{PlayerPrefs.SetInt("revive_Coins", value); PlayerPrefs.Save();}
    }

    public static int skip_Coins
    {
        get{return PlayerPrefs.GetInt("skip_Coins", 400);}
        set{PlayerPrefs.SetInt("skip_Coins", value); PlayerPrefs.Save();}
    }

    public static int noOfAdsWatchedToDoubleCoins
    {
        get{return PlayerPrefs.GetInt("noOfAdsWatchedToDoubleCoins", 0);}
        set{PlayerPrefs.SetInt("noOfAdsWatchedToDoubleCoins", value); PlayerPrefs.Save();}
    }
    #endregion

    #region Dynamic Level Data

    /// <summary>
    /// These default URLs are used until a stored URL replaces them; the version floats below start
    /// at 0 before any version is stored.
    /// </summary>
    public static string CityDrivingDynamicLevelDataURL
    {
        get{return PlayerPrefs.GetString("CityDrivingDynamicLevelDataURL", "http://content.example/dynamic_values/driving_academy/City_Driving_Level_Data_PF_3D_ios_v_1_0.json");}
        set{PlayerPrefs.SetString("CityDrivingDynamicLevelDataURL", value); PlayerPrefs.Save();}
    }

    public static string MissionDynamicLevelDataURL
    {
        get{return PlayerPrefs.GetString("MissionDynamicLevelDataURL", "http://content.example/dynamic_values/driving_academy/ios/Mission_Level_Data_DA_1_3.json");}
        set{PlayerPrefs.SetString("MissionDynamicLevelDataURL", value); PlayerPrefs.Save();}
    }

    public static string NightDynamicLevelDataURL
    {
        get{return PlayerPrefs.GetString("NightDynamicLevelDataURL", "http://content.example/dynamic_values/driving_academy/ios/Night_Level_Data_DA_1_3.json");}
        set{PlayerPrefs.SetString("NightDynamicLevelDataURL", value); PlayerPrefs.Save();}
    }

    public static float dynamicVersionCityDriving
    {
        get{return PlayerPrefs.GetFloat("dynamicVersionCityDriving", 0.0f);}
        set{PlayerPrefs.SetFloat("dynamicVersionCityDriving", value); PlayerPrefs.Save();}
    }

    public static float dynamicVersionMission
    {
        get{return PlayerPrefs.GetFloat("dynamicVersionMission", 0.0f);}
        set{PlayerPrefs.SetFloat("dynamicVersionMission", value); PlayerPrefs.Save();}
    }

    public static float dynamicVersionNight
    {
        get{return PlayerPrefs.GetFloat("dynamicVersionNight", 0.0f);}
        set{PlayerPrefs.SetFloat("dynamicVersionNight", value); PlayerPrefs.Save();}
    }

    #endregion

    #region Daily Rewards

    /// <summary>
    /// Defaults to 0 until a value is stored.
    /// </summary>
    public static int TotalCreditsEarned
    {
        get{return PlayerPrefs.GetInt("TotalCreditsEarned", 0);}
        set{PlayerPrefs.SetInt("TotalCreditsEarned", value); PlayerPrefs.Save();}
    }

    /// <summary>
    /// Buckets GamePlayCounter into tens by upper bound. A count from 0 to 10 gives "10", and so
    /// does any negative value; 25 gives "30", 60 gives "60", and 61 or more gives "61+". Each
    /// comparison calls the property again, so each branch reads PlayerPrefs anew.
    /// </summary>
    public static string GetGameplays()
    {
        if(GamePlayCounter <= 10)
        {
            return "10";
        }
        else if(GamePlayCounter > 10 && GamePlayCounter <= 20)
        {
            return "20";
        }
        else if(GamePlayCounter > 20 && GamePlayCounter <= 30)
        {
            return "30";
        }
        else if(GamePlayCounter > 30 && GamePlayCounter <= 40)
        {
            return "40";
        }
        else if(GamePlayCounter > 40 && GamePlayCounter <= 50)
        {
            return "50";
        }
        else if(GamePlayCounter > 50 && GamePlayCounter <= 60)
        {
            return "60";
        }
        else
        {
            return "61+";
        }
    }
    #endregion

    #region   Controls 

    /// <summary>
    /// Defaults to false, so controls start unflipped on a fresh install.
    /// </summary>
    public static bool ControlsFlipped
    {
        get{return PlayerPrefsX.GetBool("ControlsFlipped", false);}
        set{PlayerPrefsX.SetBool("ControlsFlipped", value); PlayerPrefs.Save();}
    }

    #endregion

	#region ggm adseting

	/// <summary>
	/// curMode starts at ACADEMY, the first member, because that is the enum's default value.
	/// </summary>
	public enum ChapterMode{ACADEMY, CHALLENGES,NIGHT, FREE, STORYMODE }
	public static ChapterMode curMode;
	private bool limitTracking;

	/// <summary>
	/// advertisingID is static, so HideInInspector changes nothing; it stays empty until Ad_ID
	/// stores a result.
	/// </summary>
	[HideInInspector]
	public static string advertisingID = "";
	public static string advertising_ID;

	/// <summary>
	/// Reads a per-car float under "sensitivity" plus the stored car name, defaulting to 1 when the
	/// key is absent, and truncates it to int. It reads the raw CurrentCar key, so the CurrentCar
	/// property's default is not applied here.
	/// </summary>
	void Start()
	{		
		tiltSensitivity = (int)PlayerPrefs.GetFloat("sensitivity"+PlayerPrefs.GetString("CurrentCar"), 1);
		
		Ad_ID();
	}

	/// <summary>
	/// Reaches Android through Unity's JNI bridge. It takes the current activity from UnityPlayer,
	/// passes it to the static getAdvertisingIdInfo of AdvertisingIdClient, and reads the ID and
	/// the limit-ad-tracking flag from the returned object. AndroidJavaClass works only in the
	/// Android player, and the ID lands in a static field other code reads.
	/// </summary>
	void Ad_ID()
	{
		AndroidJavaClass unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject currentActivity = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity");
		AndroidJavaClass adIdClient = new AndroidJavaClass("com.google.android.gms.ads.identifier.AdvertisingIdClient");
		AndroidJavaObject adInfo = adIdClient.CallStatic<AndroidJavaObject>("getAdvertisingIdInfo", currentActivity);
		advertisingID = adInfo.Call<string>("getId").ToString();
		limitTracking = adInfo.Call<bool>("isLimitAdTrackingEnabled");
	}

	#region Game Analytics 
	public static bool isCarShopScreenOpened = false;
	/// <summary>
	/// Defaults to empty until a level name is stored.
	/// </summary>
	public static string lastPlayedLevel { 
		get{return PlayerPrefs.GetString("lastPlayedLevel", string.Empty);}
		set{PlayerPrefs.SetString("lastPlayedLevel", value); PlayerPrefs.Save();}
	}
	#endregion
	
	#region civil code driving rules
	/// <summary>
	/// Navigation flags passed from one scene to the next within a single run; they are never
	/// saved.
	/// </summary>
	public static bool levelFromWhere = false;
	public static string DirectLevel_FromCarUnlock;
	public static bool Level_win_lose = false;
	public static bool GarageFromLevelSelect = false;
	public static bool GarageFromLevelEnd = false;
	public static bool GarageFromAcademy = false;
	public static bool SettingsOpen = false;
	public static bool GarageGApopUp = false;
	#endregion

	#region daily rewards

	/// <summary>
	/// Entries use a "kind:value" form, either coins or car, indexed by zero-based day across eight
	/// days.
	/// </summary>
	[HideInInspector]
	public static string[] dailyRewards = 
	{
		"coins:500",
		"coins:750",
		"car:Dodge_Charger",
		"coins:1800",
		"coins:2500",
		"coins:3000",
		"coins:4000",
		"car:Raptor",
	};

	/// <summary>
	/// Same form and same eight-day length, but every day pays coins.
	/// </summary>
	[HideInInspector]
	public static string[] dailyRewards_alternate = 
	{
		"coins:500",
		"coins:750",
		"coins:1200",
		"coins:1800",
		"coins:2500",
		"coins:3000",
		"coins:4000",
		"coins:6000"
	};

	/// <summary>
	/// Returns the reward for a zero-based day, preferring a non-empty array stored under
	/// "DailyRewards" over the built-in list. With nothing stored, day 0 gives "coins:500". A
	/// stored array may differ in length from eight, and day must be in range for whichever array
	/// is used, or the indexer throws IndexOutOfRangeException.
	/// </summary>
	public static string GetDailyReward(int day)
	{
		if(PlayerPrefsX.GetStringArray("DailyRewards")!= null && PlayerPrefsX.GetStringArray("DailyRewards").Length > 0)
		{
			print("Current day --------------- "+day);
			print(PlayerPrefsX.GetStringArray("DailyRewards")[day]);
			return PlayerPrefsX.GetStringArray("DailyRewards")[day];
		}
		else
			return dailyRewards[day];
	}

	/// <summary>
	/// Same lookup against the "DailyRewardsAlternate" key and the all-coins list; an out-of-range
	/// day throws rather than falling back.
	/// </summary>
	public static string GetDailyRewardAlternate(int day)
	{
		if(PlayerPrefsX.GetStringArray("DailyRewardsAlternate")!= null && PlayerPrefsX.GetStringArray("DailyRewardsAlternate").Length > 0)
		{
			return PlayerPrefsX.GetStringArray("DailyRewardsAlternate")[day];
		}
		else
			return dailyRewards_alternate[day];
	}

	#endregion

	#region Audio Settings

	/// <summary>
	/// Both volumes default to 6 until a value is stored.
	/// </summary>
	public static float sfx { 
		get { return PlayerPrefs.GetFloat("sfx", 6f); }
		set { PlayerPrefs.SetFloat("sfx", value); PlayerPrefs.Save(); }
	}

	public static float music { 
		get { return PlayerPrefs.GetFloat("music", 6f); }
		set { PlayerPrefs.SetFloat("music", value); PlayerPrefs.Save(); }
	}

	#endregion
	#region customer insight
	/// <summary>
	/// Both counters live in prefs, so the prompt cap and the play count survive restarts.
	/// </summary>
	public static int AskedForReviewCounter
	{
		get{ return  PlayerPrefs.GetInt("AskedForReviewCounter", 0);}
		set{ PlayerPrefs.SetInt("AskedForReviewCounter", value); PlayerPrefs.Save(); }
	}

	public static int gameplaysAfter3Stars
	{
		get{ return  PlayerPrefs.GetInt("gameplaysAfter3Stars", 0);}
		set{ PlayerPrefs.SetInt("gameplaysAfter3Stars", value); PlayerPrefs.Save(); }
	}

	public static string lastUnlockedLevelGA{
		get{return PlayerPrefs.GetString("lastUnlockedLevelGA", string.Empty);}
		set{PlayerPrefs.SetString("lastUnlockedLevelGA", value); PlayerPrefs.Save();}
	}

	/// <summary>
	/// Counts every call, whatever the stars. It prompts only once three or more calls have passed
	/// since the last prompt and this result has three or more stars, and the prompt counter stops
	/// prompts after three. Example: stars 3, 1, 3 raise the count to 1, 2, 3, so the third call
	/// resets it to 0, bumps AskedForReviewCounter and requests a review. After many low-star plays
	/// the count stays at 3 or more, so the next three-star play prompts at once.
	/// </summary>
	public static bool AskForReview(int stars)
	{
		// Once three prompts have been made, the method returns false without touching the play
		// count.
		if(AskedForReviewCounter < 3)
		{
			print("gameplay counter ------------------------- "+gameplaysAfter3Stars);
			// A property increment: it reads the value, adds one and saves to prefs on every call.
			gameplaysAfter3Stars++;
			if(gameplaysAfter3Stars >= 3 && stars >= 3)
			{
                Debug.Log("Asked For review ==============================");
				// Reset before asking, so the next prompt needs three more plays.
				gameplaysAfter3Stars = 0;
				AskedForReviewCounter++;
                NativeReviewRequest.RequestReview();
				return true;
			}
		}
		return false;
	}
	#endregion

	#endregion
}
