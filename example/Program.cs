// The engine's and the phone's part (Unity is not here): builds the game's two scenes in code as the
// Unity scenes would hold them, then turns each line of standard input into frames and input.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Dreamteck.Splines;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Object = UnityEngine.Object;

public static class Program
{
    /// <summary>
    /// Every frame advances the clock by 1/30 s, so "wait 1" runs Math.Round(1 / (1/30)) = 30
    /// frames.
    /// </summary>
    const float FrameTime = 1 / 30f;
    /// <summary>
    /// Set through Application.quitting; once set, it ends the read loop below and any wait loop
    /// partway through.
    /// </summary>
    static bool quit;

    static void Main(string[] args)
    {
        Application.quitting += () => quit = true;
        // The first argument is the player name, and null means no name is stored; the second is
        // the channel, empty by default.
        Play(args.Length > 0 ? args[0] : null, args.Length > 1 ? args[1] : "");
        string line;
        while (!quit && (line = Console.ReadLine()) != null)
            Run(line);
    }

    // The phone starts the game: the name the name screen stored, the channel the Android side
    // reports, the start scene once, then SampleScene and its first frame.
    public static void Play(string playerName, string channel)
    {
        // Reset drops every object from an earlier Play, kept ones included, but PlayerPrefs are
        // not cleared, so a name stored before stays unless it is replaced.
        Engine.Reset();
        Application.platform = RuntimePlatform.Android;
        if (playerName != null)
            PlayerPrefs.SetString("Name", playerName);
        AndroidJavaObject.channel = channel;
        SceneManager.Register("Start", BuildStart);
        SceneManager.Register("SampleScene", BuildSampleScene);
        // No frame runs between the two loads, so Start's scripts get only Awake; the second load
        // destroys every root object not already marked kept.
        SceneManager.LoadScene("Start");
        SceneManager.LoadScene("SampleScene");
        Engine.Frame(FrameTime);
    }

    public static void Run(string line)
    {
        // Empty words are dropped, so a blank line yields no words, FirstOrDefault gives null and
        // the null case ignores it.
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        switch (words.FirstOrDefault())
        {
            case "wait":
                // Seconds become whole frames: "wait 0.5" gives 0.5 / (1/30) = 15 frames, and a
                // quit during them ends the loop early.
                for (int i = (int)Math.Round(float.Parse(words[1], CultureInfo.InvariantCulture) / FrameTime); i > 0 && !quit; i--)
                    Engine.Frame(FrameTime);
                break;
            case "swipe":
                // A horizontal drag of the given x delta that scripts can see for one frame only,
                // since Engine.Frame empties the touches at its end.
                Input.touches = new[] { new Touch { deltaPosition = new Vector2(float.Parse(words[1], CultureInfo.InvariantCulture), 0) } };
                Engine.Frame(FrameTime);
                break;
            case "sound":
                Object.FindObjectOfType<AudioManager>().soundBtn();
                break;
            case "back":
                // Escape reads as pressed for this one frame and is cleared when the frame ends.
                Input.keysDown.Add(KeyCode.Escape);
                Engine.Frame(FrameTime);
                break;
            case "java":
                // Plays a message from the Android side: each script on SDKManager that has a
                // method of that name receives it, with the optional third word as the argument
                // and no frame run.
                GameObject.Find("SDKManager").SendMessage(words[1], words.Length > 2 ? words[2] : null);
                break;
            case "show":
                Show();
                break;
            case null:
                break;
            default:
                Console.WriteLine("unknown command: " + line);
                break;
        }
    }

    static void Show()
    {
        Global global = Camera.main.GetComponent<Global>();
        Console.WriteLine("name field: " + Object.FindObjectOfType<SetNameAsText>().GetComponent<Text>().text);
        Console.WriteLine("labels: " + string.Join(" | ", Object.FindObjectsOfType<GetNameOnCreated>().Select(l => l.GetComponent<Text>().text)));
        // The place and mam lines appear only while those objects are active.
        if (global.FinishedPos.activeSelf)
            Console.WriteLine("place: " + global.FinishedPos.GetComponent<Text>().text);
        if (global.mam.activeSelf)
            Console.WriteLine("mam shown");
        Console.WriteLine("sound: " + Object.FindObjectOfType<AudioManager>().soundImg.sprite.name + ", music " + (AudioController.Instance.isPlayBGM ? "playing" : "paused"));
        Console.WriteLine("player: " + GameObject.Find("Player").transform.position);
    }

    static void BuildStart()
    {
        // Start holds only these two objects; AudioController marks itself kept in Awake, so it
        // carries over into SampleScene.
        SDKManager sdk = new GameObject("SDKManager").AddComponent<SDKManager>();
        sdk.m_SDKType = SDKType.AD;
        sdk.UpdateToQuit = true;
        GameObject music = new GameObject("AudioController");
        music.AddComponent<AudioSource>();
        music.AddComponent<AudioController>();
    }

    static void BuildSampleScene()
    {
        GameObject mam = new GameObject("mam");
        mam.SetActive(false);
        GameObject finishedPos = new GameObject("FinishedPos");
        finishedPos.AddComponent<Text>();
        finishedPos.AddComponent<YouAre>();
        finishedPos.SetActive(false);

        // Camera.main looks for the MainCamera tag; this position equals the anchor's offset from
        // a player standing at the origin.
        GameObject camera = new GameObject("Main Camera") { tag = "MainCamera" };
        camera.transform.position = new Vector3(0, 4, -8);
        camera.AddComponent<Camera>();
        Global global = camera.AddComponent<Global>();
        global.SlidingSpeed = 12;
        global.mam = mam;
        global.FinishedPos = finishedPos;

        AudioManager sound = new GameObject("SoundButton").AddComponent<AudioManager>();
        sound.soundImg = sound.gameObject.AddComponent<Image>();
        // The sprites carry names only, so that Show can print which one is set.
        sound.soundOn = new Sprite { name = "soundOn" };
        sound.soundOff = new Sprite { name = "soundOff" };

        GameObject nameField = new GameObject("NameField");
        nameField.AddComponent<Text>();
        nameField.AddComponent<SetNameAsText>();

        // The slide starts at its mouth, straight ahead of the player; off to either side is the ground.
        SplineComputer slide = new GameObject("WaterSlide").AddComponent<SplineComputer>();
        // The segments measure about 31.6, 33.2 and 20.6, so the slide is about 85.4 long; at
        // followSpeed 14 a rider needs about 6.1 s, and at 12 about 7.1 s.
        slide.points = new[] { new Vector3(0, 0, 20), new Vector3(0, -10, 50), new Vector3(10, -20, 80), new Vector3(10, -25, 100) };
        // A body counts as inside when it is within 2 of the mouth in x and y and within 1 in z,
        // half of each size.
        Trigger("Slide", new Vector3(0, 0, 20), new Vector3(4, 4, 2));
        // Each box spans 10 to 20 sideways from the centre line and 200 either way along z.
        Trigger("GameOver", new Vector3(15, 0, 0), new Vector3(10, 10, 400));
        Trigger("GameOver", new Vector3(-15, 0, 0), new Vector3(10, 10, 400));

        GameObject player = new GameObject("Player") { tag = "Player" };
        // The trigger pass checks only objects that have a Rigidbody and an enabled Collider, so
        // the player needs both.
        player.AddComponent<Rigidbody>();
        player.AddComponent<BoxCollider>();
        GameObject pivot = Child("PivotPoint", player);
        pivot.AddComponent<PlayerController>();
        GameObject anchor = Child("CameraAnchor", player);
        anchor.transform.localPosition = new Vector3(0, 4, -8);
        anchor.transform.localRotation = Quaternion.Euler(20, 0, 0);
        GameObject character = Child("Character", pivot);
        Model("Man", character);
        Label("Name", character);
        CharacterBehaviour behaviour = player.AddComponent<CharacterBehaviour>();
        behaviour.PivotPoint = pivot;
        behaviour.OurSpline = slide.gameObject;
        player.AddComponent<FinishPointTrigger>().pivotPoint = pivot;
        // With no computer set, this follower stays where it is until one is assigned.
        player.AddComponent<SplineFollower>();

        for (int i = 0; i < 2; i++)
        {
            // Ai0 follows at 14 and Ai1 at 12, and both start at the slide's first point.
            GameObject ai = new GameObject("Ai" + i) { tag = "Ai" };
            ai.transform.position = slide.points[0];
            ai.AddComponent<AiBehaviour>();
            ai.AddComponent<FinishPointTrigger>();
            SplineFollower follower = ai.AddComponent<SplineFollower>();
            follower.computer = slide;
            follower.followSpeed = 14 - 2 * i;
            // Being kinematic, the body is left alone by the frame's velocity step and by
            // AddForce, so the follower alone sets its position.
            ai.AddComponent<Rigidbody>().isKinematic = true;
            Label("PlayerAi", ai);
            Model(i == 0 ? "Women" : "Man", ai);
        }
    }

    static GameObject Child(string name, GameObject parent)
    {
        GameObject child = new GameObject(name);
        // Parenting keeps the world position, which is the origin for a new object, so any local
        // offset must be set afterwards.
        child.transform.parent = parent.transform;
        return child;
    }

    static void Trigger(string tag, Vector3 position, Vector3 size)
    {
        GameObject trigger = new GameObject(tag) { tag = tag };
        trigger.transform.position = position;
        BoxCollider box = trigger.AddComponent<BoxCollider>();
        box.isTrigger = true;
        // The size is the full extent; the trigger pass compares against half of it.
        box.size = size;
    }

    static void Label(string name, GameObject parent)
    {
        GameObject label = Child(name, parent);
        label.AddComponent<Text>();
        label.AddComponent<GetNameOnCreated>();
    }

    // Child 0 is the rig; then a "Man" has body, clothes and hair, a "Women" clothes, hair, body and
    // a second clothes part.
    static void Model(string tag, GameObject parent)
    {
        GameObject model = Child(tag, parent);
        model.tag = tag;
        for (int i = 0; i < (tag == "Man" ? 4 : 5); i++)
            Child("Part" + i, model).AddComponent<Renderer>().material = new Material();
        ColorChangerChar colours = model.AddComponent<ColorChangerChar>();
        colours.HairColor = new List<Color> { new Color(0.1f, 0.1f, 0.1f), new Color(0.5f, 0.3f, 0.1f), new Color(0.9f, 0.8f, 0.3f) };
        colours.ClothesColor = new List<Color> { new Color(1, 0, 0), new Color(0, 0, 1), new Color(0, 0.8f, 0) };
        colours.BodyColor = new List<Color> { new Color(1, 0.85f, 0.7f), new Color(0.8f, 0.6f, 0.45f) };
    }
}
