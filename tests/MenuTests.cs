/*
 * Drives the menu scene through the Play helpers: look lines move the camera's aim onto buttons,
 * clicks act on the lit one, and the checks read panels, sounds, the loaded scene and prefs. Saved
 * reads the prefs file back, so it shows only what the menu actually wrote.
 */
using System.IO;
using FalcoEngine;
using Xunit;

public class MenuTests : Play
{
    const string Menu = "Scenes/Menu.scene";

    [Fact]
    public void OpensWithContinueLockedAndSoundAsSaved_EscapeFreesTheCursor()
    {
        // With status_music saved as 1 the menu starts with music silent and its off icon shown,
        // while effects, with nothing saved, play.
        Start(Menu, ("status_music", 1));
        Run("");
        Assert.True(Find("Continue lock icon").enabled);
        Assert.False(Find("Continue open icon").enabled);
        Assert.False(Find<AudioSource>("Music 1").isPlaying);
        Assert.True(Find("Music off icon").enabled);
        Assert.True(Find<AudioSource>("Effects").isPlaying);
        Assert.True(Cursor.locked);
        Run("ESCAPE");
        Assert.False(Cursor.locked);
    }

    [Fact]
    public void LockedContinueIgnoresClicks_SavedProgressOpensIt()
    {
        Start(Menu);
        Run("look -100 0");
        Click();
        Assert.True(Find("Menu panel").enabled);
        Assert.False(Find("Continue panel").enabled);

        // With new_game and progress saved, the same look and click unlock and open Continue.
        Start(Menu, ("new_game", 1), ("cur_level_contin", 3));
        Run("look -100 0");
        Click();
        Assert.True(Find("Continue open icon").enabled);
        Assert.True(Find("Continue panel").enabled);
    }

    [Fact]
    public void LookPointsAtButtonsAndIsClamped()
    {
        Start(Menu);
        Run("look -300 0");
        Assert.True(Find("New game lit").enabled);
        Assert.False(Find("Settings lit").enabled);
        Run("look 0 2000");
        Assert.False(Find("New game lit").enabled);
        // 0.985 ≈ sin 80°, the same upward limit as in the level.
        Assert.Equal(0.985f, Find("Camera").transform.forward.y, 0.001f);
    }

    [Fact]
    public void ConfirmPanelGoesBackOnNoAndHandsItsIdOnYes()
    {
        Start(Menu);
        Run("look 100 0");
        Click();
        Assert.False(Find("Menu panel").enabled);
        Assert.True(Find("Settings panel").enabled);
        Run("look 0 -200");
        Click();
        Assert.True(Find("Menu panel").enabled);
        Assert.False(Find("Settings panel").enabled);

        // Look amounts add up, so 0 200 brings the aim back to settings; from there -200 -200 is
        // the button that hands on id 2 and closes the panel.
        Run("look 0 200");
        Click();
        Run("look -200 -200");
        Click();
        Assert.Equal(2, Find<Menu_scr>("Camera").click_id);
        Assert.False(Find("Settings panel").enabled);
    }

    [Fact]
    public void NewGameResetsProgressAndLoadsTheFirstLevel()
    {
        Start(Menu, ("new_game", 1), ("cur_level_contin", 7));
        // Held before the load so its fields can still be read once the level is in.
        Menu_scr menu = Find<Menu_scr>("Camera");
        Run("look -300 0");
        Click();
        Run("look 200 -200");
        Run("MOUSE0");
        Assert.Equal("Scenes/Level.scene", Host.scene);
        // Read from the file: a new game has saved progress back at 1.
        Assert.Equal(1, Saved("cur_level_contin"));
        Assert.False(menu.as_music_1.isPlaying);
        Assert.True(menu.pnl_loading.enabled);
    }

    /// <summary>
    /// The scene number is one below the saved progress, e.g. 4 loads Level_3, and the level's
    /// next_level is one above it, 5.
    /// </summary>
    [Theory]
    [InlineData(4, "Scenes/Level_3.scene")]
    [InlineData(7, "Scenes/Level_6.scene")]
    public void ContinueLoadsTheSavedLevel(int progress, string scene)
    {
        Start(Menu, ("new_game", 1), ("cur_level_contin", progress));
        Run("look -100 0");
        Click();
        Run("look 0 -200");
        Run("MOUSE0");
        Assert.Equal(scene, Host.scene);
        Assert.Equal(progress + 1, Find<GameController>("Player").next_level);
    }

    [Fact]
    public void SoundButtonsSwitchAndSave_QuitSavesAndQuits()
    {
        Start(Menu);
        Run("look 100 0");
        Click();
        Run("look -200 200");
        Click();
        Assert.False(Find<AudioSource>("Effects").isPlaying);
        Assert.True(Find("Effects off icon").enabled);
        Assert.Equal(1, Saved("status_sfx"));
        Run("look 200 0");
        Click();
        Assert.False(Find<AudioSource>("Music 1").isPlaying);
        Assert.True(Find("Music off icon").enabled);
        Assert.Equal(1, Saved("status_music"));
        // A second click on the music button starts Music 2.
        Click();
        Assert.True(Find<AudioSource>("Music 2").isPlaying);

        Run("look 0 -400");
        Click();
        Run("look 200 200");
        Click();
        Run("look -400 -200");
        // With the prefs file deleted, the values read after quitting can only have been written
        // by the quit: effects still at 1, music back at 0.
        File.Delete(prefs);
        // Run returns false once Host.Step reports the game has stopped.
        Assert.False(Run("MOUSE0"));
        Assert.Equal(1, Saved("status_sfx"));
        Assert.Equal(0, Saved("status_music"));
    }
}
