/*
 * Lets a text command stream play the game by driving UnityPlayer directly. The constructor
 * restores every static to its first value, registers a builder for each scene name, loads the
 * main menu and runs one frame. Run splits a line into words and calls one action. Most actions
 * put touches, keys, contacts or positions into UnityPlayer, run one or more frames through Frame,
 * and then clear the input they added. The scene builders only create GameObjects and components
 * and wire the public fields the scripts read. Show gathers the scene, the GUI lines, AppManager's
 * state, the car's controls and the prefs into one report.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using UnityEngine;

/// <summary>
/// Does the Unity player's part: registers the game's scenes, builds each in code with just the
/// objects and components the scripts look up or are handed, starts "MainMenu" at 1280x720, and
/// plays a player's commands as frames. X and Y are fractions of the screen from its top left.
/// </summary>
public class Host
{
    /// <summary>
    /// These are the same names, in the same order, as CarSelection's grid. BuildLevelScene makes
    /// one prefab per name, in this order, for SmoothFollow.CarsArray.
    /// </summary>
    private static readonly string[] CarTags = { "Aventador", "Lingo", "Lolvo", "Houdu GT", "Ferrociari", "Sky Diver" };

    private readonly TextWriter output;
    /// <summary>
    /// Counts up for the whole Host and is never reset, so every tap or hold gets a new finger id
    /// even after earlier touches are removed.
    /// </summary>
    private int nextFingerId;

    public bool HasQuit { get; private set; }

    /// <summary>
    /// A new Host is a new run of the game: the scripts' and the engine's statics start as in a
    /// fresh process.
    /// </summary>
    public Host(TextWriter output)
    {
        // Runs first, so the output, screen size and scenes set below go onto the freshly restored
        // statics.
        NewRun();
        this.output = output;
        UnityPlayer.output = output;
        UnityPlayer.width = 1280;
        UnityPlayer.height = 720;
        Register("MainMenu", BuildMainMenu);
        Register("ParkingModes", BuildParkingModes);
        Register("Car-Selection", BuildCarSelection);
        Register("Levels", BuildLevels);
        // Each park mode's name is also its level scene's name, so all four names share one
        // builder.
        foreach (string mode in new[] { AppManager.Blocks_Value, AppManager.Cars_Value, AppManager.Cones_Value, AppManager.Plaza_Value })
        {
            Register(mode, BuildLevelScene);
        }
        // LoadLevel only records the pending scene; the frame that follows is what loads it.
        Load("MainMenu");
        Frame();
    }

    /// <summary>
    /// Runs one command line; false once the game has quit.
    /// </summary>
    public bool Run(string line)
    {
        // Splitting on spaces and dropping empty entries makes repeated spaces harmless; a blank
        // line runs no frame.
        string[] words = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0) return !HasQuit;
        // The words after the command, joined again with single spaces, so a name with spaces such
        // as "Houdu GT" survives.
        string rest = string.Join(" ", words.Skip(1));
        switch (words[0])
        {
            // If a coordinate is missing, or float.Parse cannot read it, the exception leaves Run.
            case "tap": Tap(Number(words[1]), Number(words[2])); break;
            case "hold": Hold(Number(words[1]), Number(words[2])); break;
            case "release": Release(); break;
            case "key": Key(rest); break;
            case "wait": Wait(Number(words[1])); break;
            case "enter": Enter(rest); break;
            case "hit": Hit(rest); break;
            case "move":
                // The last two words are X and Z and everything between is the name: in "move
                // Houdu GT 3 4", the words "Houdu GT" become the name, X is 3 and Z is 4.
                Move(string.Join(" ", words.Skip(1).Take(words.Length - 3)), Number(words[words.Length - 2]), Number(words[words.Length - 1]));
                break;
            case "load": Load(rest); break;
            case "show": output.Write(Show()); break;
            // A quit by command prints nothing; only a quit asked by the game is reported, by
            // Frame.
            case "quit": HasQuit = true; break;
            default: output.WriteLine("unknown command: " + line); break;
        }
        return !HasQuit;
    }

    /// <summary>A finger down and up at X,Y: two frames.</summary>
    public void Tap(float x, float y)
    {
        // The touch is Began during the first frame and Ended during the second, and is then
        // removed. Scripts therefore see one press and one release.
        int index = AddTouch(x, y);
        Frame();
        SetPhase(index, TouchPhase.Ended);
        Frame();
        UnityPlayer.touches.RemoveAt(index);
    }

    /// <summary>Another finger down at X,Y until Release.</summary>
    public void Hold(float x, float y)
    {
        int index = AddTouch(x, y);
        Frame();
        // Began for one frame, then Stationary on every later frame until Release, as a resting
        // finger reports.
        SetPhase(index, TouchPhase.Stationary);
    }

    /// <summary>Lifts every finger.</summary>
    public void Release()
    {
        // Every finger ends in the same frame, and the ended touches are still in the list during
        // that frame. They are cleared only after it.
        for (int i = 0; i < UnityPlayer.touches.Count; i++) SetPhase(i, TouchPhase.Ended);
        Frame();
        UnityPlayer.touches.Clear();
    }

    public void Key(string name)
    {
        // Enum.Parse here is case-sensitive and throws on a name KeyCode lacks. The key counts as
        // down for exactly one frame.
        UnityPlayer.keys.Add((KeyCode)Enum.Parse(typeof(KeyCode), name));
        Frame();
        UnityPlayer.keys.Clear();
    }

    public void Wait(float seconds)
    {
        // The frame count is seconds divided by the frame time, rounded. At a delta of 0.02, "wait
        // 1" runs 50 frames; zero or a negative time runs none.
        for (int i = 0; i < Math.Round(seconds / UnityPlayer.deltaTime); i++) Frame();
    }

    /// <summary>The car enters the trigger of the object NAME.</summary>
    public void Enter(string name)
    {
        // Delivers the trigger as physics would, passing the named object's Collider. The name
        // must match an object that carries one.
        Car().SendMessage("OnTriggerEnter", GameObject.Find(name).GetComponent<Collider>());
        Frame();
    }

    /// <summary>The car hits an object tagged TAG.</summary>
    public void Hit(string tag)
    {
        // Picks the first scene object with that tag that also has a Collider; First throws if
        // there is none.
        GameObject obstacle = UnityPlayer.SceneObjects().First(o => o.tag == tag && o.GetComponent<Collider>() != null);
        Car().SendMessage("OnCollisionEnter", new Collision(obstacle.GetComponent<Collider>()));
        Frame();
    }

    public void Move(string name, float x, float z)
    {
        Transform moved = GameObject.Find(name).transform;
        // Only X and Z change, and the object's height is kept.
        moved.position = new Vector3(x, moved.position.y, z);
        Frame();
    }

    public void Load(string scene)
    {
        Application.LoadLevel(scene);
        Frame();
    }

    /// <summary>
    /// The scene, the GUI lines of the last frame, AppManager's state, the car and the PlayerPrefs.
    /// </summary>
    public string Show()
    {
        // The invariant culture makes "0.##" print a dot as the decimal point under any locale.
        StringWriter text = new StringWriter(CultureInfo.InvariantCulture);
        text.WriteLine("scene " + Application.loadedLevelName);
        foreach (string line in UnityPlayer.gui) text.WriteLine("  " + line);
        text.WriteLine("mode {0}, car {1}, level {2}, state {3}, preview {4}", AppManager.getParkMode(), AppManager.getCarTag(),
            AppManager.getCurrentLevel(), AppManager.GState, AppManager.IS_Trailer_Playing);
        GameObject car = Car();
        // If the scene has no car, or the car lacks PlayerCar_Script, the car line is left out.
        PlayerCar_Script script = car == null ? null : car.GetComponent<PlayerCar_Script>();
        if (script != null)
        {
            text.Write("car {0}: gear {1}, lights left {2} right {3}, wheels", car.name, script.CurrentGear,
                Lit(car, "LeftIndicator"), Lit(car, "RightIndicator"));
            foreach (WheelCollider wheel in script.CarWheelColliders)
            {
                // Adding 0f turns a negative zero into a positive one, so an idle wheel prints 0
                // rather than -0.
                text.Write(" [motor {0:0.##} brake {1:0.##} steer {2:0.##}]", wheel.motorTorque + 0f, wheel.brakeTorque + 0f, wheel.steerAngle + 0f);
            }
            text.WriteLine();
        }
        text.WriteLine("prefs " + string.Join(", ", UnityPlayer.prefs.Select(p => p.Key + "=" + p.Value)));
        return text.ToString();
    }

    /// <summary>The player's car in a level scene.</summary>
    public GameObject Car()
    {
        // BuildCar tags each prefab with its own name, so this finds the car AppManager has
        // chosen. In scenes without it, Show checks for a null result.
        return GameObject.FindGameObjectWithTag(AppManager.getCarTag());
    }

    private static string Lit(GameObject car, string indicator)
    {
        // The indicator children come from BuildCar. An indicator counts as lit while its Renderer
        // is enabled.
        return car.transform.FindChild(indicator).GetComponent<Renderer>().enabled ? "on" : "off";
    }

    private void Frame()
    {
        UnityPlayer.Frame();
        // Checking HasQuit makes the game's quit print only once, however many frames run after
        // it.
        if (UnityPlayer.quit && !HasQuit)
        {
            HasQuit = true;
            output.WriteLine("quit");
        }
    }

    private int AddTouch(float x, float y)
    {
        Touch touch = new Touch();
        touch.fingerId = nextFingerId++;
        // Commands give fractions from the top left, while touches are pixels from the bottom
        // left, so Y is flipped. For example, 0.25, 0.1 at 1280x720 gives 320, 648.
        touch.position = new Vector2(x * UnityPlayer.width, (1 - y) * UnityPlayer.height);
        touch.phase = TouchPhase.Began;
        UnityPlayer.touches.Add(touch);
        return UnityPlayer.touches.Count - 1;
    }

    private static void SetPhase(int index, TouchPhase phase)
    {
        // Touch is a struct, so the phase is changed on a copy that is written back. Assigning to
        // the list element's field would not compile.
        Touch touch = UnityPlayer.touches[index];
        touch.phase = phase;
        UnityPlayer.touches[index] = touch;
    }

    private static float Number(string word)
    {
        // The invariant culture makes "0.5" parse the same under any locale.
        return float.Parse(word, CultureInfo.InvariantCulture);
    }

    private void Register(string scene, Action build)
    {
        // Wraps each builder so that every load first prints "scene NAME".
        UnityPlayer.RegisterScene(scene, () => {
            output.WriteLine("scene " + scene);
            build();
        });
    }

    /// <summary>
    /// The scripts' statics as a fresh process has them: values, strings, arrays they never change,
    /// and the singletons they make on first use.
    /// </summary>
    private static Dictionary<FieldInfo, object> sFirstValues;

    private static void NewRun()
    {
        // The first call records the first values; every call, the first included, writes them
        // back. A later Host therefore starts from what the first one found.
        if (sFirstValues == null)
        {
            sFirstValues = new Dictionary<FieldInfo, object>();
            foreach (Type type in typeof(AppManager).Assembly.GetTypes())
            {
                // Open generic types have no static values to read, and compiler-generated types
                // hold the compiler's own helpers, so both are skipped.
                if (type.IsGenericTypeDefinition || type.IsDefined(typeof(CompilerGeneratedAttribute), false)) continue;
                foreach (FieldInfo field in type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    // Constants and readonly fields are left out, so only assignable statics are
                    // recorded and restored.
                    if (!field.IsLiteral && !field.IsInitOnly) sFirstValues[field] = field.GetValue(null);
                }
            }
        }
        foreach (KeyValuePair<FieldInfo, object> first in sFirstValues) first.Key.SetValue(null, first.Value);
        UnityPlayer.NewRun();
    }

    private static GameObject Child(GameObject parent, string name, Vector3 position)
    {
        GameObject child = new GameObject(name);
        child.transform.parent = parent.transform;
        child.transform.position = position;
        return child;
    }

    private static void BuildMainMenu()
    {
        GameObject menu = new GameObject("MainMenu");
        menu.AddComponent<AudioSource>();
        menu.AddComponent<MainMenu>();
    }

    private static void BuildParkingModes()
    {
        GameObject cp = new GameObject("CP");
        GameObject camera = new GameObject("Main Camera");
        camera.transform.position = new Vector3(0, 6, -15);
        camera.AddComponent<AudioSource>();
        ParkingModes modes = camera.AddComponent<ParkingModes>();
        modes.CP = cp.transform;
        // The four mode objects follow AppManager's park mode order: Blocks, Cars, Cones, Plaza.
        modes.ParkModes = new[] { "BlockMode", "CarMode", "ConeMode", "PlazaMode" }.Select(name => new GameObject(name)).ToArray();
        // Resources.Load gives null when no file matches, so this array can hold nulls.
        modes.ParkingModeTexture = new[] { "block", "car", "cone", "plaza" }.Select(name => (Texture)Resources.Load(name)).ToArray();
    }

    private static void BuildCarSelection()
    {
        GameObject screen = new GameObject("CarSelection");
        screen.AddComponent<AudioSource>();
        screen.AddComponent<CarSelection>();
    }

    private static void BuildLevels()
    {
        GameObject screen = new GameObject("Levels");
        screen.AddComponent<AudioSource>();
        GUITexture background = screen.AddComponent<GUITexture>();
        // The same GUITexture sits on the object and is handed to Levels as its field.
        screen.AddComponent<Levels>().gui_Texture = background;
    }

    /// <summary>
    /// A level scene: 30 level objects with their "start", the park area and its LevelComplete
    /// trigger, a wall and a road, a barrier pole, an AI car, the sun, and the camera with the six
    /// car prefabs.
    /// </summary>
    private static void BuildLevelScene()
    {
        // Makes one object per level, Level1 to Level30. Each has a "start" child one unit further
        // along X, so Level5's start sits at (4, 0, -20).
        GameObject[] levels = new GameObject[AppManager.Total_Games_Levels];
        for (int i = 0; i < levels.Length; i++)
        {
            levels[i] = new GameObject("Level" + (i + 1));
            Child(levels[i], "start", new Vector3(i, 0, -20));
        }
        GameObject parkingCenter = new GameObject("ParkingCenter");
        new GameObject("parkarea");
        new GameObject("LevelComplete").AddComponent<Collider>();
        GameObject wall = new GameObject("Wall");
        // Hit finds its obstacle by tag, here "Wall" or "Path", and only among objects with a
        // Collider.
        wall.tag = "Wall";
        wall.AddComponent<Collider>();
        GameObject road = new GameObject("Road");
        road.tag = "Path";
        road.AddComponent<Collider>();

        GameObject pole = new GameObject("Pole");
        pole.transform.position = new Vector3(0, 0, -5);
        pole.AddComponent<PoleScript>();

        GameObject aiTarget = new GameObject("AITarget");
        aiTarget.transform.position = new Vector3(30, 0, 60);
        GameObject aiCar = new GameObject("AICar");
        aiCar.transform.position = new Vector3(30, 0, 0);
        NavMeshAgent agent = aiCar.AddComponent<NavMeshAgent>();
        AICar ai = aiCar.AddComponent<AICar>();
        ai.Player = agent;
        ai.target = aiTarget.transform;

        Light sun = new GameObject("Directional_Light").AddComponent<Light>();

        GameObject camera = new GameObject("Camera");
        camera.transform.position = new Vector3(0, 10, -40);
        SmoothFollow follow = camera.AddComponent<SmoothFollow>();
        // SmoothFollow receives the six prefabs, the level objects, the parking centre and the
        // light as fields.
        follow.CarsArray = CarTags.Select(BuildCar).ToArray();
        follow.mLevel = levels;
        follow.ParkingCenter = parkingCenter.transform;
        follow.Directional_Light = sun;
    }

    /// <summary>
    /// A car prefab named and tagged after its tag, with its wheels, indicators, front light and
    /// the paint renderer that SmoothFollow.selectPlayerCar colours for that tag.
    /// </summary>
    private static GameObject BuildCar(string tag)
    {
        GameObject car = new GameObject(tag);
        car.tag = tag;
        car.AddComponent<Rigidbody>();
        car.AddComponent<AudioSource>();
        WheelCollider[] wheels = new WheelCollider[4];
        // Wheels 0 and 1 sit at z 1.5 and wheels 2 and 3 at z -1.5, with the left wheel of each
        // pair at x -1 and the right at x 1.
        Vector3[] wheelPositions = { new Vector3(-1, 0, 1.5f), new Vector3(1, 0, 1.5f), new Vector3(-1, 0, -1.5f), new Vector3(1, 0, -1.5f) };
        for (int i = 0; i < wheels.Length; i++)
        {
            GameObject wheel = Child(car, "Wheel" + i, wheelPositions[i]);
            Child(wheel, "WheelMesh" + i, wheelPositions[i]);
            wheels[i] = wheel.AddComponent<WheelCollider>();
        }
        PlayerCar_Script script = car.AddComponent<PlayerCar_Script>();
        script.CarWheelColliders = wheels;
        script.GearRatio = new[] { 4.31f, 2.71f, 1.88f, 1.41f, 1.13f, 0.93f };
        car.AddComponent<TouchSteering>();
        Child(car, "LeftIndicator", Vector3.zero).AddComponent<Renderer>();
        Child(car, "RightIndicator", Vector3.zero).AddComponent<Renderer>();
        Child(car, "FrontLight", Vector3.zero).AddComponent<Light>();
        // The paint renderer goes where each car's colouring looks for it. Lingo and Lolvo get
        // three materials on their body, and Ferrociari uses the car's own Renderer.
        if (tag == "Aventador")
        {
            Child(car, "polySurface4", Vector3.zero).AddComponent<Renderer>();
        }
        else if (tag == "Lingo" || tag == "Lolvo")
        {
            Child(car, "Car_Body_LOD0", Vector3.zero).AddComponent<Renderer>().materials = new[] { new Material(), new Material(), new Material() };
        }
        else if (tag == "Ferrociari")
        {
            car.AddComponent<Renderer>();
        }
        else
        {
            Child(car, "car_body", Vector3.zero).AddComponent<Renderer>();
        }
        UnityPlayer.Prefab(car);
        return car;
    }
}
