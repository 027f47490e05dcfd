using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

// The engine stand-in is static, as Unity's API is: one run at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test is a new run of the game through the host, played with a player's taps, holds, keys
/// and waits; where to tap is read off the GUI rects the scripts draw.
/// </summary>
public abstract class PlayerTest : IDisposable
{
    protected readonly StringWriter output = new StringWriter();
    protected readonly Host host;

    protected PlayerTest()
    {
        host = new Host(output);
    }

    /// A script that throws is logged by the player and fails the test.
    public void Dispose()
    {
        Assert.True(UnityPlayer.exceptions == 0, output.ToString());
    }

    protected string Printed { get { return output.ToString(); } }

    protected int Count(string text)
    {
        return Regex.Matches(Printed, Regex.Escape(text)).Count;
    }

    protected string Gui { get { return string.Join("\n", UnityPlayer.gui); } }

    protected int Drawn(string line)
    {
        return UnityPlayer.gui.Count(l => l.StartsWith(line));
    }

    /// From the main menu: the mode's cell (0 Block, 1 Car, 2 Cone, 3 Plaza), the car's cell in the
    /// car choice (0 Aventador, 1 Lingo, ...), then the level list.
    protected void OpenLevelList(int mode, int car = 0)
    {
        host.Tap(0.895f, 0.51f);
        host.Tap(0.35f + 0.1f * mode, 0.9f);
        host.Tap(0.9f, 0.89f);
        host.Tap(0.23f + 0.267f * (car % 3), car < 3 ? 0.37f : 0.52f);
        host.Tap(0.9f, 0.89f);
        host.Wait(0.1f);
    }

    /// A level on the list's page: four a row, three rows.
    protected void TapLevel(int level)
    {
        int cell = (level - 1) % 12;
        host.Tap(0.21f + 0.2f * (cell % 4), 0.27f + 0.21f * (cell / 4));
    }

    protected void OpenLevel(int mode, int car = 0)
    {
        OpenLevelList(mode, car);
        TapLevel(1);
        host.Wait(0.1f);
    }

    /// Play on the level preview, then a moment for the car to start.
    protected void Play()
    {
        host.Tap(0.9f, 0.89f);
        host.Wait(0.5f);
    }

    protected void TapNext() { host.Tap(0.4f, 0.56f); }
    protected void TapResume() { host.Tap(0.4f, 0.56f); }
    protected void TapRestart() { host.Tap(0.48f, 0.56f); }
    protected void TapLevels() { host.Tap(0.56f, 0.56f); }

    protected PlayerCar_Script CarScript { get { return host.Car().GetComponent<PlayerCar_Script>(); } }

    protected WheelCollider Wheel(int index)
    {
        return CarScript.CarWheelColliders[index];
    }
}
