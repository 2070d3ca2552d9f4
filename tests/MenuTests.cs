/*
 * Checks the main menu's script by building the menu with Scenes.Menu and running one frame so its
 * Start runs. Each test then sends the messages that the buttons and slider would send and reads
 * back the panels, the audio, the saved preferences and the script's static choices. Preferences
 * are kept in a file and the choices in static fields, so values can outlast a single test.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class MenuTests : SceneTest
{
    /// <summary>
    /// The audio source on the object Scenes.Menu tags "MainCamera"; FindWithTag finds it only
    /// while that object is active.
    /// </summary>
    static AudioSource Music => GameObject.FindWithTag("MainCamera").GetComponent<AudioSource>();

    static NguiMainContorller Started()
    {
        var menu = Scenes.Menu();
        // A single 0.02 s frame is enough, since the engine calls Start before the first Update.
        Engine.Run(0.02f);
        return menu;
    }

    [Fact]
    public void StartRestoresSavedAudioVolumeAndUnlockedJockeys()
    {
        PlayerPrefs.SetInt("SoundOnStart", 1);
        PlayerPrefs.SetInt("MusicStatus", 0);
        PlayerPrefs.SetFloat("Music", 0.3f);
        PlayerPrefs.SetInt("Player2", 1);
        var menu = Started();
        // A saved MusicStatus of 0 means music off, so the off button and label show and the
        // source is muted.
        Assert.True(menu.AudioOffButton.activeSelf && menu.AudioOffLbl.activeSelf && Music.mute);
        Assert.False(menu.AudioOnButton.activeSelf || menu.AudioOnLbl.activeSelf);
        Assert.Equal(0.3f, menu.Music.value);
        Assert.Equal(0.3f, Music.volume);
        // Lock i belongs to saved key Player(i+1), so Player2 set to 1 hides only the second lock.
        Assert.Equal(new[] { true, false, true, true, true }, menu.spritesLocks.Select(l => l.activeSelf));
    }

    [Fact]
    public void FirstStartTurnsMusicOnAtFullVolume()
    {
        var menu = Started();
        Assert.True(menu.AudioOnButton.activeSelf && menu.AudioOnLbl.activeSelf);
        Assert.False(menu.AudioOffButton.activeSelf || Music.mute);
        Assert.Equal(1, Music.volume);
        Assert.Equal(1, PlayerPrefs.GetInt("MusicStatus"));
    }

    /// <summary>
    /// Each row names the opening message, its back message, the panel opened and the panel it
    /// hides; SelectDogTournment appears twice because both RevSelectDogTournment and
    /// RevDogTournament must return to TournmentScreen.
    /// </summary>
    [Theory]
    [InlineData("PlayButton", "PlayButtonRev", "MapPannel", "MenuPannel")]
    [InlineData("NewsButton", "NewsButtonRev", "NewsPannel", "MenuPannel")]
    [InlineData("HelpButton", "HelpButtonRev", "HelpPannel", "MenuPannel")]
    [InlineData("SettingButton", "SettingButtonRev", "SettingPannel", "MenuPannel")]
    [InlineData("ShowStorePannel", "HideStorePannel", "StorePannel", "MenuPannel")]
    [InlineData("ShowAudioPannel", "HideAudioPannel", "Setting_inner_Audio", "SettingPannel")]
    [InlineData("ShowControlPannel", "HideControlPannel", "ControlsPannel", "SettingPannel")]
    [InlineData("ShowLanguagesPannel", "HideLanguagesPannel", "LanguagesPannel", "SettingPannel")]
    [InlineData("ShowConnectPannel", "HideConnectPannel", "ConnectPannel", "SettingPannel")]
    [InlineData("ShowHelpPannel", "HideHelpPannel", "HelpPannell", "SettingPannel")]
    [InlineData("SelectionScreen", "RevSelectionScreen", "TournmentScreen", "MapPannel")]
    [InlineData("SelectDogQuickRace", "RevDogQuickRace", "dogSelectionQuickRace", "MapPannel")]
    [InlineData("LapsSelectionQuickRace", "RevLapsSelectionQuickRace", "lapsSelectionQuickRace", "dogSelectionQuickRace")]
    [InlineData("SelectDogTournment", "RevSelectDogTournment", "dogSelectionTournment", "TournmentScreen")]
    [InlineData("SelectDogTournment", "RevDogTournament", "dogSelectionTournment", "TournmentScreen")]
    [InlineData("LapsSelectionTournment", "RevLapsSelectionTournment", "lapsSelectionTournment", "dogSelectionTournment")]
    public void PanelOpensAndGoesBack(string open, string back, string shown, string left)
    {
        var menu = Started();
        // Reads a public field by name, and Wire named each of those objects after its field.
        GameObject Panel(string name) => (GameObject)typeof(NguiMainContorller).GetField(name).GetValue(menu);
        // Hidden first, so the assertion proves the open message activates the panel rather than
        // finding it already active.
        Panel(shown).SetActive(false);
        menu.SendMessage(open);
        Assert.True(Panel(shown).activeSelf);
        Assert.False(Panel(left).activeSelf);
        menu.SendMessage(back);
        Assert.False(Panel(shown).activeSelf);
        Assert.True(Panel(left).activeSelf);
    }

    [Fact]
    public void AudioButtonsMuteAndSaveAndSliderSetsVolume()
    {
        var menu = Started();
        menu.SendMessage("AudioOff");
        Assert.True(Music.mute);
        Assert.Equal(0, PlayerPrefs.GetInt("MusicStatus"));
        menu.SendMessage("AudioON");
        Assert.False(Music.mute);
        Assert.Equal(1, PlayerPrefs.GetInt("MusicStatus"));
        // Sets the slider as a drag would, then sends the callback that reads it.
        menu.Music.value = 0.4f;
        menu.SendMessage("MusicSlideVal");
        Assert.Equal(0.4f, Music.volume);
        Assert.Equal(0.4f, PlayerPrefs.GetFloat("Music"));
    }

    [Fact]
    public void ModeButtonsDriveTheirAnimator()
    {
        // ModeCurrent is static, so a value left by another test would otherwise carry into this
        // one.
        NguiMainContorller.ModeCurrent = 0;
        var menu = Started();
        Animator quickRace = menu.VIQuickRace.GetComponent<Animator>(), tournament = menu.VITurnament.GetComponent<Animator>();
        Assert.False(quickRace.enabled || tournament.enabled);
        menu.SendMessage("KnockOutMode");
        // A frame runs before the check, so the animator may be switched in Update rather than in
        // the message itself.
        Engine.Run(0.02f);
        Assert.True(quickRace.enabled);
        Assert.False(tournament.enabled);
        menu.SendMessage("TournmentMode");
        Engine.Run(0.02f);
        Assert.True(tournament.enabled);
    }

    /// <summary>
    /// The last row writes "05" and expects 3, the count SelectHard set, while "03", "04" and "06"
    /// give those lap counts.
    /// </summary>
    [Theory]
    [InlineData("SelectEasy", 0, 90, 1, "03", 3)]
    [InlineData("SelectMedium", 1, 180, 2, "04", 4)]
    [InlineData("SelectHard", 2, 300, 3, "06", 6)]
    [InlineData("SelectHard", 2, 300, 3, "05", 3)]
    public void DifficultySetsTimeLapsAndTintThenLapLabelPicksLaps(string select, int mode, float time, int laps, string label, int labelLaps)
    {
        var menu = Started();
        menu.SendMessage(select);
        Assert.Equal(time, NguiMainContorller.TotalTime);
        Assert.Equal(laps, NguiMainContorller.LapsSelected);
        for (int i = 0; i < 3; i++)
            Assert.Equal(i == mode ? new Color32(234, 191, 62, 255) : new Color32(255, 255, 255, 255), menu.SeletionMode[i].GetComponent<UITexture>().color);
        menu.SelectedList[mode].text = label;
        menu.SendMessage("LapsSelectionn");
        Assert.Equal(labelLaps, NguiMainContorller.LapsSelected);
    }

    [Fact]
    public void JockeyButtonsPickTheirJockeyAndListsCentre()
    {
        var menu = Started();
        string[] jockeys = { "JokieOne", "JokieTwo", "Jokiethree", "JokieFour", "JokieFive" };
        // Counting down from 4 makes each message change JokieNo from the last one; JokieNo is
        // zero-based, so "Jokiethree" gives 2.
        for (int i = 4; i >= 0; i--)
        {
            menu.SendMessage(jockeys[i]);
            Assert.Equal(i, NguiMainContorller.JokieNo);
        }
        menu.SendMessage("WaitJokieSelection");
        // "Item 0" is the UICenterOnClick object that Scenes.Menu creates by name; Item01 is the
        // one held in the menu's field.
        Assert.Equal("Item 0", UICenterOnClick.centeredObject.name);
        menu.SendMessage("WaitHorseSeletion");
        Assert.Same(menu.Item01, UICenterOnClick.centeredObject);
    }

    [Fact]
    public void BuyingUnlocksJockeyOnlyWithEnoughCoins()
    {
        var menu = Started();
        PlayerPrefs.SetInt("TotalCoins", 250);
        menu.SendMessage("JokieTwo");
        menu.SendMessage("BuyOne");
        // 250 − 50 shows a price of 200; with 50 left, the second BuyOne must change nothing and
        // save no Player2 key.
        Assert.Equal(50, PlayerPrefs.GetInt("TotalCoins"));
        Assert.False(menu.spritesLocks[0].activeSelf);
        Assert.Equal(1, PlayerPrefs.GetInt("Player1"));
        menu.SendMessage("Jokiethree");
        menu.SendMessage("BuyOne");
        Assert.Equal(50, PlayerPrefs.GetInt("TotalCoins"));
        Assert.True(menu.spritesLocks[1].activeSelf);
        Assert.False(PlayerPrefs.HasKey("Player2"));
    }

    [Fact]
    public void LoadGameLoadsHudFourSecondsLaterAndPracticeAtOnce()
    {
        // The practice load is immediate; LoadLevel then empties the scene, so a fresh menu is
        // built for LoadGame.
        Started().SendMessage("LoadPracticeMode");
        Assert.Equal("practice", Application.loadedLevelName);
        Started().SendMessage("LoadGame");
        // After 3.9 s the level is unchanged, and 0.2 s later it is "Hud", which puts the delay
        // between 3.9 and 4.1 s.
        Engine.Run(3.9f);
        Assert.Equal("practice", Application.loadedLevelName);
        Engine.Run(0.2f);
        Assert.Equal("Hud", Application.loadedLevelName);
    }
}
