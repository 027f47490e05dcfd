/*
 * Draws a paged level-select grid with IMGUI and loads the chosen level's scene. Start loads every
 * texture, sound and font from Resources and lays out rectangles from the screen size, and OnGUI
 * then draws the frame and logo before MapMenu draws the page buttons and the level tiles. Each
 * tile reads its star score and its unlock state from PlayerPrefs under keys built from
 * AppManager's park mode and car tag. Choosing an unlocked tile stores the level in AppManager and
 * loads the scene named by the park mode.
 */
using UnityEngine;
using GoogleMobileAds.Api;

public class Levels : MonoBehaviour {

	GUISkin newSkin;
    Texture2D MenuBackgroundTexture;

    Rect levelFramePos;
    Rect menuPos;

    Texture2D levelslogo;
    Rect levelslogoPos;

    Texture2D levelFrame;

    public GUITexture gui_Texture;
    public GUIStyle buttonStyle;
    public GUIStyle backButtonStyle;
    public GUIStyle backgroundTexture;

    public Texture StarTexture;
    public Texture StarActiveTexture;
    public Texture LevelLockedTexture;
    public Texture LoadingLevelTexture;
    AsyncOperation asyncOperation;
    /// <summary>
    /// Set once a level tile is pressed, so that OnGUI draws the loading texture in every later
    /// frame.
    /// </summary>
    bool isLoadingLevel;
    /// <summary>
    /// Holds the score of whichever tile was drawn last, because createLevelItem overwrites it for
    /// each tile.
    /// </summary>
    int score;

    public GUIStyle NextStyle;
    public GUIStyle BackStyle;

    //Labels
    public GUIStyle labels;
    float w = Screen.width;
    float h = Screen.height;
    /// <summary>
    /// Current grid page; MapMenu keeps it between 1 and 3.
    /// </summary>
    int Page = 1;
    AudioSource mAudioSource;


    private Rect PrevRect;
    private Rect NextRect;

    // Use this for initialization
    void Start () {

        // The layout depends on the screen size being read here, since every rectangle below
        // scales with w and h.
        w = Screen.width;
        h = Screen.height;

        //Menu Buttons
        BackStyle.normal.background = (Texture2D)Resources.Load("b-off");
        BackStyle.hover.background = (Texture2D)Resources.Load("b-off");
        BackStyle.active.background = (Texture2D)Resources.Load("b-on");
        NextStyle.normal.background = (Texture2D)Resources.Load("n-off");
        NextStyle.hover.background = (Texture2D)Resources.Load("n-on");
        NextStyle.active.background = (Texture2D)Resources.Load("n-on");
        backButtonStyle.normal.background = (Texture2D)Resources.Load("back-off");
        backButtonStyle.hover.background = (Texture2D)Resources.Load("back-on");
        backButtonStyle.active.background = (Texture2D)Resources.Load("back-on");
        backgroundTexture.normal.background = (Texture2D)Resources.Load("unlocked-off");
        backgroundTexture.hover.background = (Texture2D)Resources.Load("unlocked-on");
        backgroundTexture.active.background = (Texture2D)Resources.Load("unlocked-on");

        LoadingLevelTexture = (Texture2D)Resources.Load("loading");
        LevelLockedTexture = (Texture2D)Resources.Load("locked");
        levelFrame = (Texture2D)Resources.Load("level_frame");
        levelslogo = (Texture2D)Resources.Load("levels");
        StarTexture = (Texture2D)Resources.Load("off-stars");
        StarActiveTexture = (Texture2D)Resources.Load("on-stars");


        labels.normal.textColor = Color.black;
        // With a 1920 by 1080 screen, GetFontSize(15) gives 1080 / 15 = 72.
        labels.fontSize = GetFontSize(15);
        labels.alignment = TextAnchor.MiddleCenter;
        labels.font = (Font)Resources.Load("28 Days Later_0");

        menuPos = new Rect(0.03f * w, 0.015f * h, 0.95f * w, h);
        // The frame's height is tied to the menu's width (0.54 of it), so its aspect ratio stays
        // fixed; with w = 1920 the menu is 1824 wide and the frame about 985 tall.
        levelFramePos = new Rect(0, 0.05f * menuPos.height, menuPos.width, 0.54f * menuPos.width);
        levelslogoPos = new Rect(0.4f * menuPos.width, 0.92f * menuPos.height, 0.18f * menuPos.width, 0.04f * menuPos.width);

        PrevRect = new Rect(0.04f * w, 0.86f * h, 0.08f * w, 0.08f * w);
        NextRect = new Rect(0.89f * w, 0.86f * h, 0.08f * w, 0.08f * w);
        Screen.orientation = ScreenOrientation.Landscape;
                
        mAudioSource = gameObject.GetComponent<AudioSource>();
        mAudioSource.clip = Resources.Load("menu_click") as AudioClip;
        mAudioSource.volume = 1;
        mAudioSource.loop = false;
	}

    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            mAudioSource.Play();
            Application.LoadLevel("Car-Selection");
        }

    }

	/// <summary>
	/// Page buttons change Page only inside its 1 to 3 range, so extra presses at either end only
	/// play the click sound.
	/// </summary>
	void MapMenu () {  

        gui_Texture.pixelInset = new Rect(0, 0, Screen.width, Screen.height);

        if (GUI.Button(PrevRect, "", BackStyle))
        {
            mAudioSource.Play();
            if (Page > 1) { Page--; }
        }

        if (GUI.Button(NextRect, "", NextStyle))
        {
            mAudioSource.Play();  
            if (Page < 3) { Page++; }
        }

        // Pages 1 and 2 hold twelve tiles in a four by three grid and page 3 holds six, for levels
        // 1 to 30; x and y are fractions of the screen.
        if (Page == 1)
        {
            createLevelItem(1, 0.13f, 0.17f);
            createLevelItem(2, 0.33f, 0.17f);
            createLevelItem(3, 0.53f, 0.17f);
            createLevelItem(4, 0.73f, 0.17f);
            createLevelItem(5, 0.13f, 0.38f);
            createLevelItem(6, 0.33f, 0.38f);
            createLevelItem(7, 0.53f, 0.38f);
            createLevelItem(8, 0.73f, 0.38f);
            createLevelItem(9, 0.13f, 0.59f);
            createLevelItem(10, 0.33f, 0.59f);
            createLevelItem(11, 0.53f, 0.59f);
            createLevelItem(12, 0.73f, 0.59f);

        }
        else if (Page == 2)
        {
            createLevelItem(13, 0.13f, 0.17f);
            createLevelItem(14, 0.33f, 0.17f);
            createLevelItem(15, 0.53f, 0.17f);
            createLevelItem(16, 0.73f, 0.17f);
            createLevelItem(17, 0.13f, 0.38f);
            createLevelItem(18, 0.33f, 0.38f);
            createLevelItem(19, 0.53f, 0.38f);
            createLevelItem(20, 0.73f, 0.38f);
            createLevelItem(21, 0.13f, 0.59f);
            createLevelItem(22, 0.33f, 0.59f);
            createLevelItem(23, 0.53f, 0.59f);
            createLevelItem(24, 0.73f, 0.59f);
        }
        else if (Page == 3)
        {
            createLevelItem(25, 0.13f, 0.17f);
            createLevelItem(26, 0.33f, 0.17f);
            createLevelItem(27, 0.53f, 0.17f);
            createLevelItem(28, 0.73f, 0.17f);
            createLevelItem(29, 0.13f, 0.38f);
            createLevelItem(30, 0.33f, 0.38f);
        }

        if (GUI.Button(new Rect(0.015f * w, 0.89f * h, 0.16f * w, 0.12f * h), "", backButtonStyle))
        {
            mAudioSource.Play();
            Application.LoadLevel("MainMenu");
        }

	}

    /// <summary>
    /// Draws one level tile inside a group at (x * w, y * h), so the rectangles below are relative
    /// to the tile's top-left corner.
    /// </summary>
    void createLevelItem(int level, float x, float y)
    {
        // The score key adds the level number to the park-mode and car-tag prefix, and a level
        // that has no saved score counts as 0.
        score = PlayerPrefs.GetInt(AppManager.getParkMode() + "_" + AppManager.getCarTag() + "_Level_" + level, 0);
        LTRect rect = new LTRect(x * w, y * h, 0.17f * w, 0.20f * h);
        bool locked;

        // The prefix key alone stores the highest unlocked level; it defaults to 1, so with
        // nothing saved only level 1 is open and level 2 is locked.
        if (PlayerPrefs.GetInt(AppManager.getParkMode() + "_" + AppManager.getCarTag(), 1) < level)
        {
            locked = true;
        }
        else
        {
            locked = false;
        }

        GUI.BeginGroup(rect.rect);

        if (!locked)
        {
            Rect pos = new Rect(0, 0, 0.16f * w, 0.20f * h);

            float width = pos.width;
            float height = pos.height;


            if (GUI.Button(pos, "", backgroundTexture))
            {
                mAudioSource.Play();

                // The level is stored before the scene loads, so the scene can read it through
                // AppManager.
                AppManager.setCurrentLevel(level);
                Application.LoadLevel(AppManager.getParkMode());
                isLoadingLevel = true;
            }

            // The label is 0.4 of the tile's width and starts at 0.3 of it, which centres the
            // level number across the tile.
            GUI.Label(new Rect(width * 0.5f - (0.4f * width) * 0.5f, height * 0.45f, 0.4f * width, 0.4f * height), "" + level, labels);

            // The score bands are exclusive: 60 or more gives three lit stars, 30 to 59 gives two,
            // 15 to 29 gives one and below 15 gives none; a score of 45, for example, lands in the
            // second band.
            if (score >= 60)
            {
                GUI.DrawTexture(new Rect(0.066f * width, 0.25f * height, 0.3f * width, 0.3f * height), StarActiveTexture);
                GUI.DrawTexture(new Rect(0.33f * width, 0.25f * height, 0.3f * width, 0.3f * height), StarActiveTexture);
                GUI.DrawTexture(new Rect(0.61f * width, 0.25f * height, 0.3f * width, 0.3f * height), StarActiveTexture);
            }

            if (score >= 30 && score < 60)
            {
                GUI.DrawTexture(new Rect(0.066f * width, 0.25f * height, 0.3f * width, 0.3f * height), StarActiveTexture);
                GUI.DrawTexture(new Rect(0.33f * width, 0.25f * height, 0.3f * width, 0.3f * height), StarActiveTexture);
                GUI.DrawTexture(new Rect(0.61f * width, 0.25f * height, 0.3f * width, 0.3f * height), StarTexture);
            }

            if (score >= 15 && score < 30)
            {
                GUI.DrawTexture(new Rect(0.066f * width, 0.25f * height, 0.3f * width, 0.3f * height), StarActiveTexture);
                GUI.DrawTexture(new Rect(0.33f * width, 0.25f * height, 0.3f * width, 0.3f * height), StarTexture);
                GUI.DrawTexture(new Rect(0.61f * width, 0.25f * height, 0.3f * width, 0.3f * height), StarTexture);
            }

            if (score < 15)
            {
                GUI.DrawTexture(new Rect(0.066f * width, 0.25f * height, 0.3f * width, 0.3f * height), StarTexture);
                GUI.DrawTexture(new Rect(0.33f * width, 0.25f * height, 0.3f * width, 0.3f * height), StarTexture);
                GUI.DrawTexture(new Rect(0.61f * width, 0.25f * height, 0.3f * width, 0.3f * height), StarTexture);

            }
        }
        else
        {
            // The locked texture is written into the shared buttonStyle on each call, before the
            // tile is drawn with it.
            buttonStyle.normal.background = (Texture2D)LevelLockedTexture;
            if (GUI.Button(new Rect(0, 0, 0.16f * w, 0.20f * h), "", buttonStyle))
            {
            }
        }

        GUI.EndGroup();

    }

    void startLevel(int level)
    {
        asyncOperation = Application.LoadLevelAsync(level);
        while (!asyncOperation.isDone)
        {
            GameObject loadbar = GameObject.Find("ProgressBar");
            loadbar.GetComponent<Renderer>().material.SetFloat("_Progress", (asyncOperation.progress));
        }

    }

	/// <summary>
	/// The frame and logo are drawn first so that the level tiles drawn later by MapMenu appear on
	/// top of them.
	/// </summary>
	void OnGUI(){

        GUI.BeginGroup(menuPos);

        GUI.DrawTexture(levelFramePos, levelFrame);
        GUI.DrawTexture(levelslogoPos, levelslogo);

        GUI.EndGroup();

		GUI.skin = newSkin;
        if (isLoadingLevel)
        {
            GUI.DrawTexture(new Rect(0.6f * w, 0.85f * h, 0.3f * w, 0.1f * h), LoadingLevelTexture);
        }

        MapMenu ();
	}

    /// <summary>
    /// Integer division of the shorter screen side by Ratio, so the size follows the screen rather
    /// than a fixed pixel value.
    /// </summary>
    int GetFontSize(int Ratio)
    {
        return (Mathf.Min(Screen.width, Screen.height) / Ratio);
    }


}
