/*
 * Bridges a Unity game to an Android activity's ad and channel methods through JNI, and turns ad
 * callbacks into Messenger broadcasts. Awake makes the SDKManager persistent and sets the static
 * Hide flag when not running on Android or not in AD mode; after that every JNI method returns
 * early. Start reads the channel name, registers that channel's ad units, then schedules repeating
 * banners and interstitials. Requests go through ShowAdvertising, which records a pending reward
 * code, into AdShowRequest_Unity, which picks the Java show method by type, channel and ADType. An
 * onAdClick with "10" pays the stored reward once and then clears it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Only AD on Android leaves the bridge active (see Awake); NORMAL also picks the direct quit in
/// Quit_UnityByType.
/// </summary>
public enum SDKType
{
	NORMAL,
	DEMO,
	AD
}

/// <summary>
/// Chooses which Java show method the Type 2 branch of AdShowRequest_Unity and
/// ShowinitInterstitialAd call.
/// </summary>
[HideInInspector]
public enum ADType
{
	NORMAL_1,
	NORMAL_2,
	NATIVE_1,
	NATIVE_2,
	NATIVE_MUL
}

/// <summary>
/// Values are cast to ushort and used directly as the Type of AdShowRequest_Unity: 1 is banner, 2
/// interstitial, 3 rewarded. Type 4 (full-screen video) has no member here and is reached only
/// through the channel remap.
/// </summary>
public enum ShowAdvertisingCode
{
	_BANNER = 1,
	_CHAPING,
	_SHIPIN
}

/// <summary>
/// Codes 101 to 109 map in disposeRewardCall to the EventTypeCode entry with the same number. 110
/// and 111 reach its default branch and broadcast nothing, and NONE means no reward is pending.
/// </summary>
public enum EventTypeCodeRewardADSCode
{
	_eventRewardCodeIndex = 101,

	_eventRewardCodeIndex2 = 102,

	_eventRewardCodeIndex3 = 103,

	_eventRewardCodeIndex4 = 104,

	_eventRewardCodeIndex5 = 105,

	_eventRewardCodeIndex6 = 106,

	_eventRewardCodeIndex7 = 107,

	_eventRewardCodeIndex8 = 108,

	_eventRewardCodeIndex9 = 109,

	_eventRewardCodeIndex10 = 110,

	_eventRewardCodeIndex11 = 111,

	NONE = 112,
}

/// <summary>
/// Holds the per-slot settings for multiple native interstitials; Demo1 reads entries 0 to 5.
/// </summary>
[Serializable]
public class AD_Data
{
	[SerializeField]
	public List<AD_Item> m_Data;


	AD_Data()
	{
		m_Data = new List<AD_Item>();
	}
}

[Serializable]
public class AD_Item
{
	public string[] ADID;

	public string OPENID;

	/// <summary>
	/// Starts with four null ID slots; the whole array is passed unchanged to
	/// UInitMultipleNativeInterstitialAd.
	/// </summary>
	AD_Item()
	{
		ADID = new string[4];
	}
}

public class SDKManager : MonoBehaviour
{
	/// <summary>
	/// Nothing in this class assigns it, so it stays at its default, NORMAL_1, and a Type 2 request
	/// calls UShowInterstitialAd.
	/// </summary>
	static ADType m_ADType;

	[SerializeField] private AD_Data Multiple_ADdata;

	private static SDKManager instance;

	[SerializeField]
	public SDKType m_SDKType;

	public bool isNativeBanner = true;

	public bool isShowBannerTen = true;
	/// <summary>
	/// Static and only ever set to true. Once any Awake sets it, every JNI method returns early,
	/// and the query methods return false, for the rest of the process.
	/// </summary>
	static bool Hide;

	/// <summary>
	/// When true, Update quits the application on Escape.
	/// </summary>
	public bool UpdateToQuit;

	public bool isDebugLog;
	/// <summary>
	/// 渠道名称
	/// </summary>
	public static string type;

	/// <summary>
	/// Falls back to a scene search when no Awake has stored an instance yet, so this can return
	/// null if no SDKManager exists.
	/// </summary>
	public static SDKManager GetInstance()
	{
		if (instance == null)
			instance = FindObjectOfType<SDKManager>();

		return instance;
	}

	void Awake()
	{
		gameObject.name = "SDKManager";
		// Keeps the object across scene loads; the static instance points at whichever SDKManager
		// woke last.
		DontDestroyOnLoad(gameObject);
		instance = this;
		// Either condition alone sets Hide, so an AD build in the editor stays silent too.
		if (m_SDKType != SDKType.AD)
		{
			Hide = true;
		}
		if (Application.platform != RuntimePlatform.Android)
		{
			Hide = true;
		}
	}

	void Update()
	{
		if (!UpdateToQuit)
			return;

		if (Input.GetKeyDown(KeyCode.Escape))
		{
			Quit_Unity();
		}
	}

	/// <summary>
	/// Registers six multiple-native slots from Multiple_ADdata entries 0 to 5, with params 1 to 6,
	/// then single units with fixed IDs. It throws ArgumentOutOfRangeException if m_Data has fewer
	/// than six entries, and FormatException if EventTypeCode._eventCodeIndex2 is not an integer
	/// string.
	/// </summary>
	void Demo1()
	{
		UInitMultipleNativeInterstitialAd(Multiple_ADdata.m_Data[0].ADID, Multiple_ADdata.m_Data[0].OPENID, 1, -1);
		UInitMultipleNativeInterstitialAd(Multiple_ADdata.m_Data[1].ADID, Multiple_ADdata.m_Data[1].OPENID, 2, -1);
		UInitMultipleNativeInterstitialAd(Multiple_ADdata.m_Data[2].ADID, Multiple_ADdata.m_Data[2].OPENID, 3, -1);
		UInitMultipleNativeInterstitialAd(Multiple_ADdata.m_Data[3].ADID, Multiple_ADdata.m_Data[3].OPENID, 4, -1);
		UInitMultipleNativeInterstitialAd(Multiple_ADdata.m_Data[4].ADID, Multiple_ADdata.m_Data[4].OPENID, 5, -1);
		UInitMultipleNativeInterstitialAd(Multiple_ADdata.m_Data[5].ADID, Multiple_ADdata.m_Data[5].OPENID, 6, -1);

		UInitNativeInterstitialAd("00000", "0000", 1, -1);
		UInitNativeInterstitialAd2("", "", 1, -1);
		UInitBanner("00000", "0000", 0, -1);
		UInitReward("", "", int.Parse(EventTypeCode._eventCodeIndex2), -1);
		UInitInterstitialAd("00000", "000", 1, -1);
		UInitInterstitialAd2("mosad", "000", 1, -1);

		// Uses the same adId that was just given to UInitInterstitialAd2.
		initInterstitialAd2_Over("mosad");

		UInitBanner("00000", "0000", 0, -1);
		UInitReward("", "", int.Parse(EventTypeCode._eventCodeIndex2), -1);
	}
	void Start()
	{
		// With Hide set there is no Java lookup (it throws off Android), so no channel is read and
		// no ad unit is initialised.
		if (!Hide)
		using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
		{
			AndroidJavaObject context = jc.GetStatic<AndroidJavaObject>("currentActivity");
			// Stored statically because AdShowRequest_Unity compares it on every request; before
			// Start it is null, so the remap does not apply.
			type = GetChanel();
			// Each listed channel registers its own unit IDs. vivo, 糖果 and any channel not listed
			// register nothing, and later show calls for them go straight to Java.
			if (type == "oppo")
			{
				UInitInterstitialAd("AD_ID_1", "POS_ID_1", 1, -1);
				UInitInterstitialAd("AD_ID_2", "POS_ID_2", 2, -1);
				UInitBanner("AD_ID_3", "POS_ID_3", 1, 300);
			}
			else if (type == "vivo" || type == "糖果")
			{
			}
			else if (type == "瞬玩")
			{
				UInitInterstitialAd("00000", "POS_ID_4", 1, -1);
				// Param 2 here matches the remap in AdShowRequest_Unity: on these channels an ID
				// of 2 becomes a full-screen video request with ID 2.
				UInitFullScreenVideo("00000", "POS_ID_5", 2, -1);
				UInitBanner("AD_ID_3", "POS_ID_6", 1, 300);
			}
			else if (type == "易用汇")
			{
				UInitInterstitialAd("00000", "POS_ID_4", 1, -1);
				UInitFullScreenVideo("00000", "POS_ID_5", 2, -1);
				UInitBanner("AD_ID_3", "POS_ID_6", 1, 300);
			}
			else if (type == "有品")
			{
				UInitInterstitialAd("00000", "POS_ID_4", 1, -1);
				UInitFullScreenVideo("00000", "POS_ID_5", 2, -1);
				UInitBanner("AD_ID_3", "POS_ID_6", 1, 300);
			}
			else if (type == "锤子")
			{
				UInitInterstitialAd("00000", "POS_ID_4", 1, -1);
				UInitFullScreenVideo("00000", "POS_ID_5", 2, -1);
				UInitBanner("AD_ID_3", "POS_ID_6", 1, 300);
			}
			else if (type == "7723")
			{
				UInitInterstitialAd("00000", "POS_ID_4", 1, -1);
				UInitFullScreenVideo("00000", "POS_ID_5", 2, -1);
				UInitBanner("AD_ID_3", "POS_ID_6", 1, 300);
			}
			else if (type == "2345")
			{
				UInitInterstitialAd("00000", "POS_ID_7", 1, -1);
				UInitFullScreenVideo("00000", "POS_ID_8", 2, -1);
				UInitBanner("AD_ID_3", "POS_ID_9", 1, 300);
			}
			else if (type == "聚丰")
			{
				UInitInterstitialAd("00000", "POS_ID_4", 1, -1);
				UInitFullScreenVideo("00000", "POS_ID_5", 2, -1);
				UInitBanner("AD_ID_3", "POS_ID_6", 1, 300);
			}
		}
		// The banner repeats at 30 s, 60 s, 90 s and so on after Start. It is scheduled even when
		// Hide is set, and each call then returns at once.
		if (isShowBannerTen)
		{
			// InvokeRepeating looks the method up by its string name, so renaming
			// ShowAdvertisingBannerTen silently stops the schedule.
			InvokeRepeating("ShowAdvertisingBannerTen", 30f, 30f);
		}
		StartCoroutine(startShowAdvertising());
	}

	/// <summary>
	/// After 1.5 s it schedules ShowAdvertising40 at about 51.5 s after start and every 50 s after
	/// that, then shows the opening ad and a banner. Start uses the default _CHAPING, so the
	/// opening request is Type 2 with the ID parsed from EventTypeCode._eventCodeIndex.
	/// </summary>
	public IEnumerator startShowAdvertising(ShowAdvertisingCode showAdvertising = ShowAdvertisingCode._CHAPING)
    {
		yield return new WaitForSeconds(1.5f);
		InvokeRepeating("ShowAdvertising40", 50f, 50f);
		ShowAdvertising(showAdvertising, EventTypeCode._eventCodeIndex, "");
		AdShowRequest_Unity(1, 0, "");
		debugLog("开始游戏弹出插屏");
	}
	

	/// <summary>
	/// Uses LogError so the message shows at error level; it prints nothing unless isDebugLog is
	/// set.
	/// </summary>
	void debugLog(string str)
	{
		if(isDebugLog)
        {
			Debug.LogError(str);
		}
	}

	/// <summary>
	/// Requests Type 2 with ID 1; ID 1 is never remapped, so this stays an interstitial on every
	/// channel.
	/// </summary>
	public void ShowAdvertising40()
	{
		AdShowRequest_Unity(2, 1);
	}

	void ShowAdvertisingBannerTen()
	{
		AdShowRequest_Unity(1, 0);
	}

	/// <summary>
	/// One static slot: only the latest rewarded request is remembered, each ShowAdvertising
	/// call overwrites it and disposeRewardCall clears it.
	/// </summary>
	static EventTypeCodeRewardADSCode rewardADS = EventTypeCodeRewardADSCode.NONE;

	/// <summary>
	/// Only ID "10" keeps the reward code. Example: ShowAdvertising(_SHIPIN, "10", "",
	/// _eventRewardCodeIndex3) stores 103 and requests Type 3 with ID 10; a later onAdClick("10")
	/// then broadcasts _eventCodeIndex103.
	/// </summary>
	public void ShowAdvertising(ShowAdvertisingCode showAdvertising, string AdvertisingID, string str = "", EventTypeCodeRewardADSCode eventTypeCodeRewardADSCod = EventTypeCodeRewardADSCode.NONE)
	{
		if(AdvertisingID == "10")
        {
			rewardADS = eventTypeCodeRewardADSCod;
		}
		else
        {
			rewardADS = EventTypeCodeRewardADSCode.NONE;
		}
		// rewardADS is already updated when this runs, so a non-numeric AdvertisingID still
		// changes the slot before int.Parse throws FormatException.
		AdShowRequest_Unity((ushort)showAdvertising, int.Parse(AdvertisingID), "");
		debugLog(str);
	}

	/// <summary>
	/// Returns "" when Hide is set, and otherwise whatever the activity's UChannel method returns.
	/// </summary>
	public string GetChanel()
	{
		if (Hide)
			return "";
		using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
		{
			AndroidJavaObject context = jc.GetStatic<AndroidJavaObject>("currentActivity");
			return context.Call<string>("UChannel");
		}
	}



	/// <summary>
	/// 插屏广告是否可以显示
	/// </summary>
	public bool InterstitialAdHide(int param)
	{
		if (Hide)
			return false;

		using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
		{
			AndroidJavaObject context = jc.GetStatic<AndroidJavaObject>("currentActivity");

			return
				context.Call<bool>("isInterstitialAdHide", new object[] { param });
		}
	}
	/// <summary>
	/// 插屏广告2是否可以显示
	/// </summary>
	public bool InterstitialAdHide2(string adId, int param)
	{
		if (Hide)
			return false;

		using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
		{
			AndroidJavaObject context = jc.GetStatic<AndroidJavaObject>("currentActivity");

			// Of the query methods, only this one checks for a null activity and returns false.
			if (context == null)
				return false;

			return
				context.Call<bool>("isInterstitialAdHide2", new object[] { adId, param });
		}
	}
	/// <summary>
	/// 原生插屏广告是否可以显示
	/// </summary>
	public bool isNativeInterstitialAdHide(int param)
	{
		if (Hide)
			return false;

		using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
		{
			AndroidJavaObject context = jc.GetStatic<AndroidJavaObject>("currentActivity");

			return context.Call<bool>("isNativeInterstitialAdHide", new object[] { param });
		}
	}
	/// <summary>
	/// 原生插屏广告2是否可以显示
	/// </summary>
	public bool isNativeInterstitialAdHide2(string adId, int param)
	{
		if (Hide)
			return false;

		using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
		{
			AndroidJavaObject context = jc.GetStatic<AndroidJavaObject>("currentActivity");

			return context.Call<bool>("isNativeInterstitialAdHide2", new object[] { adId, param });
		}
	}
	/// <summary>
	/// 激励视频广告是否可以显示
	/// </summary>
	public bool isRewardHide(int param)
	{
		if (Hide)
			return false;

		using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
		{
			AndroidJavaObject context = jc.GetStatic<AndroidJavaObject>("currentActivity");


			return context.Call<bool>("isRewardHide", new object[] { param });
		}
	}
	/// <summary>
	/// 交叉推广Url连接
	/// </summary>
	public void UNativeLink()
	{
		if (Hide)
			return;

		using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
		{
			AndroidJavaObject context = jc.GetStatic<AndroidJavaObject>("currentActivity");
			if (context != null)
			{
				// Passes the activity itself as the argument, unlike UPopularize, which passes
				// none.
				context.Call("UNativeLink", context);
			}
		}
	}
	/// <summary>
	/// API 弹出窗口 跳转到应用市场
	/// </summary>
	public void UPopularize()
	{
		if (Hide)
			return;

		using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
		{
			AndroidJavaObject context = jc.GetStatic<AndroidJavaObject>("currentActivity");
			context.Call("UPopularize");
		}
	}

	void UInitNativeBanner(string adId, string openId, int gravity, int limit)
	{
		if (Hide)
			return;

		using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
		{
			AndroidJavaObject currentActivity = jc.GetStatic<AndroidJavaObject>("currentActivity");
			currentActivity.Call("UInitNativeBanner", currentActivity, adId, openId, gravity, limit);
		}
	}

	/// <summary>
	/// Like the other UInit methods, this forwards the activity, adId, openId, param and limit, in
	/// that order, to the Java method of the same name; AndroidJavaObject.Call needs a Java method
	/// whose parameters match these types.
	/// </summary>
	void UInitInterstitialAd(string adId, string openId, int param, int limit)
	{
		if (Hide)
			return;

		using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
		{
			AndroidJavaObject currentActivity = jc.GetStatic<AndroidJavaObject>("currentActivity");
			currentActivity.Call("UInitInterstitialAd", currentActivity, adId, openId, param, limit);
		}
	}

	void UInitInterstitialAd2(string adId, string openId, int param, int limit)
	{
		if (Hide)
			return;

		using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
		{
			AndroidJavaObject currentActivity = jc.GetStatic<AndroidJavaObject>("currentActivity");
			currentActivity.Call("UInitInterstitialAd2", currentActivity, adId, openId, param, limit);
		}
	}

	void UInitNativeInterstitialAd(string adId, string openId, int param, int limit)
	{
		if (Hide)
			return;

		using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
		{
			AndroidJavaObject currentActivity = jc.GetStatic<AndroidJavaObject>("currentActivity");
			currentActivity.Call("UInitNativeInterstitialAd", currentActivity, adId, openId, param, limit);
		}
	}

	void UInitNativeInterstitialAd2(string adId, string openId, int param, int limit)
	{
		if (Hide)
			return;

		using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
		{
			AndroidJavaObject currentActivity = jc.GetStatic<AndroidJavaObject>("currentActivity");
			currentActivity.Call("UInitNativeInterstitialAd2", currentActivity, adId, openId, param, limit);
		}
	}

	void initInterstitialAd2_Over(string adId)
	{
		if (Hide)
			return;

		using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
		{
			AndroidJavaObject currentActivity = jc.GetStatic<AndroidJavaObject>("currentActivity");
			// Passes only adId, without the activity.
			currentActivity.Call("initInterstitialAd2_Over", adId);
		}
	}

	void UInitReward(string adId, string openId, int param, int limit)
	{
		if (Hide)
			return;

		using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
		{
			AndroidJavaObject currentActivity = jc.GetStatic<AndroidJavaObject>("currentActivity");
			currentActivity.Call("UInitReward", currentActivity, adId, openId, param, limit);
		}
	}

	void UInitFullScreenVideo(string adId, string openId, int param, int limit)
	{
		if (Hide)
			return;

		using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
		{
			AndroidJavaObject currentActivity = jc.GetStatic<AndroidJavaObject>("currentActivity");
			currentActivity.Call("UInitFullScreenVideo", currentActivity, adId, openId, param, limit);
		}
	}

	void UInitBanner(string adId, string openId, int gravity, int limit)
	{
		if (Hide)
			return;

		using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
		{
			AndroidJavaObject currentActivity = jc.GetStatic<AndroidJavaObject>("currentActivity");
			currentActivity.Call("UInitBanner", currentActivity, adId, openId, gravity, limit);
		}
	}

	void UInitMultipleNativeInterstitialAd(string[] adId, string openId, int param, int limit)
	{
		if (Hide)
			return;

		using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
		{
			AndroidJavaObject currentActivity = jc.GetStatic<AndroidJavaObject>("currentActivity");
			// The string array is passed through JNI as a Java string array.
			currentActivity.Call("UInitMultipleNativeInterstitialAd", currentActivity, adId, openId, param, limit);
		}
	}


	/// <summary>
	/// Runs the same switch as the Type 2 branch of AdShowRequest_Unity, but with a type and ADID
	/// chosen by the caller; the NORMAL_1, NATIVE_1 and NATIVE_MUL calls ignore ADID.
	/// </summary>
	void ShowinitInterstitialAd(ADType AD_TYPE, int Parm, string ADID = "")
	{
		if (Hide)
			return;

		using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
		{
			AndroidJavaObject currentActivity = jc.GetStatic<AndroidJavaObject>("currentActivity");
			if (currentActivity != null)
				switch (AD_TYPE)
				{
					case ADType.NORMAL_1:
						currentActivity.Call("UShowInterstitialAd", Parm);
						break;
					case ADType.NORMAL_2:
						currentActivity.Call("UShowInterstitialAd2", ADID, Parm);
						break;
					case ADType.NATIVE_1:
						currentActivity.Call("UShowNativeInterstitialAd", Parm);
						break;
					case ADType.NATIVE_2:
						currentActivity.Call("UShowNativeInterstitialAd2", ADID, Parm);
						break;
					case ADType.NATIVE_MUL:
						currentActivity.Call("UShowMultipleNativeInterstitialAd", Parm);
						break;
				}
		}

	}

	/// <summary>
	/// Central show dispatcher. Type selects banner (1), interstitial (2), reward (3) or
	/// full-screen video (4), and ID is passed through to Java. AD_ID is accepted but not read.
	/// </summary>
	public void AdShowRequest_Unity(ushort Type, int ID = 0, string AD_ID = "")
	{
		if (Hide)
			return;

		using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
		{
			AndroidJavaObject currentActivity = jc.GetStatic<AndroidJavaObject>("currentActivity");
			if (currentActivity != null)
			{

				// Example: on channel "2345", AdShowRequest_Unity(2, 2) becomes Type 4 and calls
				// UShowFullScreenVideo(2), while (2, 1) stays an interstitial.
				if (type == "瞬玩" || type == "易用汇" || type == "有品" || type == "锤子" || type == "7723" || type == "2345" || type == "聚丰")
				{
					if (ID == 2)
					{
						Type = 4;
					}
				}
				if (Type == 1)
				{

					// isNativeBanner picks between the two banner calls.
					if (isNativeBanner)
					{
						currentActivity.Call("UShowNativeBanner");
					}
					else
					{
						currentActivity.Call("UShowBanner");
					}
				}
				else if (Type == 2)
				{
					switch (m_ADType)
					{
						case ADType.NORMAL_1:
							currentActivity.Call("UShowInterstitialAd", ID);
							break;
						case ADType.NORMAL_2:
							// NORMAL_2 and NATIVE_2 send fixed ad-id strings rather than a caller
							// value.
							currentActivity.Call("UShowInterstitialAd2", "HaoYouKuaiBao", ID);
							break;
						case ADType.NATIVE_1:
							currentActivity.Call("UShowNativeInterstitialAd", ID);
							break;
						case ADType.NATIVE_2:
							currentActivity.Call("UShowNativeInterstitialAd2", " ", ID);
							break;
						case ADType.NATIVE_MUL:
							currentActivity.Call("UShowMultipleNativeInterstitialAd", ID);
							break;
					}
				}
				else if (Type == 3)
				{
					currentActivity.Call("UShowReward", ID);
				}
				else if (Type == 4)
				{
					currentActivity.Call("UShowFullScreenVideo", ID);
				}
				else
				{
					// Any other Type, such as 0 or 5, only prints a message.
					print("=========>>>>>>AdTypeUnknown" + Type);
				}
			}
		}
	}

	private void showToast(string msg)
	{
		if (Hide)
			return;
		using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
		{
			AndroidJavaObject currentActivity = jc.GetStatic<AndroidJavaObject>("currentActivity");

			if (currentActivity == null)
				return;

			currentActivity.Call("showToast", msg);
		}
	}


	public void Quit_Unity()
	{
		print("SDKQuit");
		Application.Quit();
	}

	/// <summary>
	/// Both branches end in Application.Quit; non-NORMAL types go through Quit_Unity, which also
	/// prints first.
	/// </summary>
	public void Quit_UnityByType()
	{
		if (m_SDKType == SDKType.NORMAL)
		{
			Application.Quit();
		}
		else
		{
			Quit_Unity();
		}
	}

	/// <summary>
	/// onAdReady, onAdClose, onAdShow and onAdFailed take the payload and do nothing with it.
	/// </summary>
	void onAdReady(object obj)
	{

	}

	void onAdClose(object obj)
	{
	}

	void onAdShow(object obj)
	{

	}
	void onAdFailed(object obj)
	{

	}
	/// <summary>
	/// Prints the payload first. A non-string payload becomes null through as and falls to default;
	/// only "10" has any effect.
	/// </summary>
	void onAdClick(object obj)
	{
		print("onAdClick===" + obj);
		if (obj == null)
			return;
		string mode = obj as string;
        switch (mode)
        {
			case "1":
                break;
			case "2":
                break;
			case "3":
                break;
			case "4":
                break;
			case "5":
				break;
			case "6":
				break;
			case "7":
				break;
			case "8":
				break;
			case "9":
				break;
			case "10":
				disposeRewardCall();
				break;
			default:
                break;
        }
	}

	/// <summary>
	/// Broadcasts the event that matches the pending reward code, then clears the code.
	/// </summary>
	void disposeRewardCall()
	{
		switch (rewardADS)
		{
			case EventTypeCodeRewardADSCode.NONE:
				debugLog("传入回调方法索引为:NONE");
				break;
			case EventTypeCodeRewardADSCode._eventRewardCodeIndex:
				Messenger.Broadcast(EventTypeCode._eventCodeIndex101);
				break;
			case EventTypeCodeRewardADSCode._eventRewardCodeIndex2:
				Messenger.Broadcast(EventTypeCode._eventCodeIndex102);
				break;
			case EventTypeCodeRewardADSCode._eventRewardCodeIndex3:
				Messenger.Broadcast(EventTypeCode._eventCodeIndex103);
				break;
			case EventTypeCodeRewardADSCode._eventRewardCodeIndex4:
				Messenger.Broadcast(EventTypeCode._eventCodeIndex104);
				break;
			case EventTypeCodeRewardADSCode._eventRewardCodeIndex5:
				Messenger.Broadcast(EventTypeCode._eventCodeIndex105);
				break;
			case EventTypeCodeRewardADSCode._eventRewardCodeIndex6:
				Messenger.Broadcast(EventTypeCode._eventCodeIndex106);
				break;
			case EventTypeCodeRewardADSCode._eventRewardCodeIndex7:
				Messenger.Broadcast(EventTypeCode._eventCodeIndex107);
				break;
			case EventTypeCodeRewardADSCode._eventRewardCodeIndex8:
				Messenger.Broadcast(EventTypeCode._eventCodeIndex108);
				break;
			case EventTypeCodeRewardADSCode._eventRewardCodeIndex9:
				Messenger.Broadcast(EventTypeCode._eventCodeIndex109);
				break;
			// Codes 110 and 111 land here and broadcast nothing, but the slot is still cleared
			// below.
			default:
				break;
		}
		// One request pays once: a repeated click finds NONE.
		rewardADS = EventTypeCodeRewardADSCode.NONE;
	}

	/// <summary>
	/// Expects a payload shaped like "N_S"; a non-null payload that is not a string gives null from
	/// as.
	/// </summary>
	void onShowMsg(object obj)
	{
		print("onShowMsg===" + obj);
		if (obj == null)
			return;
		string temp = obj as string;
		string[] mode = temp.Split('_');

		// Example: "4_1" passes both checks, while "4_0", "4" and "4_1_2" return here or at the
		// next check.
		if (mode.Length != 2)
			return;

		if (mode[1] != "1")
			return;

        // Every case is empty, so a message that passes the checks has no further effect.
        switch (mode[0])
        {
			case "1":
				break;
			case "2":
				break;
			case "3":
				break;
			case "4":
				break;
			case "5":
				break;
			case "6":
				break;
			case "7":
				break;
			case "8":
				break;
			case "9":
				break;
			case "10":
				break;
			default:
				break;
		}
	}

}
