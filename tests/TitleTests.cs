/*
 * Plays the title scene through typed commands and checks the printed frame: textures in brackets,
 * buttons with position, size and quoted text, and sound and URL lines. Each test calls Play.Start
 * first, which clears the PlayerPrefs file and the game's statics; Play.Do returns only what its
 * last command printed.
 */
using UnityEngine;
using Xunit;

// The title scene, played through the example's commands.
public class TitleTests
{
    [Fact]
    public void TitlePageSlidesOutAndTheChosenPageSpringsIn()
    {
        string title = Play.Start();
        Assert.Contains("[tic-tac-toe-intro001]", title);
        foreach (string button in new[] { "\"Play\"", "\"More Games\"", "\"Options\"", "\"Quit\"" })
            Assert.Contains(button, title);
        string options = Play.Do("click Options");
        Assert.Contains("sound: mouse_click", options);
        // High Score appearing and Play vanishing show the title page was swapped for the Options
        // page.
        Assert.Contains("button 487,314 150x60 \"High Score\"", options);
        Assert.DoesNotContain("\"Play\"", options);
    }

    [Fact]
    public void WebButtonsOpenTheirAddresses()
    {
        Play.Start();
        // Each web button prints an open URL line for its own address.
        Assert.Contains("open URL: http://www.moregames.example", Play.Do("click More Games"));
        Assert.Contains("open URL: http://www.facebook.com", Play.Do("click facebook"));
        Assert.Contains("open URL: http://www.gamestudio.example", Play.Do("click company_logo"));
    }

    [Fact]
    public void OptionsPageGoesBackToTheTitle()
    {
        Play.Start();
        Play.Do("click Options");
        string title = Play.Do("click backButton");
        Assert.Contains("sound: back_click", title);
        // Back plays its own sound and restores the title layout, with Play at 487,239 and the
        // Options page's Credits gone.
        Assert.Contains("button 487,239 150x60 \"Play\"", title);
        Assert.DoesNotContain("\"Credits\"", title);
    }

    [Fact]
    public void HighScorePageShowsTheSavedTotals()
    {
        Play.Start(crossTotal: 3, zeroTotal: 2);
        string scores = Play.Do("click Options", "click High Score");
        // Start seeds gCrossScore and gZeroScore, and the labels show those totals after a leading
        // space.
        Assert.Contains("\" Cross: 3\"", scores);
        Assert.Contains("\" Zero: 2\"", scores);
        Assert.Contains("\"Credits\"", Play.Do("click backButton"));
    }

    [Fact]
    public void CreditsPageScrollsTheShippedText()
    {
        Play.Start();
        string credits = Play.Do("click Options", "click Credits");
        Assert.Contains("label 447,249 175x500 \"Tic-Tac-Toe", credits);
        Assert.Contains("Thanks for playing!", credits);
        Assert.Contains("scrollbar 627,249 195x225 \"0\"", credits);
        // The click lands on the scrollbar, moving it to 166; the label's y follows, 249 minus 166
        // giving 83.
        string scrolled = Play.Do("click 700 460");
        Assert.Contains("scrollbar 627,249 195x225 \"166\"", scrolled);
        Assert.Contains("label 447,83 175x500 \"Tic-Tac-Toe", scrolled);
        Assert.Contains("\"High Score\"", Play.Do("click backButton"));
    }

    [Fact]
    public void QuitPageReturnsOrEndsTheProgram()
    {
        Play.Start();
        // No Thanks and backButton both lead back to the title; only Yes Quit prints the quit
        // marker and sets Engine.quit.
        Assert.Contains("\"Play\"", Play.Do("click Quit", "click No Thanks"));
        Assert.Contains("\"Play\"", Play.Do("click Quit", "click backButton"));
        Assert.Contains("\"Yes Quit\"", Play.Do("click Quit"));
        Assert.Contains("[the game has quit]", Play.Do("click Yes Quit"));
        Assert.True(Engine.quit);
    }

    [Fact]
    public void PlayPageLoadsTheGameForTwoOrAgainstTheCpu()
    {
        Play.Start();
        Assert.Contains("\"Cross: 0\"", Play.Do("click Play", "click 2 Player"));
        Play.Start();
        string weapons = Play.Do("click Play", "click 1 Player");
        // One player goes first to a weapon choice, whose buttons have empty text.
        Assert.Contains("\"\" Cross Select", weapons);
        Assert.Contains("\"1 Player\"", Play.Do("click backButton"));
        string game = Play.Do("click 1 Player", "click Zero Select");
        Assert.Contains("[tic-tac-toe-game003]", game);
        Assert.Contains("\"You: 0\"", game);
        // Choosing Zero loads a different game scene with a You score and stores the weapon in a
        // static.
        Assert.Equal("zero", introPageScript.gSelectedWeapon);
    }

    [Fact]
    public void MuteSilencesClicksInBothScenesAndIsKept()
    {
        Play.Start();
        Assert.Contains("\"\" Mute Active", Play.Do("click Mute Disabled"));
        Assert.Equal(1, PlayerPrefs.GetInt("gMute"));
        Assert.DoesNotContain("sound:", Play.Do("click Play", "click 2 Player", "click square1:1"));
        Play.Do("click smallButton", "click Back To Title");
        // wait 0 prints the current frame without clicking; the title still shows Mute Active
        // after the round trip through the game scene.
        Assert.Contains("\"\" Mute Active", Play.Do("wait 0"));
        Play.Do("click Mute Active");
        Assert.Contains("sound: mouse_click", Play.Do("click Options"));
    }
}
