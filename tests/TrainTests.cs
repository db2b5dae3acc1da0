/*
 * xUnit tests that start a level with PlayLevel, drive it with Do commands and then check state on
 * the reverser, the switch's track, static flags and the text Do returns. Do takes named method
 * calls, slider moves, enter and exit events for a named object, and a gizmo draw. The static
 * properties call Get again on every read, so each assertion sees current values.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using ZenFulcrum.Track;
using Xunit;

public class TrainTests : Play
{
    static TrainReverse Reverser => Get<TrainReverse>();
    /// <summary>
    /// Distinct collapses the per-track directions, so a one-element array means every track in
    /// _allTrack agrees.
    /// </summary>
    static Track.SpeedAndForce.ActDirection[] Directions => Reverser._allTrack.Select(t => t.acceleration.direction).Distinct().ToArray();
    static Track Junction => Get<TrainSwitch>()._track;

    [Fact]
    public void DirectionButtonsTurnEveryTrackAndCapTheSlider()
    {
        // The preference is written before PlayLevel, so it is already set when the level starts.
        PlayerPrefs.SetInt("SELECTED_TRAIN", 3);
        PlayLevel();
        Assert.Equal(new[] { Track.SpeedAndForce.ActDirection.Forward }, Directions);
        // The slider starts at 1 so that the reset to 0 checked below shows up as a change.
        Reverser._reverseSlider.value = 1;
        Do("TrainReverse.DirectionBackward");
        Assert.Equal(new[] { Track.SpeedAndForce.ActDirection.Backward }, Directions);
        Assert.Equal(0, Reverser._reverseSlider.value);
        Assert.Equal(6, Reverser._reverseSlider.maxValue);
        Assert.Equal(500, Reverser._startTrack.brakes.maxForce);
        Assert.Equal(Reverser.BwdImgON, Reverser.BwdImg.sprite);
        Assert.True(PowerBreak._isPowerBreak);
        Do("TrainReverse.DirectionForward");
        Assert.Equal(new[] { Track.SpeedAndForce.ActDirection.Forward }, Directions);
        Assert.Equal(22, Reverser._reverseSlider.maxValue);
        Assert.Equal(0, Reverser._startTrack.brakes.maxForce);
        Do("TrainReverse.DirectionChange");
        Assert.Equal(new[] { Track.SpeedAndForce.ActDirection.Backward }, Directions);
    }

    [Fact]
    public void SpeedInReverseRisesUpToSix()
    {
        PlayLevel();
        Reverser._allTrack.ForEach(t => t.acceleration.targetSpeed = 5.99f);
        Do("TrainReverse.SpeedIncreaseInReverse", "TrainReverse.SpeedIncreaseInReverse", "TrainReverse.SpeedIncreaseInReverse");
        // The expected value is 5.99 plus one step of 1/60, about 6.0067, to 3 decimals, so only
        // the first of the three calls raises the speed.
        Assert.Equal(5.99f + 1 / 60f, Reverser._allTrack[0].acceleration.targetSpeed, 3);
    }

    [Fact]
    public void TurningSliderSetsTheBranch()
    {
        PlayLevel();
        Do("slider TurningSlider 0.8");
        Assert.Equal("RightBranch", Junction.NextTrack.name);
        // DefaultPosition puts the slider back to 0.5 but keeps the branch chosen at 0.2.
        Do("slider TurningSlider 0.2", "TrainSwitch.DefaultPosition");
        Assert.Equal("LeftBranch", Junction.NextTrack.name);
        Assert.Equal(0.5f, GameObject.Find("TurningSlider").GetComponent<Slider>().value);
    }

    [Fact]
    public void TheLeadingEndLocksTheJunctionAndTheTrailingEndUnlocksIt()
    {
        PlayLevel();
        // Going forward, the engine leads: with the engine on the junction, NextTrack is null
        // after it exits, and the branch is applied once the last coach exits.
        Do("enter Junction Engine", "slider TurningSlider 0.8", "exit Junction Engine");
        Assert.Null(Junction.NextTrack);
        Do("exit Junction LastCoach");
        Assert.Equal("RightBranch", Junction.NextTrack.name);

        // In reverse the roles swap: the last coach now leads, and a slider move made while it is
        // on the junction waits until the engine exits.
        Do("TrainReverse.DirectionBackward", "enter Junction Engine", "slider TurningSlider 0.2");
        Assert.Equal("LeftBranch", Junction.NextTrack.name);
        Do("enter Junction LastCoach", "slider TurningSlider 0.8", "exit Junction LastCoach");
        Assert.Equal("LeftBranch", Junction.NextTrack.name);
        Do("exit Junction Engine");
        Assert.Equal("RightBranch", Junction.NextTrack.name);
    }

    [Fact]
    public void HornCountsOnceAtARoadCrossing()
    {
        PlayLevel();
        // Outside a crossing the horn sounds without counting; on the crossing two presses count
        // once.
        Assert.Contains("Horn sound: playing", Do("PlayHorn.PlayRailwayHorn"));
        Assert.Equal(0, PlayHorn._hornPlayCount);
        Do("enter RoadCrossing Engine", "PlayHorn.PlayRailwayHorn", "PlayHorn.PlayRailwayHorn");
        Assert.Equal(1, PlayHorn._hornPlayCount);
        Assert.False(RoadCrossEntryPoint._roadEntryPoint);
        Assert.Contains("url opened", Do("PlayHorn.PrivacyPolicy"));
    }

    [Fact]
    public void WayPointsDrawASphereEachAndALineBetweenNeighbours()
    {
        PlayLevel();
        var shown = Do("gizmos");
        // Splitting on a marker and subtracting one counts how often it appears.
        Assert.Equal(3, shown.Split("gizmo sphere").Length - 1);
        Assert.Contains("gizmo line (100.00, 0.00, 0.00) to (200.00, 0.00, 0.00): RGBA(1.000, 0.000, 0.000, 1.000)", shown);
        Assert.Equal(2, shown.Split("gizmo line").Length - 1);
    }
}
