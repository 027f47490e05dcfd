/*
 * Drives a level of the Cones mode from each player's point of view and checks what the game's
 * state, wheels, camera and GUI show afterwards. Each test opens level 1 through the menus with
 * the shared helpers and starts it with Play. It then feeds taps, holds, waits, hits or trigger
 * entries and asserts on the outcome. Countdown reads the timer back off the drawn GUI text, so
 * the time checks depend on the exact "box m:ss at" format.
 */
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

/// <summary>The countdown, driving, pause, crash and completion, with their dialogs.</summary>
public class DrivingTests : PlayerTest
{
    /// <summary>
    /// Returns the first drawn box whose text looks like a time. For a GUI line "box 1:39 at ..."
    /// this gives "1:39", and it gives an empty string when no timer box is drawn.
    /// </summary>
    private string Countdown()
    {
        return Regex.Match(Gui, @"box (\d:\d\d) at").Groups[1].Value;
    }

    [Fact]
    public void TheCountdownRunsFromTheModesTimeAndTimeOverShowsAnAdOnce()
    {
        OpenLevel(2);
        Play();
        // The Cones timer starts at 1:39, which is 99 seconds. After 35 seconds it reads 1:04, and
        // 65 more seconds pass 99 in total, so time runs out.
        Assert.Equal("1:39", Countdown());
        host.Wait(35);
        Assert.Equal("1:04", Countdown());
        host.Wait(65);
        Assert.Equal(AppManager.GameState.TimeOver, AppManager.GState);
        // The interstitial is counted over the whole output, so a count of one also shows that the
        // time-over state does not show it again on later frames.
        Assert.Equal(1, Count("ads: interstitial"));
        Assert.Contains("label TimeOver", Gui);
        Assert.DoesNotContain("resume-btn", Gui);
        Assert.DoesNotContain("next-btn", Gui);
        // On time over, steering, the follow camera and the car's physics are all switched off
        // together.
        Assert.False(host.Car().GetComponent<TouchSteering>().enabled);
        Assert.False(GameObject.Find("Camera").GetComponent<SmoothFollow>().enabled);
        Assert.True(host.Car().GetComponent<Rigidbody>().isKinematic);

        TapLevels();
        Assert.Equal("Levels", Application.loadedLevelName);
    }

    [Fact]
    public void TouchesDriveSteerBrakeAndShiftTheCar()
    {
        OpenLevel(2);
        Play();
        // Two fingers are held at once: one on the accelerator at the lower right and one near the
        // left edge to steer left.
        host.Hold(0.9f, 0.8f);
        host.Hold(0, 0.6f);
        bool leftLit = false, rightLit = false;
        // The indicator blinks, so the shown frames are sampled for a second and a half. Only the
        // left light has to come on at least once, and the right must never light.
        for (int i = 0; i < 90; i++)
        {
            host.Wait(1 / 60f);
            string shown = host.Show();
            leftLit |= shown.Contains("lights left on");
            rightLit |= shown.Contains("right on");
        }
        Assert.True(leftLit);
        Assert.False(rightLit);
        // The car drives its front pair, indices 0 and 1, with equal torque. The rear wheel at
        // index 2 gets none, and left steer is a negative angle.
        Assert.Equal(215.5f, Wheel(0).motorTorque, 2);
        Assert.Equal(215.5f, Wheel(1).motorTorque, 2);
        Assert.Equal(0, Wheel(2).motorTorque);
        Assert.Equal(-8, Wheel(0).steerAngle);
        Assert.Contains("texture accel-on", Gui);

        // A tap on the gear area moves out of parking and into reverse, which flips the sign of
        // the same torque.
        host.Tap(0.9f, 0.4f);
        host.Wait(0.1f);
        Assert.False(PlayerCar_Script.isParkingGear);
        Assert.Equal(-215.5f, Wheel(0).motorTorque, 2);
        Assert.Contains("texture reverse", Gui);

        host.Release();
        // The first release lifts every finger, so only the brake is held here. The brake puts 500
        // on all four wheels and lights both rear lights.
        host.Hold(0.7f, 0.88f);
        host.Wait(0.1f);
        for (int i = 0; i < 4; i++) Assert.Equal(500, Wheel(i).brakeTorque);
        Assert.Contains("lights left on right on", host.Show());
        host.Release();
        host.Wait(0.1f);
        // Once every touch is gone, brake, torque and steer all go back to zero.
        Assert.Equal(0, Wheel(0).brakeTorque);
        Assert.Equal(0, Wheel(0).motorTorque);
        Assert.Equal(0, Wheel(0).steerAngle);
    }

    [Fact]
    public void TheTorqueSliderNudgesAMoveAFurtherFifty()
    {
        OpenLevel(2);
        Play();
        // This tap lands on the torque slider's track, and the engine torque is read straight
        // after it, with no wait needed.
        host.Tap(0.7825f, 0.06f);
        Assert.Equal(600, CarScript.EngineTorque, 1);
    }

    [Fact]
    public void AFrontDriveCarOnATiltDrivesOnlyTheRearWheels()
    {
        OpenLevel(2);
        Play();
        host.Hold(0.9f, 0.8f);
        host.Wait(0.1f);
        // Pitching the car by 10 degrees makes the script move the drive to the rear pair and set
        // the front wheels' forward extremum slip to 1. Putting it level again moves the drive
        // back to the front.
        host.Car().transform.eulerAngles = new Vector3(10, 90, 0);
        host.Wait(0.1f);
        Assert.Equal(215.5f, Wheel(2).motorTorque, 2);
        Assert.Equal(0, Wheel(0).motorTorque);
        Assert.Equal(1, Wheel(0).forwardFriction.extremumSlip);

        host.Car().transform.eulerAngles = new Vector3(0, 90, 0);
        host.Wait(0.1f);
        Assert.Equal(215.5f, Wheel(0).motorTorque, 2);
        Assert.Equal(0, Wheel(2).motorTorque);
    }

    [Fact]
    public void PauseFreezesTheCarAndResumeGoesOnFromWhereTheCountdownStopped()
    {
        OpenLevel(2);
        Play();
        // Two seconds in, the timer value is kept so it can be compared after a ten-second pause.
        host.Wait(2);
        string before = Countdown();
        host.Tap(0.05f, 0.07f);
        Assert.Equal(AppManager.GameState.Pause, AppManager.GState);
        host.Wait(10);
        Assert.Contains("label Paused", Gui);
        // While paused the car's body sleeps, steering is off and its engine sound is muted.
        Assert.True(host.Car().GetComponent<Rigidbody>().IsSleeping());
        Assert.False(host.Car().GetComponent<TouchSteering>().enabled);
        Assert.True(host.Car().GetComponent<AudioSource>().mute);

        TapResume();
        Assert.Equal(AppManager.GameState.Play, AppManager.GState);
        Assert.True(host.Car().GetComponent<TouchSteering>().enabled);
        host.Wait(1 / 60f);
        // One frame after resuming, the timer shows the same value as before the pause, so paused
        // time is not counted.
        Assert.Equal(before, Countdown());

        // Restart is reached from the pause dialog here, and it puts the level back into its
        // preview.
        host.Tap(0.05f, 0.07f);
        TapRestart();
        host.Wait(0.1f);
        Assert.True(AppManager.IS_Trailer_Playing);
    }

    [Fact]
    public void HittingAnythingButThePathCrashesWithOneAdAndRestartBringsThePreviewBack()
    {
        OpenLevel(2);
        Play();
        // A hit on the path leaves play going. Only the two wall hits after it end the run, and
        // the second hit must not show a second ad.
        host.Hit("Path");
        Assert.Equal(AppManager.GameState.Play, AppManager.GState);
        host.Hit("Wall");
        host.Hit("Wall");
        Assert.Equal(AppManager.GameState.Crashed, AppManager.GState);
        Assert.Equal(1, Count("ads: interstitial"));
        Assert.Contains("label Crashed", Gui);
        Assert.DoesNotContain("next-btn", Gui);

        // Restart reloads the Cones scene back at the level 1 preview, and Play works from there
        // again.
        TapRestart();
        host.Wait(0.1f);
        Assert.Equal("Cones", Application.loadedLevelName);
        Assert.True(AppManager.IS_Trailer_Playing);
        Assert.Contains("label Level\\n1", Gui);
        Play();
        Assert.Equal(AppManager.GameState.Play, AppManager.GState);
    }

    [Fact]
    public void CompletionUnlocksScoresPostsABetterBestAndNextOpensTheNextLevel()
    {
        OpenLevel(2);
        Play();
        // The finish trigger is entered twice. The single score post and the unlock count of 2
        // show that the second entry is not counted again.
        host.Enter("LevelComplete");
        host.Enter("LevelComplete");
        Assert.Equal(AppManager.GameState.Completed, AppManager.GState);
        // Completing level 1 stores 2 under the mode and car key as the highest open level. The
        // level's own key keeps the score of 99.
        Assert.Equal(2, PlayerPrefs.GetInt("Cones_Aventador", 1));
        Assert.Equal(99, PlayerPrefs.GetInt("Cones_Aventador_Level_1", 0));
        Assert.Equal(1, Count("play games: score 99 on LEADERBOARD_CONES_LEVEL1_ID"));
        Assert.Contains("label Success", Gui);

        // After a restart and a ten-second wait, the second finish scores 89. The prefs keep 89,
        // but the post count stays at one, since 89 does not beat 99.
        TapRestart();
        host.Wait(10);
        Play();
        host.Enter("LevelComplete");
        Assert.Equal(89, PlayerPrefs.GetInt("Cones_Aventador_Level_1", 0));
        Assert.Equal(1, Count("play games: score"));
        Assert.Equal(2, PlayerPrefs.GetInt("Cones_Aventador", 1));

        // Next loads level 2's preview, and its Play button is shown because level 2 is now open.
        TapNext();
        host.Wait(0.1f);
        Assert.Equal(2, AppManager.getCurrentLevel());
        Assert.Contains("label Level\\n2", Gui);
        Assert.Contains("button play-off-b at 0.85,0.8", Gui);
    }
}
