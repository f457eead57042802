/*
 * Drives the level scenes frame by frame through the Play helpers and checks what the level's
 * scripts leave behind: panels, saved prefs, the loaded scene, positions and the clip names on
 * AudioSources. Each test calls Start, which saves the given prefs to this test's file and loads a
 * scene, then feeds input lines with Run or Click. Objects are looked up by name, so a reference
 * taken before a reload still points at the old object while a new Find gets the reloaded one.
 */
using System;
using System.IO;
using FalcoEngine;
using Xunit;

public class LevelTests : Play
{
    const string Level = "Scenes/Level.scene";

    /// <summary>
    /// Looks the player up again on each read, so after a reload it reports the new Player's
    /// position.
    /// </summary>
    static Vector3 PlayerAt => Find("Player").transform.position;

    [Fact]
    public void OpensWithPanelsHiddenAndProgressAtLevelOne()
    {
        // Only status_music is saved here, as 1, and the level opens with Music 1 silent.
        Start(Level, ("status_music", 1));
        Run("");
        foreach (string panel in new[] { "Pause panel", "Restart panel", "Exit panel", "Loading screen", "Aim add" })
        {
            Assert.False(Find(panel).enabled);
        }
        Assert.True(Find("Aim").enabled);
        Assert.Equal(1, PlayerPrefs.GetInt("cur_level_contin"));
        Assert.False(Find<AudioSource>("Music 1").isPlaying);
        Assert.True(Find("Music on icon").enabled);
        Assert.True(Cursor.locked);
    }

    [Fact]
    public void LookIsClamped_NarrowerWhilePaused()
    {
        Start(Level);
        Run("look 0 2000");
        // A unit forward vector's y is the sine of the pitch, so sin 80° ≈ 0.985 shows the upward
        // look stops at 80 degrees even after a 2000-unit move.
        Assert.Equal(MathF.Sin(80 * MathF.PI / 180), Find("Player").transform.forward.y, 0.001f);
        Run("look 0 -2000");
        // Looking down stops at 25 degrees, so the two limits differ.
        Assert.Equal(-MathF.Sin(25 * MathF.PI / 180), Find("Player").transform.forward.y, 0.001f);
        Run("ESCAPE");
        Run("look 0 -2000");
        // While paused the downward limit tightens to 10 degrees.
        Assert.Equal(-MathF.Sin(10 * MathF.PI / 180), Find("Player").transform.forward.y, 0.001f);
    }

    [Fact]
    public void WalksJumpsAndFallsOffTheFloorToARestart()
    {
        Start(Level);
        Run("W", 10);
        Assert.Equal(-1f, PlayerAt.z, 0.01f);
        Run("look -900 0");
        Run("W", 10);
        Assert.Equal(-1f, PlayerAt.x, 0.01f);
        // SPACE lifts the player above 1 and sets the jump clip on the player's AudioSource; 60
        // idle frames bring it back to about y = 1.
        Run("SPACE");
        Assert.True(PlayerAt.y > 1);
        Assert.Equal("jump", Find<AudioSource>("Player").audioClip.name);
        Run("", 60);
        Assert.Equal(1f, PlayerAt.y, 0.2f);

        Start(Level);
        GameObject player = Find("Player");
        // Walking backwards for 70 frames leaves the floor; 60 more frames let the fall end in a
        // reload of the same scene, which has a new Player object.
        Run("S", 70);
        Run("", 60);
        Assert.NotSame(player, Find("Player"));
        Assert.Equal(Level, Host.scene);
    }

    [Fact]
    public void EscapePausesAndResumes_PanelMethodsSwitchPanels()
    {
        Start(Level);
        Run("W", 10);
        Run("ESCAPE");
        Assert.True(Find("Pause panel").enabled);
        // W moves the player first, so the matching z shows the panel is placed at the player
        // rather than at a fixed spot.
        Assert.Equal(PlayerAt.z, Find("Pause panel").transform.position.z);
        Run("");
        Run("ESCAPE");
        Assert.False(Find("Pause panel").enabled);

        // The panel methods are called directly, without input; each one shows its panel and hides
        // the one before, and the restart panel also sets the time scale to 0.
        GameController game = Find<GameController>("Player");
        game.f_callRestartPNL();
        Assert.True(Find("Restart panel").enabled);
        Assert.False(Find("Pause panel").enabled);
        Assert.Equal(0, Time.timeScale);
        game.f_callExitPNL();
        Assert.True(Find("Exit panel").enabled);
        Assert.False(Find("Restart panel").enabled);
        game.f_pauseGame_cancelClick();
        Assert.True(Find("Pause panel").enabled);
        Assert.False(Find("Exit panel").enabled);
        Assert.False(Cursor.locked);
    }

    [Fact]
    public void PauseButtonsLightUpAndAct()
    {
        Start(Level);
        Run("ESCAPE");
        // Look amounts add up: from the pause view, -300 puts the aim on Info, 500 more on the
        // effects switch, 100 more on music, and -500 brings it to -200, the button that closes
        // the pause panel.
        Run("look -300 0");
        Assert.True(Find("Info button lit").enabled);
        Click();
        Assert.True(Find("Info panel").enabled);
        Assert.False(Find("Info button").enabled);

        Run("look 500 0");
        Click();
        // Switching a sound off saves 1 under its key: status_sfx for effects, status_music for
        // music, which also stops Music 1.
        Assert.Equal(1, PlayerPrefs.GetInt("status_sfx"));
        Assert.True(Find("Effects off switch").enabled);
        Run("look 100 0");
        Click();
        Assert.Equal(1, PlayerPrefs.GetInt("status_music"));
        Assert.False(Find<AudioSource>("Music 1").isPlaying);
        // At 200 frames a second the music button still acts, a few frames after the click.
        for (int frame = 0; frame < 4; frame++)
        {
            // Mouse button 0 is down only in the first of the four frames; the rest hold nothing.
            Input.SetFrame(new ScanCode[0], frame == 0 ? new[] { 0 } : new int[0], new Vector2(0, 0));
            Engine.Frame(0.005f);
        }
        // The second music click saves status_music back from 1 to 0.
        Assert.Equal(0, PlayerPrefs.GetInt("status_music"));

        Run("look -500 0");
        Click();
        Assert.False(Find("Pause panel").enabled);
    }

    [Fact]
    public void RestartReloadsTheCurrentLevel()
    {
        // Progress 4 is paired with Level_3, as in the menu's Continue test; the restart button
        // sits at -100 on the pause view.
        Start("Scenes/Level_3.scene", ("cur_level_contin", 4));
        Run("ESCAPE");
        Run("look -100 0");
        Run("MOUSE0");
        Assert.True(Find("Loading screen").enabled);
        Run("", 3);
        Assert.Equal("Scenes/Level_3.scene", Host.scene);
    }

    [Fact]
    public void ExitSavesProgressAndLoadsTheMenu()
    {
        // Exit sits at 100 on the pause view; the saved progress of 2 is left as it was.
        Start("Scenes/Level_1.scene", ("new_game", 1), ("cur_level_contin", 2));
        Run("ESCAPE");
        Run("look 100 0");
        Run("MOUSE0");
        Assert.True(Find("Loading screen").enabled);
        Run("", 3);
        Assert.Equal("Scenes/Menu.scene", Host.scene);
        Assert.Equal(2, PlayerPrefs.GetInt("cur_level_contin"));
    }

    [Fact]
    public void FinishMovesProgressOnAndLoadsTheNextLevel()
    {
        Start(Level);
        // Taken before the walk so it still refers to the finished level's player after the next
        // level has loaded.
        AudioSource sound = Find<AudioSource>("Player");
        // 235 frames of W reach the finish; the scene moves on to Level_1 and progress from 1 to
        // 2.
        Run("W", 235);
        Assert.Equal("Scenes/Level_1.scene", Host.scene);
        Assert.Equal(2, PlayerPrefs.GetInt("cur_level_contin"));
        Assert.Equal("win", sound.audioClip.name);
        Assert.True(sound.isPlaying);
    }

    [Fact]
    public void FinishOfTheLastLevelEndsTheGame()
    {
        // Level_9 with progress 10 is the last level: finishing prints win, stays on the scene and
        // sets progress to 0.
        Start("Scenes/Level_9.scene", ("cur_level_contin", 10));
        // Console output is captured for the run and restored before the assertions.
        StringWriter log = new StringWriter();
        TextWriter console = Console.Out;
        Console.SetOut(log);
        Run("W", 235);
        Console.SetOut(console);
        Assert.Contains("win" + Environment.NewLine, log.ToString());
        Assert.Equal("Scenes/Level_9.scene", Host.scene);
        Assert.Equal(0, PlayerPrefs.GetInt("cur_level_contin"));
    }

    [Fact]
    public void ChapterMarkersPassTheFlagOnAndBack()
    {
        Start(Level);
        Run("look -900 0");
        // The left button shows the add aim in the same frame; one frame later the flag has moved
        // from marker 1 to marker 2.
        Run("MOUSE0");
        Assert.True(Find("Aim add").enabled);
        Run("");
        Assert.False(Find("Marker 1 flag").enabled);
        Assert.True(Find("Marker 2 flag").enabled);
        Run("look 200 0");
        // Two more turns and clicks carry the flag on to marker 3, whose cur_stage is then 1.
        Click();
        Run("look 200 0");
        Click();
        Assert.True(Find("Marker 3 flag").enabled);
        Assert.Equal(1, Find<chaps_scr>("Marker 3").cur_stage);

        // The right button runs the other way: the drop aim shows at once, and a frame later
        // marker 3 is hidden and the flag is back on marker 2.
        Run("MOUSE1");
        Assert.True(Find("Aim drop").enabled);
        Run("");
        Assert.False(Find("Marker 3").enabled);
        Assert.True(Find("Marker 2 flag").enabled);
        Run("look -200 0");
        Click("MOUSE1");
        Assert.False(Find("Marker 2").enabled);
        Run("look -200 0");
        Click("MOUSE1");
        // Dropping back to marker 1 leaves cur_stage 1 there.
        Assert.True(Find("Marker 1 flag").enabled);
        Assert.Equal(1, Find<chaps_scr>("Marker 1").cur_stage);

        Run("look 200 0");
        Click();
        // After one more step forward, resetting marker 2 and then marker 1 hides marker 2 and
        // leaves the flag on marker 1.
        Find<chaps_scr>("Marker 2").f_reset_game();
        Find<chaps_scr>("Marker 1").f_reset_game();
        Assert.False(Find("Marker 2").enabled);
        Assert.True(Find("Marker 1 flag").enabled);
    }

    [Fact]
    public void CarriesTheCubeAndPutsItDown()
    {
        Start(Level);
        Run("W", 10);
        // E picks up the cube; while carried, its x follows the Carrier's exactly.
        Run("E");
        Assert.True(Find<CubeMovement>("Cube").CanMove);
        Run("D", 20);
        Assert.Equal(Find("Carrier").transform.position.x, Find("Cube").transform.position.x, 0.001f);
        // A second E puts it down: further D frames leave it near x = 2 with CanMove false.
        Run("E");
        Run("D", 10);
        Assert.False(Find<CubeMovement>("Cube").CanMove);
        Assert.Equal(2f, Find("Cube").transform.position.x, 0.2f);
    }

    /// <summary>
    /// Picks up the cube, carries it forward and strafes for the given frames, then drops it and
    /// runs one idle frame; direction and frame count choose which plate it lands on.
    /// </summary>
    void CarryToPlate(string strafe, int frames)
    {
        Run("W", 10);
        Run("E");
        Run("W", 30);
        Run(strafe, frames);
        Run("E");
        Run("");
    }

    [Fact]
    public void PlateShowsItsObstacle_TakingTheCubeAwayResetsIt()
    {
        Start(Level);
        // 140 frames to the right reach the plate that shows an obstacle.
        CarryToPlate("D", 140);
        Assert.True(Find("Appear obstacle").enabled);
        Assert.True(Find<CylinderController>("Appear plate").IsObstacleOpened);
        Assert.Equal("cube placed", Find<AudioSource>("Player").audioClip.name);
        // Picking the cube up again and moving off hides the obstacle and clears IsObstacleOpened.
        Run("E");
        Run("A", 10);
        Assert.False(Find("Appear obstacle").enabled);
        Assert.False(Find<CylinderController>("Appear plate").IsObstacleOpened);
    }

    [Fact]
    public void PlatesHideTheirObstacleAndTeleport()
    {
        Start(Level);
        // 160 frames to the right reach the plate that hides its obstacle.
        CarryToPlate("D", 160);
        Assert.False(Find("Hide obstacle").enabled);

        Start(Level);
        // 140 frames to the left, after a fresh start, reach the plate that moves the player to x
        // 12, z -12.
        CarryToPlate("A", 140);
        Assert.Equal(12f, PlayerAt.x, 0.01f);
        Assert.Equal(-12f, PlayerAt.z, 0.01f);
    }

    [Fact]
    public void PlatformShuttlesWithASoundAtEachEnd()
    {
        Start(Level);
        Row_scr platform = Find<Row_scr>("Platform");
        // After 185 idle frames the platform is at status_ 2 and the player's AudioSource holds
        // the cube click clip; 180 more bring it back to status_ 1 with local z below -19.5.
        Run("", 185);
        Assert.Equal(2, platform.status_);
        Assert.Equal("cube click", Find<AudioSource>("Player").audioClip.name);
        Run("", 180);
        Assert.Equal(1, platform.status_);
        Assert.True(platform.transform.localPosition.z < -19.5f);
    }

    [Fact]
    public void RisingWaterKillsThePlayerAndRestartsTheLevel()
    {
        Start("Scenes/Level_2.scene", ("cur_level_contin", 3));
        // Within two frames of raising the water, the player dies, its controller is switched off
        // and the loading screen shows.
        Find("Water").transform.position = new Vector3(0, 0.999f, -12);
        Run("", 2);
        Assert.Equal("die", Find<AudioSource>("Player").audioClip.name);
        Assert.True(Find("Loading screen").enabled);
        Assert.False(Find<FirstPersonController>("Player").enabled);
        Run("", 3);
        Assert.Equal("Scenes/Level_2.scene", Host.scene);
        // After the reload the water is back near -5 rather than at the raised height.
        Assert.Equal(-5f, Find("Water").transform.position.y, 0.1f);
    }

    [Fact]
    public void RedSquareKillsNearAndAtItsHeight_LeavingClearsTheZone()
    {
        Start("Scenes/Level_4.scene", ("cur_level_contin", 5));
        // 100 frames forward and 48 left stop just outside the red square's zone; 5 more frames
        // left enter it, setting inDamageZone_ to 1 and killing the player.
        Run("W", 100);
        Run("A", 48);
        FirstPersonController dying = Find<FirstPersonController>("Player");
        AudioSource sound = Find<AudioSource>("Player");
        Assert.Equal(0, dying.inDamageZone_);
        Run("A", 5);
        Assert.Equal(1, dying.inDamageZone_);
        Assert.False(dying.enabled);
        Assert.Equal("die", sound.audioClip.name);
        Run("", 3);
        // The death reloads the same scene, so the new player has a different controller.
        Assert.NotSame(dying, Find<FirstPersonController>("Player"));
        Assert.Equal("Scenes/Level_4.scene", Host.scene);

        // With the new player's controller off, the square is moved around it: 3.5 up leaves the
        // flag at 0, 0.1 at the near spot sets it, and (-8, 0.1, -10) clears it.
        Find<FirstPersonController>("Player").enabled = false;
        Find("Red square").transform.position = new Vector3(0, 3.5f, -1);
        Run("");
        Assert.Equal(0, Find<FirstPersonController>("Player").inDamageZone_);
        Find("Red square").transform.position = new Vector3(0, 0.1f, -1);
        Run("");
        Assert.Equal(1, Find<FirstPersonController>("Player").inDamageZone_);
        Find("Red square").transform.position = new Vector3(-8, 0.1f, -10);
        Run("");
        Assert.Equal(0, Find<FirstPersonController>("Player").inDamageZone_);

        // A second square far away leaves the near one's flag, and rising above the near one clears it.
        Find("Red square").transform.position = new Vector3(0, 0.1f, -1);
        GameObject far = new GameObject("Far square");
        far.transform.position = new Vector3(-8, 0.1f, -10);
        // player_ is set by hand, as this square is built in code rather than loaded with the
        // scene.
        far.AddComponent<redSquad_scr>().player_ = Find("Player");
        Run("");
        Assert.Equal(1, Find<FirstPersonController>("Player").inDamageZone_);
        Find("Red square").transform.position = new Vector3(0, 3.5f, -1);
        Run("");
        Assert.Equal(0, Find<FirstPersonController>("Player").inDamageZone_);
    }

    [Fact]
    public void JumpPadThrowsThePlayerUp()
    {
        Start(Level);
        // 50 frames to the right reach the jump pad, whose clip is win; 30 idle frames later the
        // player is above y 8.
        Run("D", 50);
        Assert.Equal("win", Find<AudioSource>("Player").audioClip.name);
        Run("", 30);
        Assert.True(PlayerAt.y > 8);
    }

    [Fact]
    public void ZoneHidesOneObjectAndShowsAnother()
    {
        Start(Level);
        // 75 frames forward are still short of the zone; 10 more swap the wall for the bridge.
        Run("W", 75);
        Assert.True(Find("Zone wall").enabled);
        Assert.False(Find("Zone bridge").enabled);
        Run("W", 10);
        Assert.False(Find("Zone wall").enabled);
        Assert.True(Find("Zone bridge").enabled);
    }

    [Fact]
    public void DoorSlidesShutNearIt_ResetOpensIt()
    {
        Start(Level);
        // Near the door, 30 idle frames let it slide shut to local z 5 with its collider on;
        // F_door_reset puts it back at 9 with the collider off.
        Run("W", 125);
        Run("", 30);
        Assert.True(Find("Door collider").enabled);
        Assert.Equal(5f, Find("Door").transform.localPosition.z);
        Find<exitCheck_sacr>("Door frame").F_door_reset();
        Assert.Equal(9f, Find("Door").transform.localPosition.z);
        Assert.False(Find("Door collider").enabled);
    }

    [Fact]
    public void ExitBlockSlidesWhileThePlayerIsNearItsMarker()
    {
        Start(Level);
        // At 150 frames forward the block is at y -1; 60 more, near its marker, bring it to 1.
        Run("W", 150);
        Assert.Equal(-1f, Find("Exit block").transform.localPosition.y);
        Run("W", 60);
        Assert.Equal(1f, Find("Exit block").transform.localPosition.y);

        // Targets of one sign: the block steps toward them from either side, and ends at a zero point_.
        exitCube_scr block = Find<exitCube_scr>("Exit block");
        block.point_ = -1;
        block.transform.localPosition = new Vector3(0, -3, 0);
        Run("");
        // The block moves at 14 units per second: one frame from -3 gives -3 + 14 ×
        // Host.FrameTime.
        Assert.Equal(-3 + 14 * Host.FrameTime, block.transform.localPosition.y, 0.001f);
        block.point_ = 0;
        block.transform.localPosition = new Vector3(0, -0.9f, 0);
        Run("", 5);
        // Exact equality: the block lands on 0 rather than stepping past it.
        Assert.Equal(0f, block.transform.localPosition.y);
        Run("S", 15);
        block.transform.localPosition = new Vector3(0, -3, 0);
        Run("");
        Assert.Equal(-3 + 14 * Host.FrameTime, block.transform.localPosition.y, 0.001f);
    }

    [Fact]
    public void VideoGoesOnTheMaterialAndItsSoundPlaysAtEachLoop()
    {
        Start(Level);
        Run("");
        PlayVideo screen = Find<PlayVideo>("Screen");
        // After one frame the screen's material holds the VideoPlayer's own Texture object as its
        // albedoMap.
        Assert.Same(Find<VideoPlayer>("Screen").texture, screen.material.parameters["albedoMap"]);
        Assert.False(Find<AudioSource>("Screen").isPlaying);
        Run("", 120);
        Assert.True(Find<AudioSource>("Screen").isPlaying);
    }

    [Fact]
    public void LabelShowsTypedText_ReturnTurnsItToCapitals()
    {
        Start(Level);
        // A type line puts its text into the label as typed; RETURN and one more frame turn it to
        // capitals.
        Run("type hello world");
        Assert.Equal("hello world", Find<Text>("Label").text);
        Run("RETURN");
        Run("");
        Assert.Equal("HELLO WORLD", Find<Text>("Label").text);
    }
}
