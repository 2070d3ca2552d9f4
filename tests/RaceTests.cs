/*
 * Drives a race HUD scene through lap-line crossings and checks the lap count, magnets, places,
 * times, win sequence, game loss and opponent stop. Race resets the static lap and mode settings
 * and builds a HUD with five racers, where index 0 is the player. It then advances one short step.
 * Cross sends a trigger entry for one racer to the lap line, and Places reads the place labels as
 * text. Each test calls Race first, then crossings, then engine time.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class RaceTests : SceneTest
{
    FindLapNo line;
    Collider[] racers;

    void Race(int laps, int mode = 0)
    {
        (HudController.TargetLapsCountt, NguiMainContorller.LapsSelected, NguiMainContorller.ModeCurrent) = (0, laps, mode);
        (line, racers) = Scenes.Hud("PLAYER", "B", "C", "D", "E");
        Engine.Run(0.02f);
    }

    /// <summary>
    /// Indexes follow the names given to Scenes.Hud, so 0 is PLAYER and 4 is E.
    /// </summary>
    void Cross(int racer) => line.SendMessage("OnTriggerEnter", racers[racer]);

    string[] Places => line.PlaceLabels.Select(l => l.text).ToArray();

    [Theory]
    [InlineData(2, new[] { 0, 1 })]
    [InlineData(4, new[] { 2, 3 })]
    [InlineData(6, new[] { 4 })]
    [InlineData(3, new int[0])]
    public void PlayerCrossingCountsALapAndShowsThatRacesMagnets(int laps, int[] magnets)
    {
        Race(laps);
        // A collider named Dust but tagged PLAYER must not count as a lap.
        line.SendMessage("OnTriggerEnter", Scenes.Add<Collider>("Dust", "PLAYER"));
        Assert.Equal(0, HudController.TargetLapsCountt);
        Cross(0);
        Assert.Equal("1/" + laps, line.totalLaps.text);
        // Range(0, 5).Select(magnets.Contains) builds five flags. For example, four laps gives
        // false, false, true, true, false.
        Assert.Equal(Enumerable.Range(0, 5).Select(magnets.Contains), line.MagnetLists.Select(m => m.activeSelf));
    }

    [Fact]
    public void PlacesAreRecordedFromThePlayersLastLapWithTheirTimes()
    {
        // B crosses during the player's first lap, and only C crosses during the last lap, so B's
        // early crossing gets no place.
        Race(2);
        Cross(1);
        Cross(0);
        Engine.Run(5.5f);
        Cross(2);
        Cross(0);
        Assert.Equal(new[] { "C", "PLAYER", null, null, null }, Places);
        // About 5.5 s of race time is shown as 00:05.
        Assert.Equal(new[] { "00:05", "00:05" }, line.TimerLabels.Take(2).Select(l => l.text));
    }

    [Theory]
    [InlineData(1)]
    [InlineData(3)]
    public void WinSlowsTimeFillsMissingPlacesThenFadesAndShowsTheWinPanel(int mode)
    {
        // In a one-lap race E finishes before the player, who wins second place.
        Race(1, mode);
        Cross(4);
        Cross(0);
        Assert.Equal(0.2f, Time.timeScale);
        // Mode 1 hides the clock and mode 3 hides the bomb.
        Assert.Equal(mode != 1, line.TimeClock.activeSelf);
        Assert.Equal(mode != 3, line.TimeBomb.activeSelf);
        Assert.False(line.SwipeplayerController.GetComponent<PlayerControllerr>().enabled);
        Assert.False(GameObject.FindWithTag("Player").GetComponent<AudioSource>().enabled);
        // The unfinished racers are filled in between 9.9 s and 10.1 s after the win, in name
        // order B, C, D.
        Engine.Run(9.9f);
        Assert.Null(Places[2]);
        Engine.Run(0.2f);
        Assert.Equal(new[] { "E", "PLAYER", "B", "C", "D" }, Places);
        // Only in mode 1 does D's filled time match the player's time.
        Assert.Equal(mode == 1, line.TimerLabels[1].text == line.TimerLabels[4].text);
        // The fade starts between about 14.9 s and 15.1 s after the win, and it restores normal
        // time.
        Engine.Run(4.8f);
        Assert.False(line.BlackBg.GetComponent<Animator>().GetBool("blackBg"));
        Engine.Run(0.2f);
        Assert.True(line.BlackBg.GetComponent<Animator>().GetBool("blackBg"));
        Assert.Equal(1, Time.timeScale);
        Assert.Equal(new[] { true, false, true }, line.Stars.Select(s => s.GetComponent<ShowMe>().enabled));
        var win = line.PannelNew.GetComponent<HudController>().WinPannel;
        // The win panel opens between 0.3 s and 0.5 s after the fade.
        Engine.Run(0.3f);
        Assert.False(win.activeSelf);
        Engine.Run(0.2f);
        Assert.True(win.activeSelf);
    }

    [Fact]
    public void GameLoseShowsGameOverAndStopsThePlayer()
    {
        Race(2);
        // The dog is given a playing Run clip so the test can see the loss stop it.
        var dog = GameObject.Find("GermanShepherd");
        var run = dog.GetComponent<Animation>();
        run.AddClip(new AnimationClip(), "Run");
        run.Play("Run");
        line.SendMessage("GameLose");
        Assert.True(line.GameOverSound.isPlaying && line.GAmeOver.activeSelf);
        Assert.Null(GameObject.Find("HUD ELEMETS"));
        Assert.False(run.IsPlaying("Run") || dog.GetComponent<AudioSource>().enabled);
        Assert.False(line.SwipeplayerController.GetComponent<Controller>().enabled);
        Engine.Run(3.1f);
        Assert.True(line.BlackBg.GetComponent<Animator>().GetBool("blackBg"));
    }

    [Fact]
    public void OpponentDelayStopsTheOpponents()
    {
        Race(2);
        // Each horse gets a playing Run clip so the test can see OpponentDelay stop it.
        var runs = line.HorsesList.Select(h => h.GetComponent<Animation>()).ToList();
        runs.ForEach(a => a.AddClip(new AnimationClip(), "Run"));
        runs.ForEach(a => a.Play("Run"));
        line.SendMessage("OpponentDelay");
        Assert.All(line.HorsesList, h => Assert.False(h.GetComponent<Controller1>().enabled || h.GetComponent<Animation>().IsPlaying("Run")));
    }
}
