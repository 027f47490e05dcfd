/*
 * Walks the screens between the main menu and a level: the mode screen, the car choice and the
 * paged level list. It checks what each screen shows and where Escape and its buttons lead. The
 * level-list checks count drawn GUI lines, so the per-mode, per-car unlock keys and the star bands
 * show up as counts of locked, unlocked and star textures.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The mode screen, the car choice and the level list.</summary>
public class ScreensTests : PlayerTest
{
    [Fact]
    public void TheModeScreenCirclesItsModelShowsOnlyThePickedModeAndLoadsTheBannerOnce()
    {
        host.Tap(0.895f, 0.51f);
        host.Wait(0.1f);
        // The banner is loaded on the mode screen's arrival. Picking a mode later still leaves the
        // count at one.
        Assert.Equal(1, Count("ads: banner ca-app-pub-XXXXXXXXXXXXXXXX/XXXXXXXXXX (Banner) loaded at the top"));
        Transform camera = GameObject.Find("Main Camera").transform;
        Vector3 before = camera.position;
        // After a mode is picked, the camera moves for a second and keeps facing CP. Its forward
        // vector is compared with the normalized direction to CP within 0.01.
        host.Tap(0.55f, 0.9f);
        host.Wait(1);
        Assert.NotEqual(before, camera.position);
        Vector3 toCP = GameObject.Find("CP").transform.position - camera.position;
        Assert.True(Vector3.Distance(camera.forward, toCP * (1 / toCP.magnitude)) < 0.01f);

        Assert.Equal(AppManager.Cones_Value, AppManager.getParkMode());
        Assert.Contains("label Cones", Gui);
        Assert.Null(GameObject.Find("BlockMode"));
        Assert.NotNull(GameObject.Find("ConeMode"));
        Assert.Equal(1, Count("ads: banner"));

        host.Tap(0.9f, 0.89f);
        Assert.Equal("Car-Selection", Application.loadedLevelName);
        host.Key("Escape");
        Assert.Equal("ParkingModes", Application.loadedLevelName);
        host.Key("Escape");
        Assert.Equal("MainMenu", Application.loadedLevelName);
    }

    [Fact]
    public void TheChosenCarReachesTheLevelListAndTheLevelScene()
    {
        OpenLevel(2);
        Play();
        host.Enter("LevelComplete");
        TapLevels();

        // Escape from the level list returns to the car choice, and the cell at (0.5, 0.37) picks
        // Lingo. Progress is kept per mode and car, so Lingo's list has only level 1 open even
        // though Aventador finished it.
        host.Key("Escape");
        Assert.Equal("Car-Selection", Application.loadedLevelName);
        host.Tap(0.5f, 0.37f);
        Assert.Equal("Lingo", AppManager.getCarTag());
        host.Tap(0.9f, 0.89f);
        host.Wait(0.1f);
        Assert.Equal(1, Drawn("button unlocked-off"));

        TapLevel(1);
        Play();
        GameObject car = GameObject.Find("Lingo(Clone)");
        // Lingo's body has its center of mass lowered to y = -0.8 once play starts.
        Assert.Equal(-0.8f, car.GetComponent<Rigidbody>().centerOfMass.y);
    }

    [Fact]
    public void ACompletedLevelUnlocksTheNextAndShowsStarsByTheSecondsLeft()
    {
        OpenLevelList(2);
        // At first only level 1 is open, and its three off stars are the only stars drawn.
        Assert.Equal(1, Drawn("button unlocked-off"));
        Assert.Equal(3, Drawn("texture off-stars"));
        TapLevel(1);
        Assert.Equal("Cones", Application.loadedLevelName);
        Play();
        host.Enter("LevelComplete");
        TapLevels();
        host.Wait(0.1f);

        // After finishing level 1 at full time, it draws three on stars. Level 2 opens with three
        // off stars, and the page's ten other cells stay locked.
        Assert.Equal(2, Drawn("button unlocked-off"));
        Assert.Equal(10, Drawn("button locked"));
        Assert.Equal(3, Drawn("texture on-stars"));
        Assert.Equal(3, Drawn("texture off-stars"));
    }

    [Fact]
    public void TheListAndThePreviewShowTheSameStarsForAScoreBetweenBands()
    {
        OpenLevel(2);
        Play();
        // Waiting 65 seconds leaves a score of 30 to 39. That score earns two stars, both in the
        // list's first two star positions and in the preview, which shows two on stars and one
        // off.
        host.Wait(65);
        host.Enter("LevelComplete");
        int score = PlayerPrefs.GetInt("Cones_Aventador_Level_1", 0);
        Assert.InRange(score, 30, 39);
        TapLevels();
        host.Wait(0.1f);
        Assert.Equal(2, UnityPlayer.gui.Count(l => l.StartsWith("texture on-stars at 0.1") || l.StartsWith("texture on-stars at 0.2")));
        Assert.Equal(2, Drawn("texture on-stars"));

        TapLevel(1);
        host.Wait(0.1f);
        Assert.Equal(2, Drawn("texture on-stars"));
        Assert.Equal(1, Drawn("texture off-stars"));
    }

    [Fact]
    public void TheListPagesThroughThirtyLevelsAndGoesBack()
    {
        OpenLevelList(0);
        Assert.Contains("label 1 at", Gui);
        // Mode 0 starts with 11 locked cells on a page of 12. Page two is all locked, and page
        // three holds the last 6 of thirty levels. The extra taps past either end stay on the
        // first or last page.
        Assert.Equal(11, Drawn("button locked"));
        host.Tap(0.93f, 0.93f);
        Assert.Equal(12, Drawn("button locked"));
        host.Tap(0.93f, 0.93f);
        host.Tap(0.93f, 0.93f);
        Assert.Equal(6, Drawn("button locked"));
        host.Tap(0.06f, 0.87f);
        host.Tap(0.06f, 0.87f);
        host.Tap(0.06f, 0.87f);
        host.Wait(0.1f);
        Assert.Equal(1, Drawn("button unlocked-off"));
        // Level 2 is locked, so tapping it leaves the list open.
        TapLevel(2);
        Assert.Equal("Levels", Application.loadedLevelName);

        host.Key("Escape");
        Assert.Equal("Car-Selection", Application.loadedLevelName);
        host.Tap(0.9f, 0.89f);
        // The list's lower-left button goes straight to the main menu.
        host.Tap(0.15f, 0.95f);
        Assert.Equal("MainMenu", Application.loadedLevelName);
    }
}
