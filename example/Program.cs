// The start: builds the objects that the game's scene would hold, with their inspector values, runs a
// few seconds of frames on the engine stand-in, and does once on the way what a player and the physics
// would, printing the state that came of each step.
using System;
using System.Linq;
using System.Reflection;
using Dreamteck.Splines;
using GoogleMobileAds.Api;
using UnityEngine;

GameScene game = new GameScene();
// Run(1f) runs one frame and then more while the total stays under a second, so about sixty. Its
// first frame calls Awake and then Start on every behaviour of every active object.
game.Run(1f);
// BannerView.Shown holds each banner whose LoadAd ran and that was not destroyed. The tests expect
// one here, because GameScene turns Ads_Enabled on.
Console.WriteLine($"Start: Theme playing {game.Source("Theme").isPlaying}, banners shown {BannerView.Shown.Count}");

game.tutorial.PlayTutorial(1, 0);
game.Run(0.5f);
Console.WriteLine($"Tutorial 0 shown: {game.tutorial.tutorials[0].activeSelf}, obstacles following {game.obstacle.GetComponent<SplineFollower>().autoFollow}");
game.tutorial.PlayTutorial(2, 0);
game.Run(0.5f);
Console.WriteLine($"Tutorial 0 hidden: {!game.tutorial.tutorials[0].activeSelf}, obstacles following {game.obstacle.GetComponent<SplineFollower>().autoFollow}");

// SendMessage calls OnTriggerEnter on each component of the trigger's object, with the mainframe's
// Collider as the argument, as a physics contact would.
game.bonusTrigger.gameObject.SendMessage("OnTriggerEnter", game.mainframe.GetComponent<Collider>());
game.Run(0.5f);
Console.WriteLine($"Bonus trigger passed: loops {BonusGenerator.numberOfLoops}, bonus following {game.bonus.splineFollower.autoFollow}");

// With no value, SendMessage calls PauseMovement with no arguments. The tests expect a first press
// to stop the mainframe's follower and a second to restart it.
game.pauseButton.gameObject.SendMessage("PauseMovement");
game.Run(0.5f);
Console.WriteLine($"Pause pressed: mainframe following {game.mainframe.GetComponent<SplineFollower>().autoFollow}");

game.laser.PlayLaserParticle();
Console.WriteLine($"Laser fired: particles playing {game.laser.GetComponent<ParticleSystem>().isPlaying}");

// B counts only in the first of these frames, since Engine clears the keys after each frame. The
// tests expect the cube near -10 at 4.9 s and back at 0 by 5.1 s, so at 2 s it is partway down.
game.Run(2f, KeyCode.B);
Console.WriteLine($"B pressed: falling cube at {game.coroutineCube.position} after 2 s");
game.Run(4f);
Console.WriteLine($"Falling cube back at {game.coroutineCube.position}");
// Each key is pressed in one frame, followed by a second of frames. The tests expect Q to move the
// cube down about one unit a second and show the orb, W to bring it back up and hide the orb, and
// E to hold it.
foreach (KeyCode key in new[] { KeyCode.Q, KeyCode.W, KeyCode.E })
{
    game.Run(1f, key);
    Console.WriteLine($"{key} pressed: cube at {game.cube.position}, orb shown {game.orbDemo.orb.activeSelf}");
}

/// <summary>
/// The objects of the game's scene with their components and inspector values.
/// </summary>
public class GameScene
{
    /// <summary>
    /// Each frame advances game time by this much. With Engine's 0.02 s fixed step, some frames get
    /// no FixedUpdate.
    /// </summary>
    public const float Step = 1f / 60;
    /// <summary>
    /// Field initializers run before the constructor body, so these objects enter the scene first
    /// and in this order. Each frame visits their behaviours in that order, starting with
    /// GameManager.
    /// </summary>
    public readonly ArrayTest arrayTest = Make<ArrayTest>("GameManager");
    public readonly BackgroundManager background;
    public readonly AudioManager audio;
    public readonly MainframeActionSelection mainframe = Make<MainframeActionSelection>("Mainframe");
    public readonly ObjectMovementSpeed mainframeMovement, obstacle, pillar;
    public readonly PlayerController player = Make<PlayerController>("Player");
    public readonly AnimationManager tutorial = Make<AnimationManager>("Tutorial");
    public readonly SplineTextureMove texture = Make<SplineTextureMove>("Texture");
    public readonly BonusGenerator bonus = Make<BonusGenerator>("BonusGenerator");
    public readonly BonusGeneratorTrigger bonusTrigger = Make<BonusGeneratorTrigger>("BonusTrigger");
    public readonly PauseButton pauseButton = Make<PauseButton>("PauseButton");
    public readonly FloorSpriteSwap floor = Make<FloorSpriteSwap>("Floor");
    public readonly LaserScript laser = Make<LaserScript>("Laser");
    public readonly ParticleTestScriptDemo orbDemo = Make<ParticleTestScriptDemo>("OrbDemo");
    public readonly Transform coroutineCube = Make<CoroutineCubeMovement>("CoroutineCube").transform;
    public readonly Transform cube = Make<CubeMovementScript>("Cube").transform;

    public GameScene()
    {
        GameObject manager = arrayTest.gameObject;
        arrayTest.Ads_Enabled = true;
        background = manager.AddComponent<BackgroundManager>();
        audio = manager.AddComponent<AudioManager>();
        string[] names = { "Theme", "PlayerStopped", "PlayerRunning", "Beep", "BlueBlast", "RedBlast", "OrbLive", "OrbPicked", "SlowDown" };
        // Volumes rise by 0.05 from 0.3 for Theme to 0.7 for SlowDown, so each sound has a volume
        // of its own to restore. Only Theme, PlayerStopped and PlayerRunning loop.
        audio.sounds = names.Select((name, i) => new Sound
        {
            name = name, clip = new AudioClip(), volume = 0.3f + 0.05f * i, pitch = 1, loop = i < 3
        }).ToArray();
        AdManager ads = manager.AddComponent<AdManager>();
        ads.arrayTest = arrayTest;
        // AdID is private, so it is set by reflection. Without such an instance field, GetField
        // returns null and SetValue throws.
        typeof(AdManager).GetField("AdID", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(ads, "test-banner-unit");

        mainframe.gameObject.tag = "Active";
        mainframe.gameObject.AddComponent<Collider>();
        // The mainframe moves at 5 with a difficulty step of 1; the obstacle and pillar move at 4
        // with a step of 2. The tests therefore expect the obstacle to ease toward 6.
        mainframeMovement = Mover(mainframe.gameObject, 5f, 1f);
        mainframeMovement.mainframe = true;
        obstacle = Mover(new GameObject("Obstacle"), 4f, 2f);
        // Only these flags set the obstacle apart from the pillar. The tests expect only the
        // obstacle to reverse on background event 2 and to jump to distance 1 on event 4.
        obstacle.returns = obstacle.resets = true;
        pillar = Mover(new GameObject("Pillar"), 4f, 2f);

        // SplineTextureMove takes this renderer in Awake and reads its material in every Update;
        // without it, every frame would throw.
        texture.gameObject.AddComponent<MeshRenderer>();
        texture.valueStart = 0.5f;
        texture.additionValue = 0.25f;
        background.TexturesGroup = new[] { texture };
        background.ObjectsGroup = new[] { obstacle, pillar };
        background.MainframeGroup = new[] { mainframeMovement };

        tutorial.gameObject.AddComponent<Animator>();
        tutorial.backgroundManagerObj = manager;
        tutorial.PlayerObj = player.gameObject;
        tutorial.TutorialColliderStop = new GameObject("TutorialStop");
        tutorial.TutorialColliderStop.AddComponent<Collider>();
        tutorial.mainframe = mainframe.gameObject;
        for (int i = 0; i < 5; i++)
            tutorial.tutorials.Add(Hidden("Tutorial" + i));

        bonus.bgTrigger = bonusTrigger;
        bonusTrigger.bonusGenerator = bonus;
        // A SplineFollower starts with autoFollow on, so it is switched off here; the tests expect
        // it to move only once a pickup spawns.
        bonus.splineFollower = new GameObject("BonusFollower").AddComponent<SplineFollower>();
        bonus.splineFollower.autoFollow = false;
        bonus.mfActionSelection = mainframe;
        bonus.bgOrb = Hidden("BonusOrb");
        bonus.bgSlowdown = Hidden("BonusSlowdown");

        pauseButton.Mainframe = mainframe.gameObject;
        floor.platformOne = new GameObject("Platform");
        floor.platformOne.AddComponent<MeshRenderer>().enabled = false;
        floor.floorSprite = new GameObject("FloorSprite");
        floor.floorSprite.AddComponent<MeshRenderer>();
        floor.floorLight = new GameObject("FloorLight");
        floor.floorLight.AddComponent<Light>();
        laser.gameObject.AddComponent<ParticleSystem>();

        orbDemo.orb = new GameObject("Orb");
        Make<ModuloTest>("ModuloTest");
        Make<DebugInput>("DebugInput").mainframe = mainframe.gameObject;
        Make<BlankUser>("BlankUser");
    }

    /// <summary>Runs frames at the fixed step for that long; the keys are pressed in the first.</summary>
    public void Run(float seconds, params KeyCode[] keys)
    {
        // The first frame takes the keys and one step, so the loop starts at Step. Run(0f) runs
        // exactly one frame and Run(0.5f) about thirty.
        Engine.RunFrame(Step, keys);
        for (float t = Step; t < seconds; t += Step)
            Engine.RunFrame(Step);
    }

    /// <summary>
    /// Array.Find gives null for an unknown name, and reading source from that null throws. Before
    /// the first frame, source is null, because the constructor leaves it unset.
    /// </summary>
    public AudioSource Source(string name) => Array.Find(audio.sounds, s => s.name == name).source;

    static T Make<T>(string name) where T : Component, new() => new GameObject(name).AddComponent<T>();

    static GameObject Hidden(string name)
    {
        GameObject hidden = new GameObject(name);
        hidden.SetActive(false);
        return hidden;
    }

    ObjectMovementSpeed Mover(GameObject obj, float speed, float addition)
    {
        obj.AddComponent<SplineFollower>().followSpeed = speed;
        ObjectMovementSpeed movement = obj.AddComponent<ObjectMovementSpeed>();
        movement.GameManager = arrayTest.gameObject;
        movement.valueStart = speed;
        movement.additionValue = addition;
        return movement;
    }
}
