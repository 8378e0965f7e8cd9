/*
 * Drives the game end to end. Each test calls Start to clear PlayerPrefs and the log of Java
 * calls, then launches the game with a player name and an ad channel. It then feeds Program.Run
 * text commands (swipe, wait, sound, back, java) and asserts on scene objects, Global fields and
 * the exact strings in AndroidJavaObject.calls. Helpers such as Player and Sdk search the scene on
 * every use, so after a reload they return the newly created objects.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using Dreamteck.Splines;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using Object = UnityEngine.Object;

// The engine stand-in and the game keep static state.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests
{
    /// <summary>
    /// PlayerPrefs and the call log are cleared first, so a test sees no name from an earlier test
    /// and only the calls its own launch makes. A null name is passed through as it is, which the
    /// name-field theory uses for the prompt case.
    /// </summary>
    static void Start(string channel = "", string name = "Bob")
    {
        PlayerPrefs.DeleteAll();
        AndroidJavaObject.calls.Clear();
        Program.Play(name, channel);
    }

    static SDKManager Sdk => Object.FindObjectOfType<SDKManager>();
    /// <summary>
    /// Looked up by name on every access, so a reference taken before a reload is a different
    /// object from the one read after it.
    /// </summary>
    static GameObject Player => GameObject.Find("Player");
    static Global Global => Camera.main.GetComponent<Global>();

    /// <summary>
    /// Passes when the two points lie within 0.01 of each other. The message prints both vectors
    /// with one decimal.
    /// </summary>
    static void AssertNear(Vector3 expected, Vector3 actual) =>
        Assert.True((expected - actual).magnitude < 0.01f, expected + " != " + actual);

    /// <summary>
    /// The icon, the controller's flag and the AudioSource must agree, so a toggle that updates
    /// only one of them fails.
    /// </summary>
    static void AssertMusic(string icon, bool playing)
    {
        Assert.Equal(icon, Object.FindObjectOfType<AudioManager>().soundImg.sprite.name);
        Assert.Equal(playing, AudioController.Instance.isPlayBGM);
        Assert.Equal(playing, AudioController.Instance.GetComponent<AudioSource>().isPlaying);
    }

    /// <summary>
    /// The sound button both requests interstitial 2 and mutes. After the swipe and wait reload the
    /// scene (the Player object changes), the muted state is still shown, and pressing again
    /// restores it.
    /// </summary>
    [Fact]
    public void SoundButton_AsksAnInterstitialAndTogglesMusic_ChoiceOutlivesReload()
    {
        Start();
        AssertMusic("soundOn", true);
        Program.Run("sound");
        Assert.Equal("UShowInterstitialAd(2)", AndroidJavaObject.calls.Last());
        AssertMusic("soundOff", false);

        GameObject before = Player;
        Program.Run("swipe 900");
        Program.Run("wait 2");
        Assert.NotSame(before, Player);
        AssertMusic("soundOff", false);
        Program.Run("sound");
        AssertMusic("soundOn", true);
    }

    [Fact]
    public void Swipe_TurnsThePlayerWhoRunsAt10()
    {
        Start();
        Program.Run("swipe 300");
        Program.Run("wait 1");
        // The 5 and 8.66 parts form a step of length 10 (25 + 75 = 100), matching the run speed of
        // 10 in the test name, with an extra 2/3 along z.
        AssertNear(new Vector3(5, 0, 2 / 3f + 8.66f), Player.transform.position);
    }

    [Fact]
    public void SlideMouth_CameraFollowsAndTheSplineCarriesThePlayer()
    {
        Start();
        Program.Run("wait 3.5");
        Transform camera = Camera.main.transform;
        Transform anchor = Player.transform.GetChild(1);
        Assert.Same(Player.transform, camera.parent);
        // The camera must sit exactly on the player's second child, in both position and rotation,
        // once it is parented to the player.
        AssertNear(anchor.localPosition, camera.localPosition);
        AssertNear(anchor.localRotation.eulerAngles, camera.localRotation.eulerAngles);
        Assert.False(Player.GetComponent<BoxCollider>().enabled);
        Assert.True(Player.GetComponent<Rigidbody>().isKinematic);
        Assert.False(Player.transform.GetChild(0).GetComponent<PlayerController>().Outside);
        Assert.True(Global.PlayerInsideTheSlide);
        Assert.Same(GameObject.Find("WaterSlide").GetComponent<SplineComputer>(), Player.GetComponent<SplineFollower>().computer);

        Vector3 from = Player.transform.position;
        Program.Run("wait 0.5");
        // The distance covered in half a second must equal SlidingSpeed times 0.5. Precision 2
        // compares the values rounded to two decimals.
        Assert.Equal(Global.SlidingSpeed * 0.5f, (Player.transform.position - from).magnitude, 2);
    }

    [Fact]
    public void GameOver_ReloadsAndTheNextRoundCountsAfresh()
    {
        Start();
        Program.Run("swipe 1800");
        Program.Run("wait 8");
        // After this run two racers have finished. The following swipe and wait reload the scene,
        // and the count must start again from 0 rather than carry over.
        Assert.Equal(2, Global.PlayerFinished);
        Program.Run("swipe 900");
        Program.Run("wait 2");
        Assert.Equal(0, Global.PlayerFinished);
        Assert.True(Global.applyforce);
        Program.Run("wait 10");
        // Ten more seconds into the new round, the finish label again reads third place, so the
        // new round ranks from scratch.
        Assert.Equal("你是第3名", Global.FinishedPos.GetComponent<Text>().text);
    }

    [Fact]
    public void Characters_GetColoursFromTheirListsByModel()
    {
        Start();
        ColorChangerChar[] models = Object.FindObjectsOfType<ColorChangerChar>();
        // The test expects models in this order: Man, Women, Man. Child slots 1 to 3 read body,
        // clothes and hair lists for a Man but clothes, hair and body for a Women model.
        Assert.Equal(new[] { "Man", "Women", "Man" }, models.Select(m => m.gameObject.tag));
        foreach (ColorChangerChar model in models)
        {
            Color Part(int i) => model.transform.GetChild(i).GetComponent<Renderer>().material.color;
            bool man = model.gameObject.tag == "Man";
            Assert.Contains(Part(1), man ? model.BodyColor : model.ClothesColor);
            Assert.Contains(Part(2), man ? model.ClothesColor : model.HairColor);
            Assert.Contains(Part(3), man ? model.HairColor : model.BodyColor);
            if (!man)
                Assert.Equal(Part(1), Part(4));
        }
    }

    [Fact]
    public void Finish_PlacesThePlayerBehindTwoAi_FlingsAndFreezes()
    {
        Start();
        Program.Run("wait 9.5");
        // By 9.5 seconds every AI must have been shot, and the player must have been ranked behind
        // both of them.
        Assert.All(Object.FindObjectsOfType<AiBehaviour>(), ai => Assert.True(ai.Shooted));
        Assert.Equal("你是第3名", Global.FinishedPos.GetComponent<Text>().text);
        Assert.True(Global.FinishedPos.activeSelf && Global.mam.activeSelf);
        Assert.Contains("UShowInterstitialAd(2)", AndroidJavaObject.calls);
        Assert.False(Player.transform.GetChild(0).GetChild(0).GetChild(1).gameObject.activeSelf);
        Assert.True(Player.transform.GetChild(0).GetComponent<PlayerController>().Outside);
        Rigidbody body = Player.GetComponent<Rigidbody>();
        Assert.False(body.isKinematic);
        // Right after finishing, the player is dynamic and moving faster than 5. Within the next
        // 1.5 seconds the player and every AI must be frozen as kinematic.
        Assert.True(body.velocity.magnitude > 5);

        Program.Run("wait 1.5");
        Assert.True(body.isKinematic);
        Assert.All(Object.FindObjectsOfType<AiBehaviour>(), ai => Assert.True(ai.GetComponent<Rigidbody>().isKinematic));
    }

    [Fact]
    public void NameLabels_ShowAListedNameOnAiAndTheStoredNameOnThePlayer()
    {
        Start(name: "Bob");
        // The names file is split on newlines. Empty entries, such as one left by a trailing
        // newline, are excluded from the allowed names below.
        string[] names = File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "Resources", "OurListOfNames.txt")).Split('\n');
        Text[] labels = Object.FindObjectsOfType<GetNameOnCreated>().Select(l => l.GetComponent<Text>()).ToArray();
        // Exactly one label is not named PlayerAi, and it must show the name stored at launch.
        Assert.Equal("Bob", labels.Single(l => l.gameObject.name != "PlayerAi").text);
        Assert.All(labels.Where(l => l.gameObject.name == "PlayerAi"), l => Assert.Contains(l.text, names.Where(n => n != "")));
    }

    [Theory]
    [InlineData("Ann", "Ann")]
    [InlineData(null, "你的名字")]
    public void NameField_ShowsTheStoredNameElseAPrompt(string stored, string shown)
    {
        // With no stored name, the field shows the prompt text instead.
        Start(name: stored);
        Assert.Equal(shown, Object.FindObjectOfType<SetNameAsText>().GetComponent<Text>().text);
    }

    [Fact]
    public void SdkManager_SetsUpTheChannelShowsAdsOnTimeAndQuitsOnBack()
    {
        Start("oppo");
        // On the oppo channel, launch must make exactly these four init calls, in this order.
        Assert.Equal(new[] { "UChannel()", "UInitInterstitialAd(currentActivity, AD_ID_1, POS_ID_1, 1, -1)",
            "UInitInterstitialAd(currentActivity, AD_ID_2, POS_ID_2, 2, -1)", "UInitBanner(currentActivity, AD_ID_3, POS_ID_3, 1, 300)" },
            AndroidJavaObject.calls);
        Assert.Same(Sdk, SDKManager.GetInstance());
        Assert.Equal("oppo", SDKManager.type);

        AndroidJavaObject.calls.Clear();
        Program.Run("wait 1.6");
        // 1.6 seconds in, the first interstitial and the native banner are requested, in that
        // order.
        Assert.Equal(new[] { "UShowInterstitialAd(1)", "UShowNativeBanner()" }, AndroidJavaObject.calls);
        AndroidJavaObject.calls.Clear();
        Program.Run("wait 30");
        // The finish's interstitial, then the banner at 30 s.
        Assert.Equal(new[] { "UShowInterstitialAd(2)", "UShowNativeBanner()" }, AndroidJavaObject.calls);
        Program.Run("wait 20");
        // Twenty seconds later, interstitial 1 is requested again.
        Assert.Equal("UShowInterstitialAd(1)", AndroidJavaObject.calls.Last());

        bool quit = false;
        Application.quitting += () => quit = true;
        Program.Run("back");
        Assert.True(quit);
    }

    [Fact]
    public void SdkManager_RoutesByTypeIdAndChannel()
    {
        Start("瞬玩");
        Assert.Contains("UInitFullScreenVideo(currentActivity, 00000, POS_ID_5, 2, -1)", AndroidJavaObject.calls);
        AndroidJavaObject.calls.Clear();
        // On this channel both the _CHAPING request and the type-1 request show full-screen video
        // 2. Type 3 shows reward 5. Type 7 adds no call, which is why five requests give four
        // entries. Type 1 shows a plain banner once isNativeBanner is off.
        Sdk.ShowAdvertising(ShowAdvertisingCode._CHAPING, "2");
        Sdk.AdShowRequest_Unity(1, 2);
        Sdk.AdShowRequest_Unity(3, 5);
        Sdk.AdShowRequest_Unity(7, 1);
        Sdk.isNativeBanner = false;
        Sdk.AdShowRequest_Unity(1);
        Assert.Equal(new[] { "UShowFullScreenVideo(2)", "UShowFullScreenVideo(2)", "UShowReward(5)", "UShowBanner()" }, AndroidJavaObject.calls);

        // Restarting on the vivo channel makes only the channel call and no ad init.
        Start("vivo");
        Assert.Equal(new[] { "UChannel()" }, AndroidJavaObject.calls);
    }

    [Fact]
    public void SdkManager_AsksTheJavaSideForAvailabilityAndLinks()
    {
        Start();
        AndroidJavaObject.calls.Clear();
        Sdk.InterstitialAdHide(1);
        Sdk.InterstitialAdHide2("a", 2);
        Sdk.isNativeInterstitialAdHide(3);
        Sdk.isNativeInterstitialAdHide2("b", 4);
        Sdk.isRewardHide(5);
        Sdk.UNativeLink();
        Sdk.UPopularize();
        // Every query and link must reach the Java side with its arguments in order. The current
        // activity is passed only to UNativeLink.
        Assert.Equal(new[] { "isInterstitialAdHide(1)", "isInterstitialAdHide2(a, 2)", "isNativeInterstitialAdHide(3)",
            "isNativeInterstitialAdHide2(b, 4)", "isRewardHide(5)", "UNativeLink(currentActivity)", "UPopularize()" }, AndroidJavaObject.calls);
    }

    [Fact]
    public void SdkManager_HidesJavaOffAndroidAndForOtherTypes()
    {
        // Hide is private and static, so it is reached by reflection.
        FieldInfo hide = typeof(SDKManager).GetField("Hide", BindingFlags.NonPublic | BindingFlags.Static);
        try
        {
            // Both passes must block every Java call: the NORMAL type on Android, and the AD type
            // off Android.
            foreach ((SDKType type, RuntimePlatform platform) in new[] { (SDKType.NORMAL, RuntimePlatform.Android), (SDKType.AD, RuntimePlatform.LinuxPlayer) })
            {
                Start("oppo");
                Sdk.m_SDKType = type;
                Application.platform = platform;
                // Awake is run again so the changed type and platform take effect on the existing
                // manager.
                typeof(SDKManager).GetMethod("Awake", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(Sdk, null);
                AndroidJavaObject.calls.Clear();
                Assert.Equal("", Sdk.GetChanel());
                Assert.False(Sdk.InterstitialAdHide(1));
                Assert.False(Sdk.isRewardHide(1));
                Sdk.UNativeLink();
                Sdk.ShowAdvertising(ShowAdvertisingCode._BANNER, "1");
                Sdk.UPopularize();
                Assert.Empty(AndroidJavaObject.calls);
                // Hide is static and would otherwise stay set into the next Start. It is cleared
                // after each pass, and again in finally in case an assertion throws.
                hide.SetValue(null, false);
            }
        }
        finally
        {
            hide.SetValue(null, false);
        }
    }

    [Fact]
    public void SdkManager_QuitsByTypeAndIgnoresBackWithoutUpdateToQuit()
    {
        int quits = 0;
        // The handler is attached before Start so that quits from launch onward are counted.
        Application.quitting += () => quits++;
        Start();
        Sdk.UpdateToQuit = false;
        Program.Run("back");
        Assert.Equal(0, quits);
        Sdk.Quit_UnityByType();
        Sdk.m_SDKType = SDKType.NORMAL;
        Sdk.Quit_UnityByType();
        // Back was ignored while UpdateToQuit was off. Quit_UnityByType quit once under the launch
        // type and once under NORMAL, giving 2.
        Assert.Equal(2, quits);
    }

    [Fact]
    public void RewardClick_BroadcastsTheKeptRewardEvent()
    {
        Start();
        int paid = 0;
        Messenger.AddListener(EventTypeCode._eventCodeIndex103, () => paid++);
        Sdk.ShowAdvertising(ShowAdvertisingCode._SHIPIN, "10", "", EventTypeCodeRewardADSCode._eventRewardCodeIndex3);
        Assert.Equal("UShowReward(10)", AndroidJavaObject.calls.Last());
        Program.Run("java onAdClick 10");
        Program.Run("java onAdClick 10");
        // Two clicks on reward id 10 must pay the kept event only once.
        Assert.Equal(1, paid);
    }

    [Fact]
    public void RewardClick_PaysNothingAfterAnotherIdOrForCodesWithoutEvent()
    {
        Start();
        int paid = 0;
        for (int code = 101; code <= 109; code++)
            Messenger.AddListener(code.ToString(), () => paid++);
        Sdk.ShowAdvertising(ShowAdvertisingCode._SHIPIN, "10", "", EventTypeCodeRewardADSCode._eventRewardCodeIndex);
        Sdk.ShowAdvertising(ShowAdvertisingCode._SHIPIN, "3", "", EventTypeCodeRewardADSCode._eventRewardCodeIndex);
        // The latest request was for id 3, so a click on id 10 must pay nothing.
        Program.Run("java onAdClick 10");
        foreach (EventTypeCodeRewardADSCode code in new[] { EventTypeCodeRewardADSCode._eventRewardCodeIndex10, EventTypeCodeRewardADSCode._eventRewardCodeIndex11 })
        {
            Sdk.ShowAdvertising(ShowAdvertisingCode._SHIPIN, "10", "", code);
            Program.Run("java onAdClick 10");
        }
        Program.Run("java onShowMsg 3");
        Program.Run("java onShowMsg 3_1_1");
        // Codes 10 and 11 raise no event on click, and onShowMsg messages do not pay either.
        Assert.Equal(0, paid);
    }

    [Fact]
    public void Messenger_CallsEveryListener_AndRequiresOneWhenAsked()
    {
        int heard = 0;
        Messenger.AddListener("jump", () => heard++);
        Messenger.AddListener("jump", () => heard += 10);
        Messenger.Broadcast("jump");
        // Both listeners on one name run: 1 + 10 = 11.
        Assert.Equal(11, heard);
        Messenger.Broadcast("nobody");
        // Broadcasting to a name with no listener is silent by default. It throws only with
        // REQUIRE_LISTENER.
        Assert.Throws<Exception>(() => Messenger.Broadcast("nobody", MessengerMode.REQUIRE_LISTENER));
    }
}
