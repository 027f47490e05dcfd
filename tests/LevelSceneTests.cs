/*
 * Covers the level scene before and around play: the preview's level switching and lock state,
 * each car's paint slot, the light toggle, the camera views, the barrier pole and the AI car. Each
 * test opens a level through the shared helpers and then reads scene objects, statics and drawn
 * GUI lines. Several checks move objects directly with the host and wait for the scripts' next
 * updates to react.
 */
using UnityEngine;
using Xunit;

/// <summary>The level preview, Play and the camera, and the scenery.</summary>
public class LevelSceneTests : PlayerTest
{
    [Fact]
    public void ThePreviewShowsTheLevelItsCarAtTheStartAndPlayOnlyWhenUnlocked()
    {
        // The preview places the chosen car at (0, 0, -20), facing 90 degrees, with its driving
        // script off until Play.
        OpenLevel(2);
        Assert.Contains("label Level\\n1", Gui);
        Assert.Contains("button play-off-b at 0.85,0.8", Gui);
        Assert.NotNull(GameObject.Find("Level1"));
        Assert.Null(GameObject.Find("Level2"));
        GameObject car = GameObject.Find("Aventador(Clone)");
        Assert.Equal(new Vector3(0, 0, -20), car.transform.position);
        Assert.Equal(90, car.transform.eulerAngles.y, 2);
        Assert.False(car.GetComponent<PlayerCar_Script>().enabled);

        // The preview's right arrow moves to level 2. That level is still locked, so a lock
        // texture replaces Play.
        host.Tap(0.56f, 0.87f);
        host.Wait(0.1f);
        Assert.Contains("label Level\\n2", Gui);
        Assert.Contains("texture locked at 0.8,0.2", Gui);
        Assert.DoesNotContain("button play-off-b", Gui);
        Assert.NotNull(GameObject.Find("Level2"));
        // Each level has its own start, and this car is swapped rather than added: only one object
        // with the car's tag remains.
        Assert.Equal(new Vector3(1, 0, -20), host.Car().transform.position);
        Assert.Single(UnityPlayer.SceneObjects(), o => o.tag == "Aventador");

        // Two left taps from level 2 stop at level 1, so the index never goes below 1. Thirty
        // right taps stop at the last level.
        host.Tap(0.42f, 0.87f);
        host.Tap(0.42f, 0.87f);
        Assert.Equal(1, AppManager.getCurrentLevel());
        for (int i = 0; i < 30; i++) host.Tap(0.56f, 0.87f);
        Assert.Equal(AppManager.Total_Games_Levels, AppManager.getCurrentLevel());
    }

    /// <summary>
    /// Each car cell paints a different child renderer and material slot. A null part means the
    /// paint goes on the car's own root renderer.
    /// </summary>
    [Theory]
    [InlineData(0, "polySurface4", 0)]
    [InlineData(1, "Car_Body_LOD0", 1)]
    [InlineData(2, "Car_Body_LOD0", 2)]
    [InlineData(3, "car_body", 0)]
    [InlineData(4, null, 0)]
    [InlineData(5, "car_body", 0)]
    public void EachCarTakesThePaintOnItsOwnPartAndSlot(int carCell, string part, int slot)
    {
        AppManager.CarColor = Color.red;
        OpenLevel(1, carCell);
        Transform car = host.Car().transform;
        // The paint color is set from the menus' static color before the level opens, and the test
        // reads it back on the chosen slot.
        Renderer paint = (part == null ? car : car.FindChild(part)).GetComponent<Renderer>();
        Assert.Equal(Color.red, paint.materials[slot].color);
    }

    [Fact]
    public void TheLightToggleSetsAmbientLightTheSunAndTheCarsFrontLight()
    {
        OpenLevel(0);
        Light sun = GameObject.Find("Directional_Light").GetComponent<Light>();
        Assert.Equal(0.6f, sun.intensity);
        Assert.Null(GameObject.Find("FrontLight"));
        // The toggle dims the ambient light to black and the sun from 0.6 to 0.2, and it adds the
        // car's front light. A second tap sets the ambient light to gray and removes the front
        // light.
        host.Tap(0.915f, 0.18f);
        Assert.Equal(Color.black, RenderSettings.ambientLight);
        Assert.Equal(0.2f, sun.intensity);
        Assert.NotNull(GameObject.Find("FrontLight"));
        Assert.Contains("texture light-off", Gui);
        host.Tap(0.915f, 0.18f);
        Assert.Equal(Color.gray, RenderSettings.ambientLight);
        Assert.Null(GameObject.Find("FrontLight"));
    }

    [Fact]
    public void PlayHandsTheCarToThePlayerAndTheCameraFollowsIt()
    {
        OpenLevel(2);
        Transform camera = GameObject.Find("Camera").transform;
        Vector3 orbit = camera.position;
        // During the preview the camera orbits, so its position changes within a second.
        host.Wait(1);
        Assert.NotEqual(orbit, camera.position);

        Play();
        Assert.False(AppManager.IS_Trailer_Playing);
        Assert.True(CarScript.enabled);
        Assert.True(host.Car().GetComponent<TouchSteering>().enabled);
        // The car is moved to (5, 0, 5) while facing +x. The follow camera settles 10 behind it,
        // at x = -5 and z = 5, matching the distance slider's value of 10.
        host.Move("Aventador(Clone)", 5, 5);
        host.Wait(0.1f);
        Assert.Equal(-5, camera.position.x, 2);
        Assert.Equal(5, camera.position.z, 2);
        Assert.Contains("slider 10 at 0.18", Gui);
    }

    [Fact]
    public void TheCameraButtonCyclesTheViewsAndTheSliderSetsHeightOnlyInTheTopView()
    {
        OpenLevel(2);
        Play();
        // Each tap on the camera button moves to the next view. The slider shows 10 for the first,
        // 22 in the top view and 15 in the third.
        host.Tap(0.93f, 0.06f);
        Assert.Contains("slider 10 at 0.18", Gui);
        host.Tap(0.93f, 0.06f);
        Assert.Contains("slider 22 at 0.18", Gui);
        // In the top view the slider drives height, lowering it from 22 to 21, while distance
        // stays at 10. In the third view the same hold changes distance instead and leaves height
        // at 10.
        host.Hold(0.275f, 0.06f);
        host.Release();
        Assert.Equal(21, GameObject.Find("Camera").GetComponent<SmoothFollow>().height, 2);
        Assert.Equal(10, SmoothFollow.distance);

        host.Tap(0.93f, 0.06f);
        Assert.Contains("slider 15 at 0.18", Gui);
        host.Hold(0.275f, 0.06f);
        host.Release();
        Assert.Equal(16, SmoothFollow.distance, 2);
        Assert.Equal(10, GameObject.Find("Camera").GetComponent<SmoothFollow>().height);
    }

    [Fact]
    public void TheBarrierPoleLiftsWhileTheCarIsNearAndLowersAfter()
    {
        OpenLevel(1);
        Transform pole = GameObject.Find("Pole").transform;
        host.Wait(1);
        Assert.Equal(0, pole.eulerAngles.x, 2);
        // With the car at z = -8 the pole rises to between 30 and 90 degrees within a second.
        // Moving the car to z = -30 starts lowering it, and a second later it is below half its
        // lifted angle.
        host.Move("Aventador(Clone)", 0, -8);
        host.Wait(1);
        float lifted = pole.eulerAngles.x;
        Assert.InRange(lifted, 30, 90);
        host.Move("Aventador(Clone)", 0, -30);
        host.Wait(1);
        Assert.InRange(pole.eulerAngles.x, 1, lifted / 2);
    }

    [Fact]
    public void TheAICarShuttlesBetweenItsEndsAndTheResetPutsItBack()
    {
        OpenLevel(3);
        Transform target = GameObject.Find("AITarget").transform;
        // Near one end of its run, the AI car's target jumps to the other end. The agent's
        // destination follows within a frame or so.
        host.Move("AICar", 30, 57);
        Assert.Equal(new Vector3(30, 0, 0), target.position);
        host.Wait(0.1f);
        Assert.Equal(target.position, GameObject.Find("AICar").GetComponent<NavMeshAgent>().destination);
        host.Move("AICar", 30, 3);
        Assert.Equal(new Vector3(30, 0, 60), target.position);

        // A second copy is placed at (50, 0, 0). Setting the reset flag sends each AI car back to
        // its own start, at (30, 0, 0) and (50, 0, 0), and the flag is cleared once that is done.
        GameObject second = (GameObject)Object.Instantiate(GameObject.Find("AICar"), new Vector3(50, 0, 0), Quaternion.identity);
        host.Wait(0.1f);
        host.Move("AICar", 30, 30);
        second.transform.position = new Vector3(50, 0, 30);
        AICar.Is_Reset_ParkMode = true;
        host.Wait(0.1f);
        Assert.Equal(new Vector3(30, 0, 0), GameObject.Find("AICar").transform.position);
        Assert.Equal(new Vector3(50, 0, 0), second.transform.position);
        Assert.False(AICar.Is_Reset_ParkMode);
    }
}
