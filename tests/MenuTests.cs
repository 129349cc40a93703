/*
 * Checks the menu scenes: the splash screen's click and its 500-frame timeout, the intro trigger,
 * main-menu buttons that act on release, the quit button, the paired mute buttons and the way back
 * from death scenes.
 */
using UnityEngine;
using Xunit;

public class MenuTests : Scene
{
    [Fact]
    public void SplashLoadsTheIntroOnPlayOrAfter500Frames()
    {
        Load("Splash");
        Play("click 960 540");
        Assert.Equal("logo_game", Scenes.level);

        Load("Splash");
        // Frames are run directly, so the pending load is read from Host.levelToLoad; none is
        // asked for in 500 frames, and one is on the 501st.
        for (int i = 0; i < 500; i++) Host.Frame();
        Assert.Null(Host.levelToLoad);
        Host.Frame();
        Assert.Equal("logo_game", Host.levelToLoad);
    }

    [Fact]
    public void IntroTriggerLoadsTheGame()
    {
        Load("logo_game");
        Play("enter Player Trigger_Menu");
        Assert.Equal("Game", Scenes.level);
    }

    [Theory]
    [InlineData("960 740", "Game")]
    [InlineData("960 540", "Menu_Credits")]
    [InlineData("960 340", "Menu_Howto")]
    [InlineData("500 540", "Menu_Principal")]
    public void MainMenuLoadsTheSceneUnderTheRelease(string point, string level)
    {
        Load("Menu_Principal");
        Play("press " + point);
        // A press alone never changes the scene.
        Assert.Equal("Menu_Principal", Scenes.level);
        Play("release " + point);
        Assert.Equal(level, Scenes.level);
        Assert.False(Host.quit);
    }

    [Fact]
    public void MainMenuHomeQuits()
    {
        Load("Menu_Principal");
        Play("click 960 140");
        Assert.True(Host.quit);
    }

    [Fact]
    public void MuteButtonsSwapOnAPress()
    {
        Load("Menu_Principal");
        Play("press 1800 990");
        Assert.False(Shown("mute"));
        Assert.True(Shown("active"));
        Play("release 1800 990", "press 1800 890");
        Assert.True(Shown("mute"));
        Assert.False(Shown("active"));
        // With both textures given the same inset, a press at 1800 990 still swaps them back.
        Get<GUITexture>("active").pixelInset = Get<GUITexture>("mute").pixelInset;
        Play("release 1800 890", "press 1800 990");
        Assert.False(Shown("mute"));
        Assert.True(Shown("active"));
    }

    [Fact]
    public void BackButtonOrTriggerReturnsToTheMenu()
    {
        Load("Menu_Death_3");
        Play("release 960 140");
        Assert.Equal("Menu_Principal", Scenes.level);

        Load("Menu Muerte");
        Play("enter Player Back");
        Assert.Equal("Menu_Principal", Scenes.level);
    }
}
