/*
 * Checks the game's behaviours through the example's GameScene. Each test empties the scene,
 * clears the static state that outlives it (saved tutorial progress, the bonus loop count, shown
 * banners) and builds the scene anew. It then runs frames with Run and sends messages as physics
 * or buttons would, asserting on followers, sounds, renderers and saved values. Most tests begin
 * with Run(0f), exactly one frame, so Awake and Start have run before the test calls in.
 */
using System.Linq;
using Dreamteck.Splines;
using GoogleMobileAds.Api;
using UnityEngine;
using Xunit;

// The scene, Input, Time and PlayerPrefs are static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test builds the example's scene afresh and runs its frames on the engine stand-in.
/// </summary>
public class GameTests
{
    readonly GameScene game;

    public GameTests()
    {
        // Without this, the earlier test's objects would stay in Engine's list and keep running
        // each frame beside the new scene.
        Engine.LoadEmptyScene();
        PlayerPrefs.DeleteKey("PlayTutorial");
        // numberOfLoops is static, so it keeps its count across scenes unless it is reset here.
        BonusGenerator.numberOfLoops = 0;
        BannerView.Shown.Clear();
        game = new GameScene();
    }

    static SplineFollower Follower(Component component) => component.GetComponent<SplineFollower>();

    [Theory]
    [InlineData(true, 1)]
    [InlineData(false, 0)]
    public void BannerIsRequestedOnceAtStartOnlyWhenAdsAreEnabled(bool adsEnabled, int banners)
    {
        // Set before the first frame, so the start-up code reads it.
        game.arrayTest.Ads_Enabled = adsEnabled;
        game.Run(1f);
        Assert.Equal(banners, BannerView.Shown.Count);
    }

    [Theory]
    [InlineData(1)]
    [InlineData(2)]
    [InlineData(3)]
    public void StartTurnsOffTheTutorialPartsThatAreDone(int progress)
    {
        PlayerPrefs.SetInt("PlayTutorial", progress);
        // With progress 2, parts one and two are off and part three is still on. tutPauseCheck is
        // cleared, the add, remove and player flags stay set, and the tutorial is not finished.
        game.Run(0f);
        AnimationManager tutorial = game.tutorial;
        Assert.Equal(new[] { progress < 1, progress < 2, progress < 3 }, new[] { tutorial.tut1enabled, tutorial.tut2enabled, tutorial.tut3enabled });
        Assert.Equal(progress < 2, game.mainframe.tutPauseCheck);
        Assert.Equal(progress < 3, game.mainframe.tutAddState && game.mainframe.tutRemoveState && game.player.tutorialEnabled);
        Assert.Equal(progress == 3, tutorial.tutorialFinished);
    }

    [Fact]
    public void ShowingATutorialPausesTheBackgroundAndHidingItResumes()
    {
        game.Run(0f);
        Animator animator = game.tutorial.GetComponent<Animator>();
        game.tutorial.PlayTutorial(1, 3);
        game.Run(0.5f);
        Assert.True(game.Source("Beep").isPlaying);
        Assert.False(Follower(game.obstacle).autoFollow);
        Assert.True(game.tutorial.tutorials[3].activeSelf);
        Assert.True(animator.enabled);
        Assert.Equal(3, animator.GetInteger("TutToPlay"));

        // No frame runs between these calls, so hiding takes effect within the call itself.
        game.tutorial.PlayTutorial(2, 3);
        Assert.True(Follower(game.obstacle).autoFollow);
        Assert.False(game.tutorial.tutorials[3].activeSelf);
        Assert.False(animator.enabled);
        Assert.False(game.tutorial.TutorialColliderStop.GetComponent<Collider>().enabled);
        // Index 3 ends no part, so hiding it leaves the saved progress at 0.
        Assert.Equal(0, PlayerPrefs.GetInt("PlayTutorial"));
    }

    [Theory]
    [InlineData(1, 1)]
    [InlineData(2, 2)]
    [InlineData(4, 3)]
    public void HidingAPartsEndIndexSavesThePartAsDone(int tutorial, int progress)
    {
        game.Run(0f);
        // End indices map to progress: hiding 1 saves 1, hiding 2 saves 2 and hiding 4 saves 3.
        game.tutorial.PlayTutorial(2, tutorial);
        Assert.Equal(progress, PlayerPrefs.GetInt("PlayTutorial"));
    }

    [Theory]
    [InlineData(1, 1, 2)]
    [InlineData(2, 2, 3)]
    public void TheIndicesOfFinishedPartsAreSkipped(int progress, int skipped, int played)
    {
        PlayerPrefs.SetInt("PlayTutorial", progress);
        game.Run(0f);
        // With progress 1, index 1 belongs to a finished part and stays hidden, while index 2
        // still shows.
        game.tutorial.PlayTutorial(1, skipped);
        game.tutorial.PlayTutorial(1, played);
        Assert.False(game.tutorial.tutorials[skipped].activeSelf);
        Assert.True(game.tutorial.tutorials[played].activeSelf);
    }

    [Fact]
    public void RestartTutorialClearsTheSavedProgress()
    {
        PlayerPrefs.SetInt("PlayTutorial", 3);
        // Called before any frame, so it relies on nothing that Awake or Start set up.
        game.tutorial.RestartTutorial();
        Assert.Equal(0, PlayerPrefs.GetInt("PlayTutorial"));
    }

    [Fact]
    public void StartPlaysTheThemeAndThePlayerStoppedSound()
    {
        game.Run(0f);
        Assert.Equal(new[] { "Theme", "PlayerStopped" }, game.audio.sounds.Where(s => s.source.isPlaying).Select(s => s.name));
    }

    [Fact]
    public void SoundsArePlayedStoppedAndMutedByNameAndUnknownNamesIgnored()
    {
        game.Run(0f);
        AudioManager audio = AudioManager.instance;
        audio.Play("Beep");
        Assert.True(game.Source("Beep").isPlaying);
        audio.Stop("Beep");
        Assert.False(game.Source("Beep").isPlaying);
        audio.Mute("Theme");
        Assert.True(game.Source("Theme").mute);
        audio.UnMute("Theme");
        Assert.False(game.Source("Theme").mute);
        audio.Play("Unknown");
        audio.Mute("Unknown");
        // Beep was stopped and Theme unmuted, so the two left are Theme and PlayerStopped, still
        // playing from the start. The unknown names changed nothing.
        Assert.Equal(2, audio.sounds.Count(s => s.source.isPlaying || s.source.mute));
    }

    [Fact]
    public void VolumeUpAllBringsBackEachSoundsOwnVolume()
    {
        game.Run(0f);
        game.audio.VolumeDownAll();
        Assert.All(game.audio.sounds, s => Assert.Equal(0f, s.source.volume));
        game.audio.VolumeUpAll();
        // GameScene gives each sound its own volume, from 0.3 to 0.7, so this shows each sound
        // gets its own volume back rather than one shared value.
        Assert.All(game.audio.sounds, s => Assert.Equal(s.volume, s.source.volume));
    }

    [Fact]
    public void SetObjectVolumeSetsTheNamedSoundsVolume()
    {
        game.Run(0f);
        game.audio.SetObjectVolume("OrbLive", 0.1f);
        game.audio.SetObjectVolume("Unknown", 0.9f);
        // Only OrbLive differs from its own volume; the unknown name is ignored.
        Assert.Equal(new[] { 0.1f }, game.audio.sounds.Where(s => s.source.volume != s.volume).Select(s => s.source.volume));
    }

    [Fact]
    public void DelayedSoundsWaitTheirTime()
    {
        game.Run(0f);
        game.audio.Play("OrbLive");
        game.audio.StartDelayCoroutine(6, 1f);
        game.audio.StartDelayCoroutine(5, 2f);
        // At 0.9 s neither delay has run. By 1.1 s the 1 s delay has stopped OrbLive and played
        // OrbPicked. By 2.1 s the 2 s delay has played SlowDown and muted PlayerRunning.
        game.Run(0.9f);
        Assert.True(game.Source("OrbLive").isPlaying);
        Assert.False(game.Source("OrbPicked").isPlaying);
        game.Run(0.2f);
        Assert.False(game.Source("OrbLive").isPlaying);
        Assert.True(game.Source("OrbPicked").isPlaying);
        Assert.False(game.Source("SlowDown").isPlaying);
        game.Run(1f);
        Assert.True(game.Source("SlowDown").isPlaying);
        Assert.True(game.Source("PlayerRunning").mute);
    }

    [Fact]
    public void ASecondAudioManagerDestroysItself()
    {
        game.Run(0f);
        GameObject second = new GameObject("SecondAudioManager");
        second.AddComponent<AudioManager>().sounds = new Sound[0];
        game.Run(0f);
        Assert.True(second == null);
        Assert.Same(game.audio, AudioManager.instance);
    }

    [Fact]
    public void BackgroundEventsReachTheirGroupsInTheirState()
    {
        game.Run(0f);
        SplineFollower obstacle = Follower(game.obstacle), pillar = Follower(game.pillar), mainframe = Follower(game.mainframe);
        Material texture = game.texture.GetComponent<MeshRenderer>().material;
        // Runs one frame and returns how far the texture offset moved, so the sign shows the
        // scroll direction and zero shows a stop.
        float Scroll()
        {
            float before = texture.mainTextureOffset.y;
            game.Run(0f);
            return texture.mainTextureOffset.y - before;
        }

        // Event 3 stops the scroll, the obstacle and the pillar, but leaves the mainframe moving.
        // Event 2 reverses the scroll and the obstacle only, and event 1 sends everything forward.
        // Event 4 puts the obstacle back to distance 1 while the pillar keeps its place, and event
        // 5 stops only the mainframe.
        game.background.BackgroundGameEvents(3);
        Assert.Equal(0f, Scroll());
        Assert.False(obstacle.autoFollow || pillar.autoFollow);
        Assert.True(mainframe.autoFollow);

        game.background.BackgroundGameEvents(2);
        Assert.True(Scroll() < 0);
        Assert.Equal(Spline.Direction.Backward, obstacle.direction);
        Assert.Equal(Spline.Direction.Forward, pillar.direction);

        game.background.BackgroundGameEvents(1);
        Assert.True(Scroll() > 0);
        Assert.True(obstacle.autoFollow && pillar.autoFollow);
        Assert.Equal(Spline.Direction.Forward, obstacle.direction);

        game.background.BackgroundGameEvents(4);
        Assert.Equal(1f, obstacle.distance);
        Assert.NotEqual(1f, pillar.distance);
        Assert.True(Scroll() > 0);

        game.background.BackgroundGameEvents(5);
        Assert.False(mainframe.autoFollow);
        Assert.True(obstacle.autoFollow && Scroll() > 0);
    }

    [Fact]
    public void DifficultyEventsEaseTheSpeedsUpAndBackAndResetRestoresThemAtOnce()
    {
        game.Run(0f);
        SplineFollower obstacle = Follower(game.obstacle);
        game.background.DifficultyEvents(1);
        game.Run(5f);
        // Over five seconds the obstacle eases from 4 toward 4 + 2 and the texture from 0.5 toward
        // 0.75, getting close without reaching them.
        Assert.InRange(obstacle.followSpeed, 5.9f, 6f);
        Assert.InRange(game.texture.valueStart, 0.74f, 0.75f);

        game.background.DifficultyEvents(2);
        game.Run(5f);
        Assert.InRange(obstacle.followSpeed, 4f, 4.1f);
        Assert.InRange(game.texture.valueStart, 0.5f, 0.51f);

        game.background.DifficultyEvents(1);
        game.Run(1f);
        game.background.DifficultyEvents(3);
        game.Run(1f);
        // Event 3, sent during the easing, restores the exact start values at once.
        Assert.Equal(4f, obstacle.followSpeed);
        Assert.Equal(0.5f, game.texture.valueStart);
    }

    [Fact]
    public void StopMainframeTriggerStopsTheMainframeOnlyAfterGameOver()
    {
        game.Run(0f);
        // The initializer sets the tag. The first contact is ignored while gameOver is false.
        GameObject stop = new GameObject("StopMainframe") { tag = "StopMainframe" };
        Collider trigger = stop.AddComponent<Collider>();
        game.mainframe.gameObject.SendMessage("OnTriggerEnter", trigger);
        Assert.True(Follower(game.mainframe).autoFollow);
        game.arrayTest.gameOver = true;
        game.mainframe.gameObject.SendMessage("OnTriggerEnter", trigger);
        Assert.False(Follower(game.mainframe).autoFollow);
    }

    [Fact]
    public void BonusTriggerCountsOneLoopAPassAndSpawnsAPickupEveryThird()
    {
        // CheckProgressionLoop spawns nothing when ProgressionLoopCount is 0, as the end of this
        // test shows, so the count is raised before the first frame.
        game.mainframe.ProgressionLoopCount = 1;
        game.Run(0f);
        BonusGenerator bonus = game.bonus;
        void Pass()
        {
            game.bonusTrigger.gameObject.SendMessage("OnTriggerEnter", game.mainframe.GetComponent<Collider>());
            // A second of frames after each contact lets its effects settle before the loop count
            // or the follower is read.
            game.Run(1f);
        }

        Pass();
        Pass();
        Assert.Equal(1, BonusGenerator.numberOfLoops);
        Pass();
        Assert.False(bonus.splineFollower.autoFollow);
        game.Run(1f);
        Pass();
        Assert.Equal(3, BonusGenerator.numberOfLoops);
        // A qualifying loop spawns a pickup one time in two, so the check is repeated until one spawns.
        for (int check = 0; check < 64 && !bonus.splineFollower.autoFollow; check++)
            bonus.CheckProgressionLoop();
        Assert.True(bonus.splineFollower.autoFollow);
        // Exclusive or: exactly one of the two pickups is shown.
        Assert.True(bonus.bgOrb.activeSelf ^ bonus.bgSlowdown.activeSelf);

        bonus.ResetToDefault();
        // ResetToDefault hides both pickups and stops the follower. With no progression loops, a
        // later check spawns nothing.
        Assert.False(bonus.bgOrb.activeSelf || bonus.bgSlowdown.activeSelf || bonus.splineFollower.autoFollow);
        game.mainframe.ProgressionLoopCount = 0;
        bonus.CheckProgressionLoop();
        Assert.False(bonus.splineFollower.autoFollow);
    }

    [Fact]
    public void PauseButtonStopsAndRestartsTheMainframe()
    {
        game.Run(0f);
        SplineFollower mainframe = Follower(game.mainframe);
        game.pauseButton.gameObject.SendMessage("PauseMovement");
        // After the first press the distance must hold through a second of frames; after the
        // second press it must grow again.
        float stopped = mainframe.distance;
        game.Run(1f);
        Assert.Equal(stopped, mainframe.distance);
        game.pauseButton.gameObject.SendMessage("PauseMovement");
        game.Run(1f);
        Assert.True(mainframe.distance > stopped);
    }

    [Fact]
    public void FloorSpriteSwapShowsThePlatformAndItsReverseTheFloor()
    {
        game.Run(0f);
        MeshRenderer platform = game.floor.platformOne.GetComponent<MeshRenderer>(), floor = game.floor.floorSprite.GetComponent<MeshRenderer>();
        game.floor.StartFloorSpriteSwap();
        // Start shows the platform and hides the floor sprite; End reverses both.
        Assert.True(platform.enabled && !floor.enabled);
        game.floor.EndFloorSpriteSwap();
        Assert.True(!platform.enabled && floor.enabled);
    }

    [Fact]
    public void LaserPlaysItsParticleSystem()
    {
        game.Run(0f);
        game.laser.PlayLaserParticle();
        Assert.True(game.laser.GetComponent<ParticleSystem>().isPlaying);
    }

    [Fact]
    public void QShowsTheOrbAndWHidesIt()
    {
        game.Run(0f);
        Assert.False(game.orbDemo.orb.activeSelf);
        // Six frames at 60 a second hold five fixed steps, so at least one press falls on a frame with none.
        for (int press = 0; press < 3; press++)
        {
            game.Run(0f, KeyCode.Q);
            Assert.True(game.orbDemo.orb.activeSelf);
            game.Run(0f, KeyCode.W);
            Assert.False(game.orbDemo.orb.activeSelf);
        }
    }

    [Fact]
    public void BDropsTheCubeToMinusTenAndSnapsItBack()
    {
        game.Run(4.9f, KeyCode.B);
        // At 4.9 s the cube lies within 0.3 of -10; 0.2 s later it is back at exactly 0.
        Assert.InRange(game.coroutineCube.position.y, -10f, -9.7f);
        game.Run(0.2f);
        Assert.Equal(0f, game.coroutineCube.position.y);
    }

    [Fact]
    public void QWAndEMoveTheCubeDownUpAndStopIt()
    {
        game.Run(1f, KeyCode.Q);
        // Q moves the cube down about one unit a second, W brings it back up at that rate, and E
        // holds it still.
        Assert.InRange(game.cube.position.y, -1.05f, -0.95f);
        game.Run(1f, KeyCode.W);
        Assert.InRange(game.cube.position.y, -0.05f, 0.05f);
        game.Run(0f, KeyCode.E);
        float stopped = game.cube.position.y;
        game.Run(1f);
        Assert.Equal(stopped, game.cube.position.y);
    }

    [Fact]
    public void DifficultyPercentIsClampedToZeroToOne()
    {
        // Values below 0 become 0, values above 1 become 1, and values in between pass unchanged.
        Assert.Equal(0f, DifficultyScript.GetDifficultyPercent(-1f));
        Assert.Equal(0.4f, DifficultyScript.GetDifficultyPercent(0.4f));
        Assert.Equal(1f, DifficultyScript.GetDifficultyPercent(3f));
    }

    [Fact]
    public void ResetDifficultyLvlResetsTheLevelOnly()
    {
        // DifficultyManager's fields are static and the constructor does not reset them. This
        // checks that the reset changes only the level, leaving 5 and 1 as they were.
        DifficultyManager.difficultyLvl = 4;
        DifficultyManager.ResetDifficultyLvl();
        Assert.Equal(0, DifficultyManager.difficultyLvl);
        Assert.Equal(5, DifficultyManager.increaseDifficulty);
        Assert.Equal(1f, DifficultyManager.additionValue);
    }
}
