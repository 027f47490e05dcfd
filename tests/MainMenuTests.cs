/*
 * Checks the main menu's buttons, keys and sign-in through taps on the drawn GUI and the text each
 * action prints. Each test starts from a fresh run on the menu, and counts over the printed output
 * show whether something happened once or more.
 */
using UnityEngine;
using Xunit;

/// <summary>The main menu.</summary>
public class MainMenuTests : PlayerTest
{
    [Fact]
    public void SignsInOnceARunNotOnComingBack()
    {
        // Sign-in happens once on start. Going to the mode screen and back with Escape does not
        // sign in again.
        Assert.Equal(1, Count("play games: signed in"));
        host.Tap(0.895f, 0.51f);
        host.Key("Escape");
        host.Wait(0.1f);
        Assert.Equal("MainMenu", Application.loadedLevelName);
        Assert.Equal(1, Count("play games: signed in"));
    }

    [Fact]
    public void PlayLoadsTheModeScreenDrawingTheLoadingTexture()
    {
        // The loading texture is drawn in the same step that the mode screen is loaded.
        host.Tap(0.895f, 0.51f);
        Assert.Contains("texture loading", Gui);
        Assert.Equal("ParkingModes", Application.loadedLevelName);
    }

    [Fact]
    public void RateShowsThePreloadedInterstitialWithTheDemoPurchaseHandler()
    {
        host.Tap(0.89f, 0.73f);
        Assert.Equal(1, Count("ads: interstitial ca-app-pub-XXXXXXXXXXXXXXXX/XXXXXXXXXX shown, purchases by DefaultGoogleMobileAdsDemoHandler"));
    }

    [Fact]
    public void ExitAndEscapeQuit()
    {
        // Exit quits and prints "quit" last. A second, fresh host shows that Escape on the menu
        // also quits.
        host.Tap(0.89f, 0.9f);
        Assert.True(host.HasQuit);
        Assert.EndsWith("quit\n", Printed.Replace("\r", ""));

        Host again = new Host(output);
        again.Key("Escape");
        Assert.True(again.HasQuit);
    }

    [Fact]
    public void TheTwoPlayGamesButtonsOpenTheScreensTheirIconsShow()
    {
        host.Tap(0.9f, 0.1f);
        Assert.Contains("play games: achievements: none", Printed);
        Assert.DoesNotContain("leaderboards", Printed);
        host.Tap(0.75f, 0.1f);
        Assert.Contains("play games: leaderboards: none", Printed);
    }

    [Fact]
    public void TheSoundToggleMutesTheMenuOnTheNextUpdate()
    {
        AudioSource audio = GameObject.Find("MainMenu").GetComponent<AudioSource>();
        // The flag and the icon change at once, but the menu's audio is muted or unmuted only on a
        // later update.
        host.Tap(0.14f, 0.14f);
        Assert.False(MainMenu.IsSoundOn);
        Assert.Contains("texture soundoff", Gui);
        host.Wait(0.1f);
        Assert.True(audio.mute);
        host.Tap(0.14f, 0.14f);
        host.Wait(0.1f);
        Assert.False(audio.mute);
        Assert.Contains("texture soundon", Gui);
    }

    [Fact]
    public void AHeldTouchInsetsTheButtonUnderItUntilEveryFingerLifts()
    {
        // A held touch draws the button inset. A second finger elsewhere keeps it inset, and only
        // after every finger lifts is it drawn at its full rect again.
        host.Hold(0.75f, 0.1f);
        Assert.Contains("button leaderboard at 0.7,0.03 0.12x0.21", Gui);
        host.Hold(0.1f, 0.5f);
        host.Wait(0.1f);
        Assert.Contains("button leaderboard at 0.7,0.03 0.12x0.21", Gui);
        host.Release();
        host.Wait(0.1f);
        Assert.Contains("button leaderboard at 0.69,0.02 0.13x0.22", Gui);
    }
}
