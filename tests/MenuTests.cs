/*
 * Clicks through the main menu, the mode picker and the settings, high-score, exit and
 * level-selection screens. Each test checks which panel stands under Canvas, the saved
 * GameConstants values, the labels and sprites shown, and the lines printed for sounds, addresses
 * and ads. The helpers look objects up with GameObject.Find, which sees only active objects, so a
 * hidden panel or arrow counts as absent. The level-selection tests reach that screen through
 * OpenLevelSelection, after setting how many levels are unlocked.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : GameTest
{
    // The panel is gone and the one that replaced it stands under the Canvas.
    static void AssertReplaced(string panel, string replacement)
    {
        // The replacement must be an active, direct child of Canvas. If it is not found, the
        // .transform access throws and fails the test.
        Assert.Equal("Canvas", GameObject.Find(replacement).transform.parent.gameObject.name);
        Assert.False(Shown(panel));
    }

    [Fact]
    public void MainMenuButtonsOpenTheirScreensInItsPlace()
    {
        var screens = new (Action<MainMenu> click, string panel)[]
        {
            (menu => menu.Btn_Play(), "ModeSelection"),
            (menu => menu.Btn_Settings(), "SettingsMenu"),
            (menu => menu.Btn_HighScore(), "HighScore"),
            (menu => menu.Btn_Exit(), "ExitMenu"),
        };
        foreach (var (click, panel) in screens)
        {
            Play("MainMenu");
            Click(() => click(Find<MainMenu>()));
            AssertReplaced("MainMenu", panel);
        }
        // Each of the four buttons is expected to show one AdMob interstitial.
        Assert.Equal(4, Count("Ad: AdMob interstitial"));
    }

    [Fact]
    public void RateUsAndMoreGamesOpenTheirAddressesAndClickOnlyWithSoundOn()
    {
        Find<MainMenu>().Btn_RateUs();
        GameConstants.SoundEnabled = false;
        Find<MainMenu>().Btn_MoreGames();

        // Printed holds every line since the constructor loaded MainMenu, so starting the menu
        // must print nothing. Btn_RateUs runs with sound on in a new install, so a click sound
        // prints before its address. With SoundEnabled false, Btn_MoreGames prints only its
        // address.
        Assert.Equal(new[] { "Sound: btnClick", "Opens " + GameConstants.rateUs, "Opens " + GameConstants.moreGames }, Printed);
    }

    [Fact]
    public void ModePickerOpensLevelSelectionOrGoesBack()
    {
        var modes = new (Action<ModeSelection> click, string panel)[]
        {
            (picker => picker.Btn_ClassicMode(), "LevelSelection"),
            (picker => picker.Btn_TimeTrail(), "LevelSelection"),
            (picker => picker.Btn_Back(), "MainMenu"),
        };
        foreach (var (click, panel) in modes)
        {
            Play("MainMenu");
            Click(() => Find<MainMenu>().Btn_Play());
            Click(() => click(Find<ModeSelection>()));
            AssertReplaced("ModeSelection", panel);
        }
    }

    [Fact]
    public void SettingsFlipTheSavedFlagsAndShowTheirSprites()
    {
        Click(() => Find<MainMenu>().Btn_Settings());
        SettingMenu menu = Find<SettingMenu>();
        Assert.Equal("sound_on", menu.soundBtn.image.sprite.name);

        // These presses run with no frame after them, so the flags and sprites are expected to
        // change at once.
        menu.Btn_Sound();
        menu.Btn_Music();
        Assert.False(GameConstants.SoundEnabled);
        Assert.False(GameConstants.MusicEnabled);
        Assert.Equal("sound_off", menu.soundBtn.image.sprite.name);
        Assert.Equal("music_off", menu.musicBtn.image.sprite.name);

        menu.Btn_Sound();
        Assert.True(GameConstants.SoundEnabled);
        Assert.Equal("sound_on", menu.soundBtn.image.sprite.name);
    }

    [Fact]
    public void HighScoresShowTheFiveSavedScoresAndGoBack()
    {
        GameConstants.HighScore = "50,40,30,20,10";
        Click(() => Find<MainMenu>().Btn_HighScore());
        // The labels are expected to read the saved scores in their saved order.
        Assert.Equal(new[] { "50", "40", "30", "20", "10" }, Array.ConvertAll(Find<HighScore>().lbl_Highscore, label => label.text));

        Click(() => Find<HighScore>().Btn_No());
        AssertReplaced("HighScore", "MainMenu");
    }

    [Fact]
    public void ExitNoGoesBackAndYesQuits()
    {
        Click(() => Find<MainMenu>().Btn_Exit());
        Click(() => Find<ExitMenu>().Btn_No());
        AssertReplaced("ExitMenu", "MainMenu");
        Assert.False(Player.quit);

        Click(() => Find<MainMenu>().Btn_Exit());
        // No frame is run after this press: the shown code sets Player.quit to true only in
        // Application.Quit, and Player.Run plays no frame once it is set.
        Find<ExitMenu>().Btn_Yes();
        Assert.True(Player.quit);
    }

    // Main menu, Play, Classic.
    static LevelSelection OpenLevelSelection(int unlockedLevel)
    {
        // Set before the two clicks, so the level screen they open sees it.
        GameConstants.UnlockedLevel = unlockedLevel;
        Click(() => Find<MainMenu>().Btn_Play());
        Click(() => Find<ModeSelection>().Btn_ClassicMode());
        return Find<LevelSelection>();
    }

    static Button Slot(int slot) => GameObject.Find("Level" + slot).GetComponent<Button>();

    static string Label(int slot) => GameObject.Find("Level" + slot).GetComponent<Text>().text;

    [Fact]
    public void AnUnlockedLevelSavesItsNumberAndStartsGamePlay()
    {
        OpenLevelSelection(3);
        Click(() => GameObject.Find("Level2").GetComponent<LevelIndex>().LevelClicked());

        Assert.Equal(2, GameConstants.LevelSelected);
        Assert.Equal("GamePlay", Player.scene);
    }

    [Fact]
    public void ALockedLevelDoesNotStart()
    {
        // With only level 1 unlocked, the frame that follows would carry out any scene load.
        // LevelSelected is expected to keep 1, the value a new install starts with.
        OpenLevelSelection(1).LevelClicked(2);
        Player.Run(0.02f);

        Assert.Equal(1, GameConstants.LevelSelected);
        Assert.Equal("MainMenu", Player.scene);
    }

    [Fact]
    public void LevelSelectionOpensOnTheUnlockedPageWithLaterLevelsLocked()
    {
        OpenLevelSelection(12);

        // Slots run 1 to 9 on a page, so with 12 unlocked the screen opens on levels 10 to 18.
        // Slot 3 (level 12) is the last one that can be pressed, and slot 4 (level 13) is locked.
        Assert.Equal("10", Label(1));
        Assert.Equal("12", Label(3));
        Assert.True(Slot(3).interactable);
        Assert.Equal("unlocked", Slot(3).image.sprite.name);
        Assert.Equal("13", Label(4));
        Assert.False(Slot(4).interactable);
        Assert.Equal("locked", Slot(4).image.sprite.name);
    }

    [Fact]
    public void LeftAndRightStopAtTheFirstAndLastPage()
    {
        LevelSelection menu = OpenLevelSelection(1);
        // On the first page Left is hidden, and calling Btn_Left anyway is expected to leave slot
        // 1 at level 1.
        Assert.False(Shown("Left"));
        menu.Btn_Left();
        Assert.Equal("1", Label(1));

        Play("MainMenu");
        menu = OpenLevelSelection(GameConstants.indexCount);
        Assert.False(Shown("Right"));
        Assert.True(Shown("Left"));
        // Btn_Right on the last page is expected to leave slot 9 showing the last level,
        // indexCount.
        menu.Btn_Right();
        Assert.Equal(GameConstants.indexCount.ToString(), Label(9));
    }

    [Fact]
    public void UpAndDownShowOnlyWhenTheyLeadToAnotherPage()
    {
        OpenLevelSelection(3);
        // With 3 unlocked, neither Up nor Down is shown. With 12, Up is shown and leads back to
        // the page that starts at level 1, where only Down is shown.
        Assert.False(Shown("Up"));
        Assert.False(Shown("Down"));

        Play("MainMenu");
        LevelSelection menu = OpenLevelSelection(12);
        Assert.True(Shown("Up"));
        Assert.False(Shown("Down"));

        menu.Btn_Up();
        Assert.Equal("1", Label(1));
        Assert.False(Shown("Up"));
        Assert.True(Shown("Down"));
    }
}
