/*
 * Runs the parking-mode selection scene. Update moves this object sideways and turns it toward CP
 * every frame, so it circles CP, and Escape returns to the main menu. Each OnGUI call reads a
 * texture grid, activates the matching entry of ParkModes while switching the others off, passes
 * the index to AppManager and labels the screen with the mode name AppManager returns. The play
 * button loads the car-selection scene. Start sizes the layout once, styles the label, loads
 * textures and requests a top banner ad.
 */
using UnityEngine;
using GoogleMobileAds.Api;

public class ParkingModes : MonoBehaviour {

    int w, h;
    bool isLoadingLevel;

    public GameObject[] ParkModes;

    public Transform CP;

    public Texture[] ParkingModeTexture;

    public Texture BackGround;

    public GUIStyle BlockModeStyle;
    public GUIStyle ConeModeStyle;
    public GUIStyle CarModeStyle;
    public GUIStyle PlazaModeStyle;

    public GUIStyle backStyle;
    public GUIStyle mLabelStyle;
    public GUIStyle PlayStyle;

    public Texture2D LoadingLevelTexture;

    Rect BGRect;
    Rect BlockModeRect;
    Rect BlockModeRectNormal;
    Rect BlockModeRectHover;
    Rect CarModeRect;
    Rect CarModeRectNormal;
    Rect CarModeRectHover;
    Rect ConeModeRect;
    Rect ConeModeRectNormal;
    Rect ConeModeRectHover;
    Rect PlazaModeRect;
    Rect PlazaModeRectNormal;
    Rect PlazaModeRectHover;
    Rect backPos;
    Rect ModeNamePos;
    Rect PlayRect;

    AudioSource mAudioSource;

    int activeObjectIdx;

    AdRequest request;

    string[] selStrings = new string[]
	{"Block", "Car", "Cone", "Plaza"};


    /// <summary>
    /// Index of the chosen mode into ParkModes and ParkingModeTexture; OnGUI indexes ParkModes 0 to
    /// 3, so it needs at least four entries.
    /// </summary>
    public int selGridInt = 0;
	// Use this for initialization
	void Start () {
        w = Screen.width;
        h = Screen.height;
        // Restores normal time so the Time.deltaTime-scaled motion in Update runs even if the time
        // scale was 0 when this scene loaded.
        Time.timeScale = 1;
        isLoadingLevel = false;
        mLabelStyle.fontSize = 45;
	    mLabelStyle.fontStyle = FontStyle.BoldAndItalic;
        mLabelStyle.normal.textColor = Color.yellow;
        mLabelStyle.font = (Font)Resources.Load("K.O. Activista Font");
        LoadingLevelTexture = (Texture2D)Resources.Load("loading");

        ModeNamePos = new Rect(w * 0.84f, h * 0.05f, w * 0.2f, h * 0.3f);
        BGRect = new Rect(0, 0, w, h);
        ButtonSizeSetting();

        PlayRect = new Rect(w * 0.85f, h * 0.8f, w * 0.11f, h * 0.18f);
        backPos = new Rect(0.015f * w, 0.02f * h, 0.25f * w, 0.07f * h);

        mAudioSource = transform.gameObject.GetComponent<AudioSource>();
        mAudioSource.clip = Resources.Load("menu_click") as AudioClip;
        mAudioSource.volume = 1f;
        mAudioSource.loop = false;

        BlockModeStyle.normal.background = (Texture2D)Resources.Load("block");
        CarModeStyle.normal.background = (Texture2D)Resources.Load("car");
        ConeModeStyle.normal.background = (Texture2D)Resources.Load("cone");
        PlazaModeStyle.normal.background = (Texture2D)Resources.Load("plaza");

        PlayStyle.normal.background = (Texture2D)Resources.Load("play-off-b");
        PlayStyle.hover.background = (Texture2D)Resources.Load("play-on-b");

        showGoogleBanner();
    }


    public void showGoogleBanner() {
        string ADMOB_ANDROID_BANNER_ID = "ca-app-pub-XXXXXXXXXXXXXXXX/XXXXXXXXXX";
        // A new BannerView is created on each Start and held only in this local; nothing in this
        // class hides or destroys it.
        BannerView bannerView = new BannerView(ADMOB_ANDROID_BANNER_ID, AdSize.Banner, AdPosition.Top);
        request = new AdRequest.Builder().Build();
        bannerView.LoadAd(request);

    }
	
	// Update is called once per frame
	void Update () {

        //Rotate for 3d select Menu
        transform.Translate(Vector3.right * Time.deltaTime * 2);
        // Moving right 2 units per second in local space, then facing CP, makes each step tangent
        // to a circle around CP; the turn must follow the move so the next frame's right stays
        // tangent.
        transform.LookAt(CP);


        if (Input.GetKeyDown(KeyCode.Escape))
        {
            mAudioSource.Play();
            Application.LoadLevel("MainMenu");
        }
	}

    void  OnGUI ()
	{
	    // With four columns, four textures fill one row across the bottom fifth; the call returns
	    // the clicked cell, or the old index when nothing is clicked.
	    selGridInt = GUI.SelectionGrid(new Rect(w * 0.3f, h * 0.8f, w * 0.4f, h * 0.19f), selGridInt, ParkingModeTexture, 4);

        if (!ParkModes[selGridInt].activeSelf)
        {
            ParkModes[selGridInt].SetActive(true);
        }
        // This runs on every GUI event, not only when the choice changes, so AppManager receives
        // the index repeatedly.
        AppManager.setParkModes(selGridInt);

        GUI.Label(ModeNamePos, AppManager.getParkMode(), mLabelStyle);

        //Hide the not selected object
        for (int i = 0 ; i < 4 ; i++)
        {
            // The count of 4 matches the grid's columns; only the chosen model stays active.
            if (i != selGridInt)
            {
                ParkModes[i].SetActive(false);
            }
            else
            {
                ParkModes[selGridInt].SetActive(true);
            }
        }

        if (GUI.Button(PlayRect, string.Empty, PlayStyle))
        {
            mAudioSource.Play();
            isLoadingLevel = true;
            Application.LoadLevel("Car-Selection");
        }
    }

    void ButtonSizeSetting()
    {
        // Four equal tiles start at 0.1, 0.31, 0.52 and 0.73 of the width, each 0.19 wide; on a
        // 1280-wide screen the block tile spans x 128 to 371.2. Hover variants move 0.02 right and
        // shrink.
        BlockModeRectNormal = new Rect(0.1f * w, 0.35f * h, 0.19f * w, 0.34f * h);
        BlockModeRectHover = new Rect(0.12f * w, 0.36f * h, 0.18f * w, 0.32f * h);

        CarModeRectNormal = new Rect(0.31f * w, 0.35f * h, 0.19f * w, 0.34f * h);
        CarModeRectHover = new Rect(0.33f * w, 0.36f * h, 0.18f * w, 0.32f * h);

        ConeModeRectNormal = new Rect(0.52f * w, 0.35f * h, 0.19f * w, 0.34f * h);
        ConeModeRectHover = new Rect(0.54f * w, 0.36f * h, 0.18f * w, 0.32f * h);

        PlazaModeRectNormal = new Rect(0.73f * w, 0.35f * h, 0.19f * w, 0.34f * h);
        PlazaModeRectHover = new Rect(0.75f * w, 0.36f * h, 0.18f * w, 0.32f * h);

    }

    void HoverControl()
    {
        // y is flipped because Input.mousePosition counts from the bottom and GUI rectangles from
        // the top; a tile takes its hover rectangle only while a touch is down inside it and
        // reverts once no touch remains.
        Vector2 mousePos = new Vector2(Input.mousePosition.x, Screen.height - Input.mousePosition.y);
        if (BlockModeRect.Contains(mousePos) && Input.touchCount > 0)
        {
            BlockModeRect = BlockModeRectHover;
        }
        else if (Input.touchCount <= 0)
        {
            BlockModeRect = BlockModeRectNormal;
        }

        if (CarModeRect.Contains(mousePos) && Input.touchCount > 0)
        {
            CarModeRect = CarModeRectHover;
        }
        else if (Input.touchCount <= 0)
        {
            CarModeRect = CarModeRectNormal;
        }

        if (ConeModeRect.Contains(mousePos) && Input.touchCount > 0)
        {
            ConeModeRect = ConeModeRectHover;
        }
        else if (Input.touchCount <= 0)
        {
            ConeModeRect = ConeModeRectNormal;
        }

        if (PlazaModeRect.Contains(mousePos) && Input.touchCount > 0)
        {
            PlazaModeRect = PlazaModeRectHover;
        }
        else if (Input.touchCount <= 0)
        {
            PlazaModeRect = PlazaModeRectNormal;
        }
    }
}
