// The engine's part, in one short run: on each scene load it builds what that scene would hold,
// wires src/'s scripts as the scene would, then steps the stand-in engine, clicks, touches and
// prints what a player would see. The save folder is the argument, else a fresh one.
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// The static fields hold the objects of the scene built last. Each scene load runs Build, which
/// overwrites them, so after a scene change they point at the new scene's objects and the old ones
/// are already destroyed.
/// </summary>
public static class Program
{
    static Player player;
    static AudioManager audio;
    static ProxFase proxFase;
    static Text coinCounter;
    static Button play;
    static Button right;
    static TutorialButtons tutorial;
    static Ball ball;
    static Coin[] coins;
    static Special special;
    static TimeCountingSystem timers;

    public static void Main(string[] args)
    {
        // The folder is the first argument, else a new random folder under the temp path. Through
        // PERSISTENT_DATA_PATH it becomes Application.persistentDataPath, so the save file read at
        // the end lives there.
        string folder = args.Length > 0 ? args[0] : Path.Combine(Path.GetTempPath(), "slingshot-" + Path.GetRandomFileName());
        Environment.SetEnvironmentVariable("PERSISTENT_DATA_PATH", folder);
        // Subscribing before the first LoadScene matters: LoadScene raises sceneLoaded at once,
        // and Build is what fills the static fields read right after.
        SceneManager.sceneLoaded += (scene, mode) => Build(scene.buildIndex);

        SceneManager.LoadScene(0);
        // One frame runs Awake and Start of the new objects before anything is printed or clicked.
        Engine.Step(0.1f);
        Console.WriteLine($"Main menu: {coinCounter.text} coins, music {Music()}");
        play.onClick.Invoke();
        // Eleven frames of a tenth of a second give the scene change time to happen. Afterwards
        // the active scene is either the tutorial or a level.
        Run(1.1f);

        // Build index 19 is built as the tutorial, and any other index past 0 is built as a level.
        if (SceneManager.GetActiveScene().buildIndex == 19)
        {
            Engine.Step(0.1f);
            // Nine clicks on the right arrow move from page 1 to page 10, the last of the ten
            // sprites that Tutorial gives.
            for (int page = 2; page <= 10; page++)
                right.onClick.Invoke();
            Console.WriteLine($"Tutorial: paged to the last of ten, its play panel shown: {tutorial.next.GetComponent<Animator>().GetBool("isActive")}");
            // Here play is the tutorial's button, rebound by Build. Its listeners run in the order
            // they were added: OnTutorialToPlayClick, then proxFase.onAsk(3).
            play.onClick.Invoke();
            Console.WriteLine($"Tutorial on: {player.tutorial}");
            Run(1.1f);
        }

        Engine.Step(0.1f);
        Console.WriteLine($"Level 1 (scene {SceneManager.GetActiveScene().buildIndex}): music {Music()}");
        // SendMessage stands in for a touch: every script on the character's object that has
        // OnMouseDown gets the call.
        ball.gameObject.SendMessage("OnMouseDown");
        // The pointer goes 3 units left of the hook and 4 below it, a pull of 5 units by the 3-4-5
        // triangle.
        Input.mousePosition = ball.hookPos.position + new Vector2(-3f, -4f);
        Engine.Step(0.1f);
        Console.WriteLine($"Pulled 5 units: the character sits {Vector3.Distance(ball.transform.position, ball.hookPos.position):0.0} units from the hook");
        ball.gameObject.SendMessage("OnMouseUp");
        Run(0.2f);
        Console.WriteLine($"Released: joint on {ball.GetComponent<SpringJoint2D>().enabled}, rope on {ball.GetComponent<LineRenderer>().enabled}");
        // Each of the three coins gets a trigger with the character's collider, and the counter is
        // printed after each pickup.
        foreach (var coin in coins)
        {
            coin.gameObject.SendMessage("OnTriggerEnter2D", ball.GetComponent<Collider2D>());
            Console.WriteLine($"Coin taken: the counter reads {coinCounter.text}");
        }
        special.gameObject.SendMessage("OnTriggerEnter2D", ball.GetComponent<Collider2D>());
        Run(0.2f);
        var reward = special.item;
        // The line depends on which panel the reward shows: coins when coinPanel is active,
        // otherwise a gallery item.
        Console.WriteLine(reward.coinPanel.activeSelf ? $"Reward: {reward.coinText.text} coins" : "Reward: a gallery item");
        // The level is read back from disk through SaveSystem, not from the in-memory player.
        Console.WriteLine($"Level saved: {SaveSystem.LoadPlayer().level}; incubator slot 1: {timers.incubatorTimer01.text}");
        // Thirty frames, then one more frame to run Awake and Start of the next scene's objects.
        Run(3f);
        Engine.Step(0.1f);
        Console.WriteLine($"Level 2 (scene {SceneManager.GetActiveScene().buildIndex}): music {Music()}");
        Console.WriteLine("Save file: " + File.ReadAllText(Path.Combine(folder, "player.piu")));
    }

    /// <summary>
    /// The 0.01 margin makes the frame count the seconds divided by a tenth: Run(1.1f) gives 11
    /// frames, Run(0.2f) gives 2 and Run(3f) gives 30.
    /// </summary>
    static void Run(float seconds)
    {
        for (float time = 0f; time < seconds - 0.01f; time += 0.1f)
            Engine.Step(0.1f);
    }

    /// <summary>
    /// Joins with commas the names of the sounds whose source is playing, and gives an empty string
    /// when none plays.
    /// </summary>
    static string Music() => string.Join(", ", audio.sounds.Where(s => s.source.isPlaying).Select(s => s.name));

    /// <summary>
    /// Each component gets its own new GameObject, named after the type and carrying the tag. Level
    /// uses the tags MainCamera and Player.
    /// </summary>
    static T Add<T>(string tag = "Untagged") where T : Component, new() =>
        new GameObject(typeof(T).Name) { tag = tag }.AddComponent<T>();

    static Button Button(UnityEngine.Events.UnityAction listener)
    {
        var button = Add<Button>();
        button.onClick.AddListener(listener);
        return button;
    }

    // What every scene holds, then the scene's own objects.
    static void Build(int buildIndex)
    {
        // Every scene gets a new Player, AudioManager, ProxFase and coin Text, since LoadScene
        // destroyed the previous ones. The tutorial flag is set before Awake and Start, which run
        // only at the next frame.
        player = Add<Player>();
        player.tutorial = true;
        audio = Add<AudioManager>();
        // A sound loops when its name ends in Music or Menu: MainMenu and PacmanMusic loop, while
        // Coin and Clap do not. Every sound gets volume and pitch 1.
        audio.sounds = new[] { "MainMenu", "OtherMenu", "StandUpMusic", "PacmanMusic", "TetrisMusic", "Coin", "Clap", "Piu", "Spring" }
            .Select(name => new Sound { name = name, clip = new AudioClip(), volume = 1f, pitch = 1f, loop = name.EndsWith("Music") || name.EndsWith("Menu") })
            .ToArray();
        proxFase = Add<ProxFase>();
        proxFase.transitionAnim = proxFase.gameObject.AddComponent<Animator>();
        coinCounter = Add<Text>();
        if (buildIndex == 0)
            MainMenu();
        else if (buildIndex == 19)
            Tutorial();
        else
            Level(buildIndex);
    }

    static void MainMenu()
    {
        var info = Add<LoadInfo>();
        info.player = player;
        info.coinCounter = coinCounter;
        var playButton = Add<MainMenuPlayButton>();
        playButton.player = player;
        playButton.scene = proxFase;
        play = Button(playButton.OnPlayCLick);
    }

    static void Tutorial()
    {
        tutorial = Add<TutorialButtons>();
        tutorial.player = player;
        // next is an object holding just an Animator. Main reads its isActive bool to tell whether
        // the play panel is shown.
        tutorial.next = Add<Animator>().gameObject;
        tutorial.tutorial = Enumerable.Range(0, 10).Select(page => new Sprite()).ToArray();
        tutorial.leftButton = Button(tutorial.OnLeftCkick).gameObject;
        right = Button(tutorial.OnRightCkick);
        tutorial.rightButton = right.gameObject;
        tutorial.painel = Add<Image>();
        play = Button(tutorial.OnTutorialToPlayClick);
        play.onClick.AddListener(() => proxFase.onAsk(3));
    }

    static void Level(int buildIndex)
    {
        // Points to the scene after this one: level scene 1 gets 2.
        proxFase.sceneNumber = buildIndex + 1;
        Add<Camera>("MainCamera").gameObject.AddComponent<Collider2D>();
        var hook = Add<Rigidbody2D>();
        hook.position = new Vector2(-6f, -2f);
        // The character is tagged Player. The components added below are the ones Main later reads
        // through GetComponent, such as the spring joint and the rope.
        ball = Add<Ball>("Player");
        ball.transform.position = hook.transform.position;
        ball.gameObject.AddComponent<Animator>();
        ball.gameObject.AddComponent<SpringJoint2D>();
        ball.gameObject.AddComponent<LineRenderer>();
        ball.gameObject.AddComponent<BoxCollider2D>();
        ball.rb = ball.gameObject.AddComponent<Rigidbody2D>();
        ball.hook = hook;
        ball.hookPos = hook.transform;
        ball.slingBed = new GameObject("sling bed").transform;
        // One collect-effect object is shared by the special and all three coins.
        var effect = new GameObject("collect effect");

        special = Add<Special>();
        special.gameObject.AddComponent<BoxCollider2D>();
        special.render = special.gameObject.AddComponent<SpriteRenderer>();
        special.player = ball.gameObject;
        special.next = Add<Animator>().gameObject;
        special.collectEffect = effect;
        special.proxFase = proxFase;
        special.save = player;
        special.item = Add<takeSpecialItem>();
        special.item.player = player;
        special.item.coinPanel = new GameObject("coin panel");
        special.item.itemPanel = new GameObject("item panel");
        special.item.coinText = Add<Text>();
        // Three coins, all wired to the same effect, special, Player and counter.
        coins = Enumerable.Range(0, 3).Select(i => Add<Coin>()).ToArray();
        foreach (var coin in coins)
        {
            coin.collectEffect = effect;
            coin.item = special;
            coin.player = player;
            coin.coinCounter = coinCounter;
        }

        timers = Add<TimeCountingSystem>();
        timers.player = player;
        timers.incubatorTimer01 = Add<Text>();
        timers.incubatorTimer02 = Add<Text>();
        timers.incubatorButton01 = Add<Button>();
        timers.incubatorButton02 = Add<Button>();
        // The incubator handler shares Buttons with the timers: its special slots are the timers'
        // incubator buttons, each given an Image to show a sprite.
        var incubator = special.incubator = Add<IncubatorHandler>();
        incubator.special = special;
        incubator.player = player;
        incubator.timeCounting = timers;
        incubator.incubatorCoinButton01 = Add<Button>();
        incubator.incubatorCoinButton02 = Add<Button>();
        incubator.incubatorSpecial01 = timers.incubatorButton01;
        incubator.incubatorSpecial02 = timers.incubatorButton02;
        incubator.incubatorSpecial01.gameObject.AddComponent<Image>();
        incubator.incubatorSpecial02.gameObject.AddComponent<Image>();
        incubator.itemStandUp = new Sprite();
        incubator.itemPacMan = new Sprite();
        incubator.itemTetris = new Sprite();
    }
}
