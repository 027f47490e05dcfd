/*
 * Drives a player car in a timed parking level: it turns steering, throttle and brake values into
 * wheel-collider torque, tracks touches, runs the countdown, and draws the driving controls and
 * the pause or result dialog. Start reads screen size, loads every texture, font and sound, sets
 * the level time limit for the current park mode, and resets the static flags. FixedUpdate does
 * the physics while AppManager.GState is Play and holds the car kinematic in any other state.
 * OnGUI draws the controls and counts down while playing, and shows a dialog for Pause, Completed,
 * Crashed or TimeOver. Collisions with anything not tagged "Path", entering the "LevelComplete"
 * trigger and reaching zero on the clock each set a new game state and end the run.
 */
using System;
using System.Collections;
using UnityEngine;

public class PlayerCar_Script : MonoBehaviour
{
    private float rotAngle;
    private Rect steeringArea;
    private GameObject mParkArea;
    /// <summary>
    /// Indexes 0 to 3 are read directly, so at least four colliders are needed. Wheels 0 and 1 are
    /// steered, and the wheel 0 and 1 rpm also drives the engine-RPM and gear logic.
    /// </summary>
    public WheelCollider[] CarWheelColliders;

    //Variables related to gui
    private Texture Starttexture;
    private Texture buttontexture;
    private Texture steeringTexture;

    //styles for gui
    public GUIStyle LabelStyle;
    public GUIStyle ForwardButtonStyle;

    public GUIStyle BrakeButtonStyle;

    public GUIStyle mParkTimerStyle;

    private float maximumAngle = 500f;
    private float wheelFreeSpeed = 300f;
    private float wheelTempAngle;
    private float wheelAngle;
    private Vector2 wheelCenter;
    private Vector2 touchPosition;
    /// <summary>
    /// Steering wheel draw area used by steeringHandler. It is static, so every instance shares it.
    /// </summary>
    private static Rect rect;
    private Vector2 deltaPivot = Vector2.zero;
    private Vector2 pos;
    private Vector2 pivot;

    /// <summary>
    /// The member name of the value passed to showDialog is drawn as the dialog title.
    /// </summary>
    public enum eDialogs
    {
        Success,
        Crashed,
        TimeOver,
        Paused
    };

    private Texture ForwardButtonNormalText;
    private Texture ForwardButtonActiveText;

    public Texture2D LevelDialogTexture;

    private Texture2D ParkingToggleBtn;
    private Texture2D ReverseToggleBtn;
    private Texture2D CameraButtonTexture;
    public GUIStyle RestartButtonStyle;
    public GUIStyle LevelsButtonStyle;
    public GUIStyle NextButtonStyle;
    public GUIStyle PausedButtonStyle;
    public GUIStyle ResumeButtonStyle;
    private Texture BrakeButtonNormalText;
    private Texture BrakeButtonActiveText;
    public static bool ForwardButtonPressed = false; //forward and backward touch
    public static bool BackwardButtonPressed = false;
    private bool CameraViewChanged = false;
    public static bool BrakeButtonPressed = false;
    /// <summary>
    /// Selects the parking or reverse texture for the gear toggle. Start resets it to true because
    /// static fields keep their values across scene reloads.
    /// </summary>
    public static bool isParkingGear = true;
    private bool levelCompleted = false;
    private bool timeOver = false;
    /// <summary>
    /// These button rects are public static and set once in Start from the screen size at that
    /// moment.
    /// </summary>
    public static Rect btnForwardRect;
    public static Rect btnBackwardRect;
    public static Rect tglbtnParkingRect;
    public static Rect btnBrakeRect;

    private Rect GroupRect;
    private Rect CameraRect;
    private Rect pauseRect;
    private Rect DialogBoxRect;
    private Rect CamSliderRect;
    private Rect SpeedSliderRect;
    private Rect SpeedIconRect;
    private Rect CamIconRect;
    private Rect TimeRect;

    /// <summary>
    /// Holds the view that the next setCameraView call will apply. The cycle order comes from
    /// setCameraView, not from the order of the members here.
    /// </summary>
    private enum eCameraAngles
    {
        Normal,
        Diagnol,
        TopView,
        SteeringView,
        LeftView,
        RightView,
        FrontView,
        SmoothFollow
    }

    private enum egamestate
    {
        play,
        nonplay
    }

    /// <summary>
    /// trackers holds the live TouchTracker objects and trackerLookup maps a touch fingerId to its
    /// tracker. BeginTracking and EndTracking keep the two in step.
    /// </summary>
    private ArrayList trackers = new ArrayList();
    private Hashtable trackerLookup = new Hashtable();
    private static bool crashed = true;

    //	Car Engine Related Variables/////////////////
    public float[] GearRatio;
    /// <summary>
    /// Index into GearRatio, so GearRatio needs at least one entry. ShiftGears keeps it inside the
    /// array bounds.
    /// </summary>
    public int CurrentGear = 0;

    public float EngineTorque = 50.0f; //Engine Torque should start at 50.  

    public float MaxEngineRPM = 300.0f;
    public float MinEngineRPM = 100.0f;

    private int score = 0;
    private static bool isSteering;

    private Rect LevelNumberRect;
    /// <summary>
    /// Multiplied by torque with its sign flipped, so its sign sets the drive direction. Zero also
    /// switches to the higher coasting drag.
    /// </summary>
    public static float throttleValue = 0.0f;
    /// <summary>
    /// Any nonzero value is used directly as brake torque on all four wheels and skips the
    /// motor-torque code for that step.
    /// </summary>
    public static float brakeValue = 0.0f;
    private float EngineRPM = 0.0f;
    private double timeDuration = 160d;

    //	Car Engine Related Variables/////////////////

    //********************PAUSE MENU/COMPLETION WINDOW***********************************
    private GUISkin mainskin;
    private bool doWindow0 = false;
    private GUIStyle style;
    /// <summary>
    /// Names the view the next camera press will show, not the view on screen now.
    /// </summary>
    private eCameraAngles cameraCurrentView;
    private egamestate gmstate;
    /// <summary>
    /// Steering input shared as a static. FixedUpdate turns it into a steer angle of 8 times its
    /// value and uses its sign to pick which indicator blinks.
    /// </summary>
    public static float xAxis;
    private AudioSource aud;
    private AudioClip enginestartsound, Idlesound;
    private bool isPaused = false;
    private bool issleepede = false;
    private int w, h;
    private float startTime;
    /// <summary>
    /// The time since level load, in seconds, at which the clock runs out. UpdateTimer moves it
    /// forward after a pause so paused time does not count.
    /// </summary>
    private static int LevelTimer;
    /// <summary>
    /// The last remaining time ParkTimer computed. It stops changing while paused because ParkTimer
    /// runs only in Play, and UpdateTimer reads it on resume.
    /// </summary>
    private static float timeLeft;
    private int seconds_left,minutes_left;
    private float yAxis;
    private bool showSlider = false;
    private float cSliderValue = 0;
    /// <summary>
    /// Reused in two ways: FixedUpdate sets it from the car's pitch, it becomes every wheel's
    /// forward-friction extremumSlip, and its size also picks which wheels get motor torque.
    /// </summary>
    private float sSliderValue = 0;
    private int Slider_Max_Value = 10;
    private int Slider_Min_Value = 6;
    /// <summary>
    /// Starts true, so the first unbraked physics step clears any brake torque. After that it
    /// clears brake torque once per brake release and not on every step.
    /// </summary>
    private bool IsBrakePressed = true;
    public Texture2D SpeedICon,CamICon;
    public GUIStyle Slider, SliderThumb;

    /// <summary>
    /// Child objects used both as blinking turn signals and as brake lights. They must exist,
    /// because FixedUpdate reads their renderers without a null check.
    /// </summary>
    private Transform TmRightIndicator, TmLeftIndicator;

    //********************PAUSE MENU/COMPLETION WINDOW***********************************
    private AdController mAdController;

    //**************************CAR PHYSICS WHEEL COLLIDERS**************************
    private PhysicsEngine Car_Physics;
    private GPS_Manager _GpsManager;
    private static int Ad_Counter;
    private int AdRandom;

    //**************************CAR PHYSICS WHEEL COLLIDERS**************************

    //****************VOLUME ADJUST SLIDER VALUE****************************
    private float sSlider_Min_Value = 0.1f;
    private float sSlider_Max_Value = 1.1f;
    //****************VOLUME ADJUST SLIDER VALUE****************************

    private float EngineTorqueMin;
    /// <summary>
    /// Bounds of the torque slider, fixed in Start at 1000 either side of the torque
    /// AdjustWCFriction leaves.
    /// </summary>
    private float EngineTorqueMax;
    /// <summary>
    /// The torque after the last slider change. playstate compares against it to see whether the
    /// slider moved.
    /// </summary>
    private float Last_Engine_Torque;
    private Vector3 Car_EulerAngles;
    /// <summary>
    /// While not steering, this is set 60 seconds ahead. The whole seconds left until it is reached
    /// set the blink phase.
    /// </summary>
    private float blink_timer;
    private bool is_death_add_shown;
    /// <summary>
    /// Static so the save, score and leaderboard block in OnTriggerEnter runs once even if the
    /// trigger is entered again. Start clears it for each level load.
    /// </summary>
    private static bool level_completed_add_shown;
    private bool is_pause_add_shown;
    private WheelFrictionCurve frictionCurve;
    /// <summary>
    /// The extremumSlip last written to the wheels, so setSpeedFriction runs only when sSliderValue
    /// changes.
    /// </summary>
    private float last_friction_value;
    private string CameraViewCurrent;
    private int AppropriateGear;

    public void Awake()
    {
        startTime = Time.time;
    }
    /// <summary>
    /// Each level load resets the static input, brake and completion flags to their starting values
    /// and puts the game in Play. Start then loads every asset by name from Resources and builds
    /// all GUI rects from the screen size captured once here.
    /// </summary>
    public void Start()
    {
       

        w = Screen.width; h = Screen.height;

        // Integer Random.Range excludes its upper bound, so AdRandom is 0 to 5 and the ad
        // controller is created in every case.
        AdRandom = UnityEngine.Random.Range(0, 6);
        if(AdRandom < 6)
        {
            mAdController = new AdController();
        }

       
        // These statics persist across Application.LoadLevel, so a restart would otherwise keep
        // the previous run's gear, pedal and completion state.
        isParkingGear = true;
        ForwardButtonPressed = false;
        BrakeButtonPressed = false;
        
        throttleValue = 0.0f;
        brakeValue = 0.0f;
        level_completed_add_shown = false;
        is_death_add_shown = false;
        is_pause_add_shown = false;
        levelCompleted = false;
        timeOver = false;
        IsBrakePressed = true;
        AppManager.GState = AppManager.GameState.Play;
        
        showSlider = false;
        cSliderValue = 27;

        Car_Physics = new PhysicsEngine();
        _GpsManager = new GPS_Manager();

        LabelStyle.normal.textColor = Color.yellow;
        LabelStyle.fontStyle = FontStyle.Bold;
        LabelStyle.fontSize = 37;
        LabelStyle.font = (Font)Resources.Load("28 Days Later_0");
        LabelStyle.alignment = TextAnchor.MiddleCenter;

        mParkTimerStyle.fontSize = 30;
        mParkTimerStyle.font = (Font)Resources.Load("K.O. Activista Font");
        mParkTimerStyle.fontStyle = FontStyle.Bold;
        mParkTimerStyle.normal.textColor = Color.yellow;
        mParkTimerStyle.alignment = TextAnchor.MiddleCenter;


        // FindChild returns null when there is no child with this name. FixedUpdate later uses
        // both indicators without checking for that.
        TmLeftIndicator = transform.FindChild("LeftIndicator");
        TmRightIndicator = transform.FindChild("RightIndicator");

        // The level time limit comes from a per-mode table indexed by the current level. Any mode
        // other than blocks, cars or plaza falls back to the cones table.
        if (AppManager.getParkMode() == AppManager.Blocks_Value)
        {
            LevelTimer = (int) AppManager.getBlockLevelTimer(AppManager.getCurrentLevel());
        }
        else if (AppManager.getParkMode() == AppManager.Cars_Value)
        {
            LevelTimer = (int) AppManager.getCarsLevelTimer(AppManager.getCurrentLevel());
        }
        else if (AppManager.getParkMode() == AppManager.Plaza_Value)
        {
            LevelTimer = (int)AppManager.getPlazaLevelTimer(AppManager.getCurrentLevel());
        }
        else
        {
            LevelTimer = (int) AppManager.getConesLevelTimer(AppManager.getCurrentLevel());
        }

        // Only a car object named "Lingo(Clone)" gets its local center of mass moved to y -0.8,
        // keeping x and z.
        if (gameObject.transform.name.Equals("Lingo(Clone)"))
        {
            GetComponent<Rigidbody>().centerOfMass = new Vector3(GetComponent<Rigidbody>().centerOfMass.x, -0.8f,
                GetComponent<Rigidbody>().centerOfMass.z);
        }

        ForwardButtonNormalText = (Texture2D) Resources.Load("accel-off");

        ForwardButtonActiveText = (Texture2D) Resources.Load("accel-on");

        ForwardButtonStyle.normal.background = (Texture2D) Resources.Load("accel-off");
        ForwardButtonStyle.hover.background = (Texture2D) Resources.Load("accel-on");

        BrakeButtonStyle.normal.background = (Texture2D) Resources.Load("brakes-off");
        BrakeButtonStyle.hover.background = (Texture2D) Resources.Load("brakes-on");

        steeringTexture = Resources.Load<Texture2D>("steering 1");

        ParkingToggleBtn = (Texture2D) Resources.Load("parking");

        ReverseToggleBtn = (Texture2D) Resources.Load("reverse");

        BrakeButtonNormalText = (Texture2D) Resources.Load("brakes-off");

        BrakeButtonActiveText = (Texture2D) Resources.Load("brakes-on");


        LevelDialogTexture = (Texture2D) Resources.Load("level_dialog");
        buttontexture = (Texture2D) Resources.Load("button");
        CameraButtonTexture = (Texture2D) Resources.Load("camera");

        enginestartsound = (AudioClip) Resources.Load("startsound");
        Idlesound = (AudioClip) Resources.Load("EngineIdle");

        RestartButtonStyle.normal.background = (Texture2D) Resources.Load("restart-btn-off");
        RestartButtonStyle.hover.background = (Texture2D) Resources.Load("restart-btn-on");
        RestartButtonStyle.active.background = (Texture2D) Resources.Load("restart-btn-on");

        LevelsButtonStyle.normal.background = (Texture2D) Resources.Load("main-menu-btn-off");
        LevelsButtonStyle.hover.background = (Texture2D) Resources.Load("main-menu-btn-on");
        LevelsButtonStyle.active.background = (Texture2D) Resources.Load("main-menu-btn-on");

        NextButtonStyle.normal.background = (Texture2D) Resources.Load("next-btn-off");
        NextButtonStyle.hover.background = (Texture2D) Resources.Load("next-btn-on");
        NextButtonStyle.active.background = (Texture2D) Resources.Load("next-btn-on");

        PausedButtonStyle.normal.background = (Texture2D) Resources.Load("pause-off");
        PausedButtonStyle.hover.background = (Texture2D) Resources.Load("pause-on");
        PausedButtonStyle.active.background = (Texture2D) Resources.Load("pause-on");

        ResumeButtonStyle.normal.background = (Texture2D) Resources.Load("resume-btn-off");
        ResumeButtonStyle.hover.background = (Texture2D) Resources.Load("resume-btn-on");
        ResumeButtonStyle.active.background = (Texture2D) Resources.Load("resume-btn-on");

        mParkArea = GameObject.Find("parkarea");


        CamICon = (Texture2D) Resources.Load("cam");
        SpeedICon = (Texture2D) Resources.Load("speed");


        Slider.normal.background = (Texture2D) Resources.Load("slider");
        SliderThumb.normal.background = (Texture2D) Resources.Load("slider_thumb");
        // The slider thumb is square and sized from the screen width. At 1280 px wide it is about
        // 42 px.
        SliderThumb.fixedWidth = w * 0.033f;
        SliderThumb.fixedHeight = w * 0.033f;
        SliderThumb.alignment = TextAnchor.MiddleCenter;


        steeringArea = new Rect(0f, 0, w, h);

        // Rects are fractions of the screen captured in Start. At 1280x720 the forward button is
        // at (1088, 468) and is 128 by 216 px.
        btnForwardRect = new Rect(w * 0.85f, h * 0.65f, w * 0.1f, h * 0.3f);
        btnBackwardRect = new Rect(0.67f * w, 0.88f * h, 0.1f * w, 0.1f * h);
        // The toggle's height is taken from the screen width, not the height, so at 1280 px wide
        // it is 256 px tall.
        tglbtnParkingRect = new Rect(0.86f * w, 0.28f * h, 0.08f * w, 0.2f * w);
        btnBrakeRect = new Rect(w * 0.62f, h * 0.82f, w * 0.2f, h * 0.12f);

        // The dialog group has a fixed 350 px size whatever the screen size, and showDialog places
        // its buttons in group coordinates inside it.
        GroupRect = new Rect(Screen.width / 2 - 200, Screen.height / 2 - 200, 350, 350);
        DialogBoxRect = new Rect(Screen.width / 2 - 380, Screen.height / 2 - 250, 300, 300);
        CameraRect = new Rect(0.88f * w, 0.01f * h, 0.1f * w, 0.1f * h);
        pauseRect = new Rect(0.01f * w, 0.001f * h, 0.09f * w, 0.15f * h);
        LevelNumberRect = new Rect(0.01f * w, 0.14f * h, 0.15f * w, 0.1f * h);
        CamIconRect = new Rect(w * 0.12f, h * 0.000f, w * 0.07f, w * 0.07f);
        SpeedIconRect = new Rect(w * 0.585f, h * 0.004f, w * 0.07f, w * 0.07f);
        CamSliderRect = new Rect(w * 0.18f, h * 0.0365f, w * 0.19f, h * 0.05f);
        SpeedSliderRect = new Rect(w * 0.64f, h * 0.0365f, w * 0.19f, h * 0.05f);
        TimeRect = new Rect(w * 0.86f, h * 0.1f, w * 0.14f, h * 0.1f);

        // AdjustWCFriction may change the torque, RPM limits and sSliderValue through the ref
        // parameters. The lines after it record the resulting values as the baselines for the
        // friction check and the torque slider.
        Car_Physics.AdjustWCFriction(ref CarWheelColliders, ref EngineTorque, ref MinEngineRPM, ref MaxEngineRPM,
            ref sSliderValue);
        last_friction_value = sSliderValue;
        // With a starting torque of 50, the slider runs from -950 to 1050.
        EngineTorqueMin = EngineTorque - 1000.0f;
        EngineTorqueMax = EngineTorque + 1000.0f;
        Last_Engine_Torque = EngineTorque;


    }

    /// <summary>
    /// Sets which view the first camera press will show, based on park mode and level. For the
    /// listed levels it first moves the camera to the car's own position and rotation, then queues
    /// the top view.
    /// </summary>
    public void adjustCameraView()
    {
        if (AppManager.getParkMode().Equals(AppManager.Cones_Value))
        {
            if (AppManager.getCurrentLevel() == 5 ||
                AppManager.getCurrentLevel() == 6 ||
                AppManager.getCurrentLevel() == 7 ||
                AppManager.getCurrentLevel() == 13 ||
                AppManager.getCurrentLevel() == 15 ||
                AppManager.getCurrentLevel() == 16 ||
                AppManager.getCurrentLevel() == 17 ||
                AppManager.getCurrentLevel() == 19 ||
                AppManager.getCurrentLevel() == 20 ||
                AppManager.getCurrentLevel() == 22 ||
                AppManager.getCurrentLevel() == 24 ||
                AppManager.getCurrentLevel() == 25)
            {
                // Rotation is set twice: first to identity, then to the car's rotation, which is
                // the value that stays.
                transform.FindChild("Camera").transform.position = transform.position;
                transform.FindChild("Camera").transform.rotation = Quaternion.identity;
                transform.FindChild("Camera").transform.rotation = transform.rotation;
                cameraCurrentView = eCameraAngles.TopView;
            }
            else
            {
                cameraCurrentView = eCameraAngles.Normal;
            }
        }
        else if (AppManager.getParkMode().Equals(AppManager.Blocks_Value))
        {
            if (AppManager.getCurrentLevel() == 9 ||
                AppManager.getCurrentLevel() == 10 ||
                AppManager.getCurrentLevel() == 14 ||
                AppManager.getCurrentLevel() == 17 ||
                AppManager.getCurrentLevel() == 18 ||
                AppManager.getCurrentLevel() == 19 ||
                AppManager.getCurrentLevel() == 21 ||
                AppManager.getCurrentLevel() == 22 ||
                AppManager.getCurrentLevel() == 23 ||
                AppManager.getCurrentLevel() == 27)
            {
                transform.FindChild("Camera").transform.position = transform.position;
                transform.FindChild("Camera").transform.rotation = Quaternion.identity;
                transform.FindChild("Camera").transform.rotation = transform.rotation;
                cameraCurrentView = eCameraAngles.TopView;
            }
            else
            {
                cameraCurrentView = eCameraAngles.Normal;
            }
        }
        else if (AppManager.getParkMode().Equals(AppManager.Cars_Value))
        {
            if (AppManager.getCurrentLevel() == 31)
            {
                transform.FindChild("Camera").transform.position = transform.position;
                transform.FindChild("Camera").transform.rotation = Quaternion.identity;
                transform.FindChild("Camera").transform.rotation = transform.rotation;
                // For this level the camera sits 9 units behind and 4 above the car and is pitched
                // down 9 degrees. The Diagnol state is queued.
                transform.FindChild("Camera").transform.position = transform.position + transform.forward *-9 +
                                                                    transform.up * 4;
                transform.FindChild("Camera").eulerAngles = new Vector3(9,
                    transform.FindChild("Camera").eulerAngles.y, 0);
                cameraCurrentView = eCameraAngles.Diagnol;
            }
            else
            {
                 cameraCurrentView = eCameraAngles.Normal;
            }
        }
        else
        {
            // Any mode not matched above starts the camera cycle at Normal.
            cameraCurrentView = eCameraAngles.Normal;
        }
    }

    /// <summary>
    /// Runs only in Play. The order of steps is pitch-based friction, engine RPM and gear, engine
    /// sound, then throttle or brake, steering, and touch bookkeeping. In any other state the
    /// rigidbody is made kinematic, so the car is frozen while paused or after the run ends.
    /// </summary>
    public void FixedUpdate()
    {

        if (AppManager.GState == AppManager.GameState.Play)
        {
            // Cleared on every Play step, so leaving Pause restores physics without an extra call.
            transform.GetComponent<Rigidbody>().isKinematic = false;
            Car_EulerAngles = transform.eulerAngles;
            // eulerAngles.x wraps to 0 to 360, so "above 355 or below 5" means within 5 degrees of
            // level. A nearly level car gets 0.3 and any steeper pitch gets 1.
            if (Car_EulerAngles.x > 355 || Car_EulerAngles.x < 5)
            {
                sSliderValue = 0.3f;
            }
            else if (Car_EulerAngles.x < 355 || Car_EulerAngles.x > 5)
            {
                sSliderValue = 1;
            }

            // Writing friction to all four wheels happens only when the value actually changed,
            // not every step.
            if (sSliderValue != last_friction_value)
            {
                setSpeedFriction();
            }
            // Average rpm of wheels 0 and 1 times the current ratio. With wheel rpms 100 and 120
            // and ratio 2, this gives 220.
            EngineRPM = (CarWheelColliders[0].rpm + CarWheelColliders[1].rpm)/2*GearRatio[CurrentGear];
            ShiftGears();

            // Pitch rises with RPM as a fraction of the maximum and is capped at 2. At 150 of 300
            // RPM, the pitch is 1.5.
            GetComponent<AudioSource>().pitch = Mathf.Abs(EngineRPM/MaxEngineRPM) + 1;
            if (GetComponent<AudioSource>().pitch > 2.0)
            {
                GetComponent<AudioSource>().pitch = 2.0f;
            }

            // With no brake input, drag scales with speed. Coasting (throttleValue 0) uses speed /
            // 30, so 15 m/s gives drag 0.5. Under throttle it uses speed / 220, so the same speed
            // gives about 0.07 and the car slows far less.
            if (brakeValue == 0)
            {
                if (throttleValue == 0)
                {
                    GetComponent<Rigidbody>().drag = GetComponent<Rigidbody>().velocity.magnitude/30;

                }
                else
                {
                    GetComponent<Rigidbody>().drag = GetComponent<Rigidbody>().velocity.magnitude/220;
                }
                // Brake torque stays on the wheels until removed, so this releases it on the first
                // step after braking ends.
                if (IsBrakePressed)
                {
                    CarWheelColliders[0].brakeTorque = 0;
                    CarWheelColliders[1].brakeTorque = 0;
                    CarWheelColliders[2].brakeTorque = 0;
                    CarWheelColliders[3].brakeTorque = 0;
                    IsBrakePressed = false;
                }

                if (sSliderValue > 1)
                {
                    // Torque is EngineTorque times the gear ratio times the negated throttle
                    // value, so the sign of throttleValue sets the direction. Wheels outside the
                    // chosen set get no motor torque.
                    CarWheelColliders[0].motorTorque = EngineTorque*GearRatio[CurrentGear]*-throttleValue;
                    CarWheelColliders[1].motorTorque = EngineTorque*GearRatio[CurrentGear]*-throttleValue;
                    CarWheelColliders[2].motorTorque = EngineTorque*GearRatio[CurrentGear]*-throttleValue;
                    CarWheelColliders[3].motorTorque = EngineTorque*GearRatio[CurrentGear]*-throttleValue;

                }
                else if (sSliderValue > 0.7)
                {
                    // With sSliderValue only ever 0.3 or 1 after the pitch check above, a level
                    // car (0.3) drives wheels 0 and 1, the steered pair, and a pitched car (1)
                    // drives wheels 2 and 3.
                    CarWheelColliders[0].motorTorque = 0;
                    CarWheelColliders[1].motorTorque = 0;
                    CarWheelColliders[2].motorTorque = EngineTorque*GearRatio[CurrentGear]*-throttleValue;
                    CarWheelColliders[3].motorTorque = EngineTorque*GearRatio[CurrentGear]*-throttleValue;
                }
                else
                {
                    CarWheelColliders[0].motorTorque = EngineTorque*GearRatio[CurrentGear]*-throttleValue;
                    CarWheelColliders[1].motorTorque = EngineTorque*GearRatio[CurrentGear]*-throttleValue;
                    CarWheelColliders[2].motorTorque = 0;
                    CarWheelColliders[3].motorTorque = 0;
                }

              
                    // Wheel meshes are synced only on the unbraked path.
                    ApplyLocalPositionToVisuals();
               
                
                // The unused side's indicator is turned off and the active side blinks by the
                // parity of whole seconds to blink_timer. At blink_timer 100, time 41.2 rounds to
                // 59 (odd, lit) and time 42.2 rounds to 58 (even, dark).
                if (xAxis > 0)
                {
                    TmLeftIndicator.GetComponent<Renderer>().enabled = false;

                    if (Math.Round(blink_timer - Time.time)%2 == 0)
                    {
                        TmRightIndicator.GetComponent<Renderer>().enabled = false;
                    }
                    else
                    {
                        TmRightIndicator.GetComponent<Renderer>().enabled = true;
                    }
                }
                else if (xAxis < 0)
                {
                    TmRightIndicator.GetComponent<Renderer>().enabled = false;

                    if (Math.Round(blink_timer - Time.time)%2 == 0)
                    {
                        TmLeftIndicator.GetComponent<Renderer>().enabled = false;
                    }
                    else
                    {
                        TmLeftIndicator.GetComponent<Renderer>().enabled = true;
                    }
                }
                else
                {
                    TmLeftIndicator.GetComponent<Renderer>().enabled = false;
                    TmRightIndicator.GetComponent<Renderer>().enabled = false;


                    TmLeftIndicator.GetComponent<Renderer>().material.SetColor("_TintColor", Color.yellow);
                    TmRightIndicator.GetComponent<Renderer>().material.SetColor("_TintColor", Color.yellow);
                    // When centered, both lights go off and return to yellow from the red or cyan
                    // brake colour. The blink reference is pushed 60 seconds ahead on every such
                    // step.
                    blink_timer = Time.time + 60f;
                }
            }
            else
            {

                // Any nonzero brakeValue is applied as brake torque to all four wheels. Motor
                // torque is not changed on this path. Both indicators stay lit as brake lights,
                // cyan for the "Aventador" car tag and red for every other car.
                CarWheelColliders[0].brakeTorque = brakeValue;
                CarWheelColliders[1].brakeTorque = brakeValue;
                CarWheelColliders[2].brakeTorque = brakeValue;
                CarWheelColliders[3].brakeTorque = brakeValue;

                TmLeftIndicator.GetComponent<Renderer>().enabled = true;
                TmRightIndicator.GetComponent<Renderer>().enabled = true;
                if (AppManager.getCarTag().Equals("Aventador"))
                {
                    TmLeftIndicator.GetComponent<Renderer>().material.SetColor("_TintColor", Color.cyan);
                    TmRightIndicator.GetComponent<Renderer>().material.SetColor("_TintColor", Color.cyan);
                }
                else
                {
                    TmLeftIndicator.GetComponent<Renderer>().material.SetColor("_TintColor", Color.red);
                    TmRightIndicator.GetComponent<Renderer>().material.SetColor("_TintColor", Color.red);
                }

                IsBrakePressed = true;
            }

            // Only the front pair steers. An xAxis of 0.5 gives 4 degrees.
            CarWheelColliders[0].steerAngle = 8*xAxis;
            CarWheelColliders[1].steerAngle = 8*xAxis;

            // Trackers are cleaned first, then trackers for current touches are updated or
            // created. Any tracker that the touch loop did not mark dirty is then ended.
            foreach (TouchTracker tracker in trackers)
            {
                tracker.Clean();
            }

            foreach (Touch touch in Input.touches)
            {
                // A Hashtable lookup of an unknown fingerId returns null, and EndTracking stores
                // null. Either case starts a new tracker for that finger.
                TouchTracker tracker = (TouchTracker) trackerLookup[touch.fingerId];
                if (tracker != null)
                {
                    tracker.Update(touch);
                }
                else
                {
                    tracker = BeginTracking(touch);
                }
            }

            // Finished trackers are gathered into a separate list because removing from an
            // ArrayList while iterating over it with foreach throws.
            ArrayList oldTrackers = new ArrayList();

            foreach (TouchTracker tracker in trackers)
            {
                if (!tracker.isDirty)
                {
                    oldTrackers.Add(tracker);
                }
            }

            foreach (TouchTracker tracker in oldTrackers)
            {
                EndTracking(tracker);
            }
        }
        else
        {
            // A kinematic body ignores forces and gravity, so the car stays exactly where it
            // stopped.
            GetComponent<Rigidbody>().isKinematic = true;
        }
    }

    /// <summary>
    /// Copies each collider's simulated world pose onto its first child transform, which is treated
    /// as the visible wheel.
    /// </summary>
    public void ApplyLocalPositionToVisuals()
    {
        try
        {

            foreach (WheelCollider collider in CarWheelColliders)
            {
                // A collider with no child ends the whole loop, so the wheels after it in the
                // array are not updated on that step.
                if (collider.transform.childCount == 0)
                {
                    return;
                }

                Transform visualWheel = collider.transform.GetChild(0);
                Vector3 position;
                Quaternion rotation;
                // GetWorldPose gives the wheel position after suspension travel and the rotation
                // including spin and steer.
                collider.GetWorldPose(out position, out rotation);
                visualWheel.transform.position = position;
                visualWheel.transform.rotation = rotation;
            }

        }
        catch (UnityException)
        {
        }
    }

    /// <summary>
    /// Marks the level complete when the car's position is inside a box around the "parkarea"
    /// object. The box is 1.5 units behind to 0.5 ahead in x and 0.8 either side in z. With the
    /// area at x 10, a car at 9.0 passes and one at 10.6 does not.
    /// </summary>
    public void checkCarParkAtPosition()
    {
        if ((transform.position.x <= mParkArea.transform.position.x + 0.5f) &&
            (transform.position.x >= mParkArea.transform.position.x - 1.5f) &&
            (transform.position.z <= mParkArea.transform.position.z + 0.8f) &&
            (transform.position.z >= mParkArea.transform.position.z - 0.8f))
        {
            levelCompleted = true;
        }
    }

    //collision handler
    public void OnCollisionEnter(Collision other)
    {
        try
        {

        

        // Touching anything not tagged "Path" ends the run as a crash, and the ad is shown only
        // the first time in this level.
        if (!other.collider.tag.Equals("Path"))
        {
            if (!is_death_add_shown)
            {
                mAdController.showAds();
                is_death_add_shown = true;
            }

         // Steering and the follow camera are disabled and the state becomes Crashed. The next GUI
         // pass then shows the Crashed dialog, and FixedUpdate makes the car kinematic.
         GetComponent<TouchSteering>().enabled = false;
            GameObject.Find("Camera").GetComponent<SmoothFollow>().enabled = false;
            AppManager.GState = AppManager.GameState.Crashed;
            GetComponent<AudioSource>().mute = true;   
        }
         

        }
        catch(UnityException e){
            print(e.ToString());
        }
    }

    //detects if the player has triggered the gameobject containing the collider LevelComplete
    public void OnTriggerEnter(Collider other)
    {
        try
        {
            // Only an object named exactly "LevelComplete" counts.
            if (other.gameObject.name.Equals("LevelComplete"))
            {
                GameObject.Find("Camera").GetComponent<SmoothFollow>().enabled = false;
                GetComponent<TouchSteering>().enabled = false;

                // The unlock, score and leaderboard steps run once per level load, guarded by the
                // static flag.
                if (!level_completed_add_shown)
                {
                    // Progress is stored per park mode and car tag, defaulting to 1. It is raised
                    // to the next level only when the current level is at or beyond the stored
                    // one, so replaying an earlier level never lowers it.
                    if (AppManager.getCurrentLevel() >= PlayerPrefs.GetInt(AppManager.getParkMode() + "_" + AppManager.getCarTag(), 1))
                    {
                        PlayerPrefs.SetInt(AppManager.getParkMode() + "_" + AppManager.getCarTag(), AppManager.getCurrentLevel() + 1);
                        PlayerPrefs.Save();
                    }

                    // The score is the whole seconds left from the last ParkTimer pass. A clock
                    // showing 2:06 gives 126.
                    seconds_left = seconds_left + minutes_left*60;
                    AppManager.setLevelScore(seconds_left);
                    _GpsManager.setLevelScoreAndAchievments();

                    // The highest score is replaced and the leaderboard updated only on a strict
                    // improvement.
                    if (AppManager.getLevelScore(AppManager.getCurrentLevel()) > AppManager.getLevelHighestScore())
                    {
                        AppManager.setLevelHighestScore(AppManager.getLevelScore(AppManager.getCurrentLevel()));
                        _GpsManager.setLeaderBoards();
                    }

                    level_completed_add_shown = true;
                }

                // The state is set even when the once-only block above was skipped, so entering
                // the trigger again still shows the Success dialog.
                AppManager.GState = AppManager.GameState.Completed;

                GetComponent<AudioSource>().mute = true;
            }
        }
        catch (UnityException e)
        {
            print(e.ToString());
        }
    }

    /// <summary>
    /// Registers a new tracker in both the list and the fingerId map, so FixedUpdate can find it
    /// next step.
    /// </summary>
    public TouchTracker BeginTracking(Touch touch)
    {
        TouchTracker tracker = new TouchTracker(touch);
        trackers.Add(tracker);
        trackerLookup[touch.fingerId] = tracker;
        return tracker;
    }

    /// <summary>
    /// Ends the tracker and detaches it from both the list and the map.
    /// </summary>
    public void EndTracking(TouchTracker tracker)
    {
        tracker.End();
        trackers.Remove(tracker);
        // The key is kept with a null value rather than removed, which the lookup in FixedUpdate
        // treats the same as a missing key.
        trackerLookup[tracker.fingerId] = null;
    }

    /// <summary>
    /// Any UnityException thrown while drawing is printed and the rest of that GUI pass is skipped.
    /// </summary>
    public void OnGUI()
    {
        try
        {
            showgui();
        }
        catch (UnityException e)
        {
            print(e.ToString());
        }
    }

    // Other UI Elements with access to all platforms controls
    public void showgui()
    {

        // In Play, the clock runs before the controls are drawn, and the clock can switch the
        // state to TimeOver in the same pass.
        if (AppManager.GState == AppManager.GameState.Play)
        {
            ParkTimer();
            playstate();

        }
        //pause state
        if (AppManager.GState == AppManager.GameState.Pause)
        {
            // While paused the body is put to sleep, touch steering is disabled and sound is
            // muted, once on each GUI call.
            GetComponent<Rigidbody>().Sleep();
            GetComponent<TouchSteering>().enabled = false;
            GetComponent<AudioSource>().mute = true;
        }
        else
        {
            // Outside Pause, startTime is pushed to just past the current level time on every GUI
            // call. Sound is on only while playing, so a crash, time-out or completion stays muted.
            startTime = Time.timeSinceLevelLoad + 1;
            GetComponent<AudioSource>().mute = AppManager.GState != AppManager.GameState.Play; //enable sound while playing.

        }

        if (AppManager.GState == AppManager.GameState.Completed)
        {
            showDialog(eDialogs.Success);
        }
        else if (AppManager.GState == AppManager.GameState.Crashed)
        {
            showDialog(eDialogs.Crashed);
        }
        else if (AppManager.GState == AppManager.GameState.TimeOver)
        {
            showDialog(eDialogs.TimeOver);
        }
        else if (AppManager.GState == AppManager.GameState.Pause)
        {
            showDialog(eDialogs.Paused);
        }
    }

    /// <summary>
    /// The pause and end-of-level dialog inside GroupRect: Resume (Paused only) goes on with the
    /// countdown from where it stopped, Next (Success only, while a next level exists), Restart and
    /// Levels.
    /// </summary>
    public void showDialog(eDialogs dialog)
    {
        // Every element inside is placed relative to GroupRect.
        GUI.BeginGroup(GroupRect);
        GUI.DrawTexture(new Rect(0, 0, GroupRect.width, GroupRect.height), LevelDialogTexture);
        GUI.Label(new Rect(0, 30, GroupRect.width, 60), dialog.ToString(), LabelStyle);

        // Resume and Next share the slot at x 25, because Paused and Success never occur together.
        // Resume calls UpdateTimer before the state changes, while timeLeft still holds the value
        // from before the pause.
        if (dialog == eDialogs.Paused && GUI.Button(new Rect(25, 200, 90, 90), string.Empty, ResumeButtonStyle))
        {
            UpdateTimer();
            AppManager.GState = AppManager.GameState.Play;
            GetComponent<TouchSteering>().enabled = true;
        }

        // Next appears only while the current level is below Total_Games_Levels. It raises the
        // level and reloads the same scene, and Start then reads the new level's timer.
        if (dialog == eDialogs.Success && AppManager.getCurrentLevel() < AppManager.Total_Games_Levels &&
            GUI.Button(new Rect(25, 200, 90, 90), string.Empty, NextButtonStyle))
        {
            AppManager.setCurrentLevel(AppManager.getCurrentLevel() + 1);
            // Restart and Next both reload the loaded scene, and Levels loads the scene named
            // "Levels".
            Application.LoadLevel(Application.loadedLevelName);
        }

        if (GUI.Button(new Rect(130, 200, 90, 90), string.Empty, RestartButtonStyle))
        {
            Application.LoadLevel(Application.loadedLevelName);
        }

        if (GUI.Button(new Rect(235, 200, 90, 90), string.Empty, LevelsButtonStyle))
        {
            Application.LoadLevel("Levels");
        }

        GUI.EndGroup();
    }

    /// <summary>
    /// Draws the gear toggle and the steering wheel texture rotated by rotAngle around pivot.
    /// CurrentGear is set to 0 in both branches.
    /// </summary>
    void steeringHandler()
    {
        if (isParkingGear)
        {
            CurrentGear = 0;
            GUI.DrawTexture(tglbtnParkingRect, ParkingToggleBtn);
        }
        else
        {
            CurrentGear = 0;
            GUI.DrawTexture(tglbtnParkingRect, ReverseToggleBtn);
        }
        // RotateAroundPivot changes GUI.matrix, so the matrix read on the next line already
        // includes the rotation.
        GUIUtility.RotateAroundPivot(rotAngle, pivot);

        Matrix4x4 gmatrix = GUI.matrix;
        GUI.DrawTexture(rect, steeringTexture);
        GUI.matrix = gmatrix;
    }

    /// <summary>
    /// Draws the pedal and gear textures from the public static pressed flags, the pause button,
    /// the level label and the torque slider. A click on pause moves the state to Pause, which the
    /// later checks in the same showgui call react to.
    /// </summary>
    public void playstate()
    {
        try
        {
            // Only textures are drawn here. The pressed flags are read as they stand and are not
            // changed.
            if (ForwardButtonPressed)
            {
                GUI.DrawTexture(btnForwardRect, ForwardButtonActiveText);
            }
            else
            {
                GUI.DrawTexture(btnForwardRect, ForwardButtonNormalText);
            }

            if (isParkingGear)
            {
                GUI.DrawTexture(tglbtnParkingRect, ParkingToggleBtn);
            }
            else
            {
                GUI.DrawTexture(tglbtnParkingRect, ReverseToggleBtn);
            }

            if (BrakeButtonPressed)
            {
                GUI.DrawTexture(btnBrakeRect, BrakeButtonActiveText);
            }
            else
            {
                GUI.DrawTexture(btnBrakeRect, BrakeButtonNormalText);
            }

            // GUI.Button returns true only on the GUI event when the click completes.
            if (GUI.Button(pauseRect, string.Empty, PausedButtonStyle))

            {
                if (!is_pause_add_shown)
                {
                    is_pause_add_shown = true;
                }
                AppManager.GState = AppManager.GameState.Pause;
            }

            GUI.Label(LevelNumberRect, "Level : " + SmoothFollow.level, mParkTimerStyle);

            GUI.skin = mainskin;
            // The slider returns the new value. Dragging it changes EngineTorque, which
            // FixedUpdate uses as the base of motor torque.
            EngineTorque = GUI.HorizontalSlider(SpeedSliderRect, EngineTorque, EngineTorqueMin, EngineTorqueMax, Slider,
                SliderThumb);
            GUI.DrawTexture(SpeedIconRect, SpeedICon);

            // Each slider move adds a further 50 in the direction of the move. From 50, dragging
            // to 60 gives 110, and 110 becomes the new baseline the slider draws at.
            if (EngineTorque != Last_Engine_Torque)
            {
                if (EngineTorque > Last_Engine_Torque)
                {
                    EngineTorque = EngineTorque + 50.0f;
                }
                else
                {
                    EngineTorque = EngineTorque - 50.0f;
                }


                Last_Engine_Torque = EngineTorque;
            }
        }
        catch (UnityException)
        {
        }
    }

    /// <summary>
    /// Writes sSliderValue as forward-friction extremumSlip on every wheel. The curve must be
    /// copied, edited and assigned back because WheelFrictionCurve is a struct.
    /// </summary>
    public void setSpeedFriction()
    {
        foreach (WheelCollider wc in CarWheelColliders)
        {


            frictionCurve = wc.forwardFriction;
            frictionCurve.extremumSlip = sSliderValue;
            wc.forwardFriction = frictionCurve;

        }
        // Recording the value written keeps FixedUpdate from calling this again until the pitch
        // band changes.
        last_friction_value = sSliderValue;
    }
    /// <summary>
    /// Shifts LevelTimer so that the time left right after resuming equals timeLeft from before the
    /// pause.
    /// </summary>
    public static void UpdateTimer()
    {
        // difference is what would be left had the clock kept running. With LevelTimer 160, a
        // pause at 40 s leaving 120, and a resume at 70 s, difference is 90. LevelTimer becomes
        // 160 + (120 - 90) = 190, and the next ParkTimer gives 190 - 70 = 120.
        int difference = (int)(LevelTimer - Time.timeSinceLevelLoad);
        LevelTimer = (int)(LevelTimer + (timeLeft - difference));
    }

    /// <summary>
    /// Computes and draws the remaining time once per GUI call during Play and ends the run with
    /// TimeOver when the clock reaches zero. The minutes and seconds it stores are also what
    /// OnTriggerEnter turns into the score.
    /// </summary>
    public void ParkTimer()
    {
        try
        {
           // Seconds since level load are subtracted from the limit, so this depends on
           // UpdateTimer moving LevelTimer after every pause.
           timeLeft = LevelTimer - Time.timeSinceLevelLoad;

            // Minutes are floored and seconds rounded, so 125.6 seconds shows as 2:06.
            minutes_left = (int) Mathf.Floor(timeLeft/60);
            seconds_left = Mathf.RoundToInt(timeLeft%60);

            if (seconds_left < 10)
            {
                GUI.Box(TimeRect,
                    minutes_left + ":0" + seconds_left,
                    mParkTimerStyle);
            }
            else
            {
                GUI.Box(TimeRect, minutes_left + ":" + seconds_left, mParkTimerStyle);
            }

            // Both parts must be at or below zero. At 0.4 s left both round to 0 and the run ends,
            // while at 0.6 s the seconds round to 1 and play continues.
            if (seconds_left <= 0 && minutes_left <= 0)
            {
                if (!is_death_add_shown)
                {
                    mAdController.showAds();
                    is_death_add_shown = true;
                }

                GetComponent<TouchSteering>().enabled = false;
                GameObject.Find("Camera").GetComponent<SmoothFollow>().enabled = false;
                AppManager.GState = AppManager.GameState.TimeOver;
                GetComponent<AudioSource>().mute = true;
            }
        }
        catch (UnityException e)
        {
            print(e.ToString());
        }
    }

    /// <summary>
    /// Each call applies the view stored in cameraCurrentView and then stores the next one. The
    /// cycle is Normal, Diagnol, TopView, RightView, LeftView, FrontView, SmoothFollow and back to
    /// Normal.
    /// </summary>
    public void setCameraView() //SmoothFollow Vs Driver view
    {
        try
        {
            // The follow script is disabled first on every press. Only the SmoothFollow step turns
            // it back on, so every fixed view stays where it was placed.
            transform.FindChild("Camera").GetComponent<SmoothFollow>().enabled = false;

            if (cameraCurrentView == eCameraAngles.Normal)
            {
                // cSliderValue is the camera distance for this view, and the slider bounds are set
                // with it. Here the camera sits 12 units behind and 10 above the car, pitched 30
                // degrees, after its rotation is reset to the car's heading.
                cSliderValue = 12;
                Slider_Max_Value = 14;
                Slider_Min_Value = 6;
                transform.FindChild("Camera").transform.position = transform.position;
                transform.FindChild("Camera").transform.rotation = Quaternion.identity;
                transform.FindChild("Camera").transform.rotation = transform.rotation;
                transform.FindChild("Camera").transform.position = transform.position + transform.forward*(-cSliderValue) +
                                                                   transform.up*10;
                transform.FindChild("Camera").eulerAngles = new Vector3(30,
                    transform.FindChild("Camera").eulerAngles.y, 0);
                CameraViewCurrent = "Normal";

                cameraCurrentView = eCameraAngles.Diagnol;
                showSlider = true;

            }



            else if (cameraCurrentView == eCameraAngles.Diagnol)
            {
                // Diagnol keeps the current yaw and moves the camera 9 back and 5 up with a 9
                // degree pitch, without resetting its rotation first.
                cSliderValue = 9;
                Slider_Max_Value = 10;
                Slider_Min_Value = 6;
                transform.FindChild("Camera").transform.position = transform.position + transform.forward*(-cSliderValue) +
                                                                   transform.up*5;
                transform.FindChild("Camera").eulerAngles = new Vector3(9,
                    transform.FindChild("Camera").eulerAngles.y, 0);
                CameraViewCurrent = "Diagnol";
                cameraCurrentView = eCameraAngles.TopView;

            }

            else if (cameraCurrentView == eCameraAngles.TopView)
            {
                // The top view places the camera 18 units above a point 3 ahead of the car,
                // looking straight down.
                cSliderValue = 18;
                Slider_Max_Value = 27;
                Slider_Min_Value = 6;
                transform.FindChild("Camera").transform.position = transform.position + transform.forward*3 +
                                                                   transform.up*cSliderValue;
                transform.FindChild("Camera").eulerAngles = new Vector3(90,
                    transform.FindChild("Camera").eulerAngles.y, 0);
                CameraViewCurrent = "Top";
                cameraCurrentView = eCameraAngles.RightView;
                showSlider = true;
            }

            else if (cameraCurrentView == eCameraAngles.RightView)
            {
                cSliderValue = 7;
                Slider_Max_Value = 11;
                Slider_Min_Value = 5;
                transform.FindChild("Camera").transform.position = transform.position + transform.right*cSliderValue +
                                                                   transform.up*8;
                // Yaw offsets here and in the next two views are added to the camera's current
                // yaw, so each heading builds on the one before. Right adds 270, Left adds 180
                // more and Front adds 90 more.
                transform.FindChild("Camera").eulerAngles = new Vector3(35,
                    transform.FindChild("Camera").eulerAngles.y + 270, 0);
                CameraViewCurrent = "Right";
                cameraCurrentView = eCameraAngles.LeftView;
                showSlider = true;
            }

            else if (cameraCurrentView == eCameraAngles.LeftView)
            {
                cSliderValue = 7;
                Slider_Max_Value = 11;
                Slider_Min_Value = 5;
                transform.FindChild("Camera").transform.position = transform.position + transform.right*(-cSliderValue) +
                                                                   transform.up*8;
                // The camera moves to 7 units on the car's left, and the added 180 turns it to
                // face back across the car from the right-view heading.
                transform.FindChild("Camera").eulerAngles = new Vector3(35,
                    transform.FindChild("Camera").eulerAngles.y + 180, 0);
                CameraViewCurrent = "Left";
                cameraCurrentView = eCameraAngles.FrontView;

            }

            else if (cameraCurrentView == eCameraAngles.FrontView)
            {
                cSliderValue = 13;
                Slider_Max_Value = 15;
                Slider_Min_Value = 5;
                transform.FindChild("Camera").transform.position = transform.position + transform.forward*12 +
                                                                   transform.up*cSliderValue;
                transform.FindChild("Camera").eulerAngles = new Vector3(40,
                    transform.FindChild("Camera").eulerAngles.y + 90, 0);
                CameraViewCurrent = "Front";
                cameraCurrentView = eCameraAngles.SmoothFollow;

            }

            else if (cameraCurrentView == eCameraAngles.SmoothFollow)
            {
                // Only this step returns control to the follow script and hides the slider.
                transform.FindChild("Camera").GetComponent<SmoothFollow>().enabled = true;
                CameraViewCurrent = "SmoothFollow";
                cameraCurrentView = eCameraAngles.Normal;
                showSlider = false;
            }
        }
        catch (UnityException e)
        {
            print(e.ToString());
        }
    }

    /// <summary>
    /// Picks a new gear only when EngineRPM leaves the min to max band. Each search uses wheel 0's
    /// rpm alone, and if no gear fits, the current gear is kept.
    /// </summary>
    public void ShiftGears()
    {
        try
        {
            // Upshift picks the lowest index whose ratio keeps RPM under the maximum. With ratios
            // 4, 3, 2, wheel rpm 90 and max 300, 360 fails and 270 passes, giving gear 1.
            if (
                EngineRPM >= MaxEngineRPM)
            {
                AppropriateGear = CurrentGear;
                for (var i = 0; i < GearRatio.Length; i++)
                {
                    if (CarWheelColliders[0].rpm*GearRatio[i] < MaxEngineRPM)
                    {
                        AppropriateGear = i;
                        break;
                    }
                }

                CurrentGear = AppropriateGear;
            }

            // Downshift searches from the highest index for the first ratio that lifts RPM above
            // the minimum. With ratios 4, 3, 2, wheel rpm 40 and min 100, 80 and 120 give gear 1.
            if (EngineRPM <= MinEngineRPM)
            {
                AppropriateGear = CurrentGear;
                for (var j = GearRatio.Length - 1; j >= 0; j--)
                {
                    if (CarWheelColliders[0].rpm*GearRatio[j] > MinEngineRPM)
                    {
                        AppropriateGear = j;
                        break;
                    }
                }

                CurrentGear = AppropriateGear;
            }
        }
        catch (UnityException e)
        {
            print(e.ToString());
        }
    }
}
