	/*
	 * Drives the camera and on-screen controls for a level preview and for the drive that follows
	 * it. Start loads the GUI art and lays out rectangles as fractions of the screen. It then
	 * enables only the current level's object, picks a spawn yaw for the park mode and level,
	 * spawns the chosen car at the level's "start" point with its driving scripts off, and sets an
	 * opening camera view. While AppManager.IS_Trailer_Playing is true, OnGUI shows the level
	 * browsing, lock, play, light and star widgets, and LateUpdate sweeps the camera around
	 * ParkingCenter. Pressing play re-enables the car's scripts and clears the flag, after which
	 * LateUpdate places the camera around the car according to cameraCurrentView, which the camera
	 * button steps through setCameraView.
	 */
	using UnityEngine;

public class SmoothFollow : MonoBehaviour {
	/// <summary>
	/// Static, so the value is shared by every instance and survives Start re-runs; the slider
	/// writes it in every view except TopView, and LateUpdate uses it as the length of the offset
	/// from the car.
	/// </summary>
	public static float distance = 10;
	/// <summary>
	/// Static copy of AppManager's current level, refreshed by setActiveInActiveLevel and read by
	/// the per-mode angle methods and the level label.
	/// </summary>
	public static int level = 1;
	public GameObject target;
	/// <summary>
	/// Starts at the first enum member (Normal) until adjustCameraView sets it.
	/// </summary>
	private eCameraAngles cameraCurrentView;
	public GameObject[] CarsArray;
	/// <summary>
	/// Spawn point, taken from the object named "start" in setActiveInActiveLevel and used by
	/// selectPlayerCar.
	/// </summary>
	private Vector3 pos; 
	public GameObject[] mLevel;
	
	public GUIStyle PrevButtonStyle;
	public GUIStyle NextButtonStyle;
	public GUIStyle PlayButtonStyle;
	public GUIStyle LevelNumberStyle;
	public GUIStyle SliderThumb;
	public GUIStyle Slider;

	public Texture2D StarTexture;
	public Texture2D StarActiveTexture;
	public Texture2D LockTexture;
	public Texture2D LevelTexture;
	
	public Texture2D LightOn;
	public Texture2D LightOff;
	
	private Texture2D CameraButtonTexture;
	public Texture2D CamICon;
	public Transform ParkingCenter;
	
	private PlayerCar_Script PlayerScript;
	
	private Rect PrevRect;
	private Rect NextRect;
	private Rect PlayRect;
	private Rect LevelRect;
	private Rect LightRectRadio;
	private Rect LightRect;
	private Rect CameraRect;
	private Rect LockRect;
	private Rect CamIconRect;
	private Rect CamSliderRect;

	/// <summary>
	/// Spawn yaw in degrees for the car; the per-mode angle methods set it and keep the previous
	/// value for any level they don't list.
	/// </summary>
	private int mAngle;
	
	private int score;
	private int W, H;
	private bool IsLightOn = true;
	public Light Directional_Light;
	
	private Renderer rend;

	private bool showSlider = true;

	private float cSliderValue;
	/// <summary>
	/// Pitch in degrees fed to the Euler rotation in every view except Normal and TopView, which
	/// use yaw only; setCameraView changes it as the view changes.
	/// </summary>
	private float wantedRotationAngle_x = 40;
	private float wantedRotationAngle_y;
	private float wantedHeight;
	// Give the cam some height to see the car better
	public float height = 5.0f;
	private float targetHeightRatio = 0.5f;
	
	// Smooth the camera's height
	private float heightDamping = 2.0f;
	/// <summary>
	/// Multiplied by Time.deltaTime to give the LerpAngle factor, which LerpAngle clamps to 1, so
	/// on any frame of 1/400 s or longer the angles reach their targets at once; at 60 fps the
	/// factor is 400 × 0.0167 ≈ 6.7.
	/// </summary>
	private float rotationDamping = 400.0f;
	Quaternion currentRotation;

	/// <summary>
	/// Slider range for height or distance; setCameraView widens or narrows it with each view, e.g.
	/// TopView uses 10 to 32.
	/// </summary>
	private float Slider_Min_Value = 6F;
	private float Slider_Max_Value = 13F;
	/// <summary>
	/// setCameraView cycles through Normal, Diagnol, TopView, RightView, RightExtreme, LeftView,
	/// LeftExtreme, FrontView and back to Normal.
	/// </summary>
	enum eCameraAngles
	{
		Normal, Diagnol, TopView, FrontView, SmoothFollow, LeftView, LeftExtreme, RightView, RightExtreme
	}

	public void Start ()
	{
		// Runs again from OnGUI whenever the level changes, so it resets the time scale and
		// trailer flag and rebuilds every rectangle from the current screen size.
		Time.timeScale=1;
		W=Screen.width;
		H=Screen.height;
		AppManager.IS_Trailer_Playing = true;
		StarTexture = (Texture2D)Resources.Load("off-stars");
		StarActiveTexture = (Texture2D)Resources.Load("on-stars");
		LockTexture = (Texture2D)Resources.Load("locked");
		LevelTexture = (Texture2D)Resources.Load("frame_new");
		
		CamICon = (Texture2D)Resources.Load("cam");

		LightOff = (Texture2D)Resources.Load("light-off");
		LightOn = (Texture2D)Resources.Load("light-on");
		
		LevelNumberStyle.font = (Font)Resources.Load("K.O. Activista Font");
		LevelNumberStyle.fontSize = 20;
		LevelNumberStyle.normal.textColor = Color.yellow;
		LevelNumberStyle.alignment=TextAnchor.MiddleCenter;
		LevelNumberStyle.normal.background = LevelTexture;
		PrevButtonStyle.normal.background=(Texture2D)Resources.Load("b-off");
		PrevButtonStyle.hover.background =(Texture2D)Resources.Load("b-on");
		
		NextButtonStyle.normal.background=(Texture2D)Resources.Load("n-off");
		NextButtonStyle.hover.background =(Texture2D)Resources.Load("n-on");
		
		PlayButtonStyle.normal.background=(Texture2D)Resources.Load("play-off-b");
		PlayButtonStyle.hover.background =(Texture2D)Resources.Load("play-on-b");
		
				
		// Rectangles are fractions of the screen; at 1920×1080 PrevRect is x 729.6, y 864, 153.6
		// wide and 151.2 high.
		PrevRect = new Rect(W * 0.38f, H * 0.8f, W * 0.08f, H * 0.14f);
		NextRect = new Rect(W * 0.52f, H * 0.8f, W * 0.08f, H * 0.14f);
		
		LevelRect = new Rect(W * 0.43f, H * 0.8f, W * 0.12f, H * 0.14f);
		LightRectRadio = new Rect(W * 0.88f, H * 0.0900f, W * 0.07f, H * 0.18f);
		LightRect = new Rect(W * 0.84f, H * 0.04f, W * 0.12f, H * 0.18f);
		
		
		CameraButtonTexture = (Texture2D)Resources.Load("camera");
		CameraRect = new Rect(0.88f * W, 0.01f * H, 0.1f * W, 0.1f * H);
		
		PlayRect = new Rect(W * 0.85f, H * 0.8f, W * 0.11f, H * 0.18f);
		LockRect = new Rect(W * 0.8f, H * 0.2f, W * 0.22f, H * 0.3f);
		
		CamSliderRect = new Rect(W * 0.18f, H * 0.0365f, W * 0.19f, H * 0.05f);
		// Width is used for both sides, so the icon stays square whatever the aspect ratio; the
		// slider thumb below is sized from the width as well.
		CamIconRect = new Rect(W * 0.125f, H * 0.0000f, W * 0.07f, W * 0.07f);
		
		Slider.normal.background=(Texture2D)Resources.Load("Slider");
		SliderThumb.normal.background=(Texture2D)Resources.Load("slider_thumb");
		
		SliderThumb.fixedWidth = W * 0.032f;
		SliderThumb.fixedHeight = W * 0.035f;
		
		// Must come first: it sets level, which the angle methods read, and pos, which
		// selectPlayerCar needs.
		setActiveInActiveLevel();
		
		// Any park mode other than blocks, cars or cones uses the plaza angle table.
		if(AppManager.getParkMode()==AppManager.Blocks_Value)
		{
			adjustAngleWithBlocksLevel();
			
		}else if(AppManager.getParkMode()==AppManager.Cars_Value)
		{
			adjustAngleWithCarsLevel();
			
		}else if(AppManager.getParkMode()==AppManager.Cones_Value)
		{
			adjustAngleWithConesLevel();
			
		}else{
			
			adjustAngleWithPlazaLevel();
		}
				
		// The car is spawned before the view is chosen, with mAngle already set, so LateUpdate has
		// a target once the trailer ends.
		selectPlayerCar();
		adjustCameraView();
		
	}

	/// <summary>
	/// Picks the opening view. Calling setCameraView right after an assignment advances one step: a
	/// listed cones or blocks level goes from Diagnol on to TopView (height 22, pitch 90), and
	/// plaza goes from Normal to Diagnol (height 9, distance 10, pitch 6). Branches that only
	/// assign keep whatever height and distance were last set.
	/// </summary>
	public void adjustCameraView()
	{
		if( AppManager.getParkMode().Equals(AppManager.Cones_Value))
		{
			if(AppManager.getCurrentLevel()==5 || AppManager.getCurrentLevel()==6 || AppManager.getCurrentLevel()==7 || AppManager.getCurrentLevel()==13 || AppManager.getCurrentLevel()==15 || AppManager.getCurrentLevel()==16 ||  AppManager.getCurrentLevel()==17 || AppManager.getCurrentLevel()==19 || AppManager.getCurrentLevel()==20 || AppManager.getCurrentLevel()==22 || AppManager.getCurrentLevel()==24 || AppManager.getCurrentLevel()==25)
			{
				cameraCurrentView=eCameraAngles.Diagnol;
				setCameraView();
			}
			else
			{
				cameraCurrentView=eCameraAngles.Normal;
			}
			
		}else if(AppManager.getParkMode().Equals(AppManager.Blocks_Value))
		{
			if(AppManager.getCurrentLevel()==9 || AppManager.getCurrentLevel()==10 || AppManager.getCurrentLevel()==14 || AppManager.getCurrentLevel()==17 || AppManager.getCurrentLevel()==18 || AppManager.getCurrentLevel()==19 || AppManager.getCurrentLevel()==21 || AppManager.getCurrentLevel()==22  || AppManager.getCurrentLevel()==23  || AppManager.getCurrentLevel()==27 )
			{
				cameraCurrentView=eCameraAngles.Diagnol;
				setCameraView();
			}
			else
			{
				cameraCurrentView=eCameraAngles.Normal;
			}
			
		}else if(AppManager.getParkMode().Equals(AppManager.Cars_Value))
		{
			
			if(AppManager.getCurrentLevel()==31)
			{
				cameraCurrentView=eCameraAngles.Diagnol;
			}
			else
			{
				cameraCurrentView=eCameraAngles.Normal;
			}
			
		}else if(AppManager.getParkMode().Equals(AppManager.Plaza_Value))
		{
			cameraCurrentView=eCameraAngles.Normal;
			setCameraView();
		}
		else
		{
			// Random.Range with int bounds excludes the upper bound, so CamView is 0 or 1: 0 ends
			// in Diagnol through setCameraView, and 1 stays Normal.
			int CamView = Random.Range(0, 2);
			if(CamView==0)
			{
				cameraCurrentView=eCameraAngles.Normal;
				setCameraView();
			}else{
				
				cameraCurrentView=eCameraAngles.Normal;
			}
		}
	}

	/// <summary>
	/// Called from OnGUI on every GUI event; it recomputes the star count from the stored score and
	/// draws three star slots at 0.02, 0.06 and 0.1 of the width, lit slots first.
	/// </summary>
	public void setLevelStars()
	{
		if(AppManager.getLevelStar(AppManager.getLevelScore(AppManager.getCurrentLevel()),AppManager.getCurrentLevel())>=AppManager.ThreeStarValue)
		{
			GUI.DrawTexture(new Rect(0.02f * W, 0.06f * H, 0.05f * W, 0.1f * H), StarActiveTexture);
			GUI.DrawTexture(new Rect(0.06f * W, 0.06f * H, 0.05f * W, 0.1f * H), StarActiveTexture);
			GUI.DrawTexture(new Rect(0.1f * W, 0.06f * H, 0.05f * W, 0.1f * H), StarActiveTexture);
		}
		
		if(AppManager.getLevelStar(AppManager.getLevelScore(AppManager.getCurrentLevel()),AppManager.getCurrentLevel())>=AppManager.TwoStarValue && AppManager.getLevelStar(AppManager.getLevelScore(AppManager.getCurrentLevel()),AppManager.getCurrentLevel())<AppManager.ThreeStarValue)
		{
			GUI.DrawTexture(new Rect(0.02f * W, 0.06f * H, 0.05f * W, 0.1f * H), StarActiveTexture);
			GUI.DrawTexture(new Rect(0.06f * W, 0.06f * H, 0.05f * W, 0.1f * H), StarActiveTexture);
			GUI.DrawTexture(new Rect(0.1f * W, 0.06f * H, 0.05f * W, 0.1f * H), StarTexture);
		}
		
		if(AppManager.getLevelStar(AppManager.getLevelScore(AppManager.getCurrentLevel()),AppManager.getCurrentLevel())>=AppManager.OneStarValue && AppManager.getLevelStar(AppManager.getLevelScore(AppManager.getCurrentLevel()),AppManager.getCurrentLevel())<AppManager.TwoStarValue)
		{
			GUI.DrawTexture(new Rect(0.02f * W, 0.06f * H, 0.05f * W, 0.1f * H), StarActiveTexture);
			GUI.DrawTexture(new Rect(0.06f * W, 0.06f * H, 0.05f * W, 0.1f * H), StarTexture);
			GUI.DrawTexture(new Rect(0.1f * W, 0.06f * H, 0.05f * W, 0.1f * H), StarTexture);
		}
		
		// With no stars earned, the empty row is drawn lower, at 0.1 of the height instead of
		// 0.06.
		if(AppManager.getLevelStar(AppManager.getLevelScore(AppManager.getCurrentLevel()),AppManager.getCurrentLevel())<AppManager.OneStarValue)
		{
			GUI.DrawTexture(new Rect(0.02f * W, 0.1f * H, 0.05f * W, 0.1f * H), StarTexture);
			GUI.DrawTexture(new Rect(0.06f * W, 0.1f * H, 0.05f * W, 0.1f * H), StarTexture);
			GUI.DrawTexture(new Rect(0.1f * W, 0.1f * H, 0.05f * W, 0.1f * H), StarTexture);
		}
	}

	/// <summary>
	/// Enables only the GameObject for the current level; mLevel needs at least Total_Games_Levels
	/// entries, with level n at index n-1.
	/// </summary>
	public void setActiveInActiveLevel()
	{
		level = AppManager.getCurrentLevel();
		for(int i=1;i<= AppManager.Total_Games_Levels;i++)
		{
			if(i==level)
			{
				mLevel[i-1].SetActive(true);
			}else{
				mLevel[i-1].SetActive(false);
			}
		}

		// GameObject.Find returns only active objects, so deactivating the other levels first lets
		// it reach the current level's start marker when each level has its own.
		pos =GameObject.Find("start").transform.position;
	}

	/// <summary>
	/// Yaw table for blocks mode, e.g. level 14 spawns the car turned 180 degrees; levels outside 1
	/// to 25 leave mAngle as it was.
	/// </summary>
	public void adjustAngleWithBlocksLevel()
	{
		if(level==1)
		{
			mAngle =-90;
		}else if(level==2)
		{
			mAngle =0;
			
		}else if(level==3)
		{
			mAngle =-90;
			
		}else if(level==4)
		{
			mAngle =0;
			
		}else if(level==5)
		{
			mAngle =-90;
			
		}else if(level==6)
		{
			mAngle =0;
			
		}else if(level==7)
		{
			mAngle =0;
			
		}else if(level==8)
		{
			mAngle =0;
			
		}else if(level==9)
		{
			mAngle =-90;
			
		}else if(level==10)
		{
			mAngle =-90;
			
		}else if(level==11)
		{
			mAngle =0;
			
		}else if(level==12)
		{
			mAngle =-90;
			
		}else if(level==13)
		{
			mAngle =-90;
			
		}else if(level==14)
		{
			mAngle =180;
			
		}else if(level==15)
		{
			mAngle =-90;
			
		}else if(level==16)
		{
			mAngle =180;
			
		}else if(level==17)
		{
			mAngle =180;
			
		}else if(level==18)
		{
			mAngle =-90;
			
		}else if(level==19)
		{
			mAngle =0;
			
		}else if(level==20)
		{
			mAngle =0;
			
		}else if(level==21)
		{
			mAngle =-90;
			
		}else if(level==22)
		{
			mAngle =-90;
			
		}else if(level==23)
		{
			mAngle =90;
			
		}else if(level==24)
		{
			mAngle =-90;
			
		}else if(level==25)
		{
			mAngle =180;
			
		}
	}

	/// <summary>
	/// Same pattern for cars mode, e.g. level 10 turns the car 180 degrees.
	/// </summary>
	public void adjustAngleWithCarsLevel()
	{
		if(level==1)
		{
			mAngle =90;
		}else if(level==2)
		{
			mAngle =90;
			
		}else if(level==3)
		{
			mAngle =90;
			
		}else if(level==4)
		{
			mAngle =-90;
			
		}else if(level==5)
		{
			mAngle =-90;
			
		}else if(level==6)
		{
			mAngle =90;
			
		}else if(level==7)
		{
			mAngle =90;
			
		}else if(level==8)
		{
			mAngle =90;
			
		}else if(level==9)
		{
			mAngle =90;
			
		}else if(level==10)
		{
			mAngle =180;
			
		}else if(level==11)
		{
			mAngle =90;
			
		}else if(level==12)
		{
			mAngle =90;
			
		}else if(level==13)
		{
			mAngle =90;
			
		}else if(level==14)
		{
			mAngle =90;
			
		}else if(level==15)
		{
			mAngle =90;
			
		}else if(level==16)
		{
			mAngle =-90;
			
		}else if(level==17)
		{
			mAngle =90;
			
		}else if(level==18)
		{
			mAngle =90;
			
		}else if(level==19)
		{
			mAngle =-90;
			
		}else if(level==20)
		{
			mAngle =90;
			
		}else if(level==21)
		{
			mAngle =-90;
			
		}else if(level==22)
		{
			mAngle =90;
			
		}else if(level==23)
		{
			mAngle =90;
			
		}else if(level==24)
		{
			mAngle =180;
			
		}else if(level==25)
		{
			mAngle =90;
			
		}
	}

	/// <summary>
	/// Same pattern for cones mode; 0 spawns the car along the world z axis.
	/// </summary>
	public void adjustAngleWithConesLevel()
	{
		if(level==1)
		{
			mAngle =90;
		}else if(level==2)
		{
			mAngle =-90;
			
		}else if(level==3)
		{
			mAngle =-90;
			
		}else if(level==4)
		{
			mAngle =90;
			
		}else if(level==5)
		{
			mAngle =180;
			
		}else if(level==6)
		{
			mAngle =90;
			
		}else if(level==7)
		{
			mAngle =180;
			
		}else if(level==8)
		{
			mAngle =90;
			
		}else if(level==9)
		{
			mAngle =-90;
			
		}else if(level==10)
		{
			mAngle =90;
			
		}else if(level==11)
		{
			mAngle =90;
			
		}else if(level==12)
		{
			mAngle =0;
			
		}else if(level==13)
		{
			mAngle =180;
			
		}else if(level==14)
		{
			mAngle =0;
			
		}else if(level==15)
		{
			mAngle =90;
			
		}else if(level==16)
		{
			mAngle =90;
			
		}else if(level==17)
		{
			mAngle =180;
			
		}else if(level==18)
		{
			mAngle =0;
			
		}else if(level==19)
		{
			mAngle =0;
			
		}else if(level==20)
		{
			mAngle =180;
			
		}else if(level==21)
		{
			mAngle =-90;
			
		}else if(level==22)
		{
			mAngle =0;
			
		}else if(level==23)
		{
			mAngle =-90;
			
		}else if(level==24)
		{
			mAngle =-90;
			
		}else if(level==25)
		{
			mAngle =0;
			
		}
	}

	/// <summary>
	/// Same pattern for plaza, the fallback mode in Start.
	/// </summary>
	public void adjustAngleWithPlazaLevel()
	{
		if(level==1)
		{
			mAngle =90;
		}else if(level==2)
		{
			mAngle =90;
			
		}else if(level==3)
		{
			mAngle =180;
			
		}else if(level==4)
		{
			mAngle =90;
			
		}else if(level==5)
		{
			mAngle =0;
			
		}else if(level==6)
		{
			mAngle =90;
			
		}else if(level==7)
		{
			mAngle =90;
			
		}else if(level==8)
		{
			mAngle =-90;
			
		}else if(level==9)
		{
			mAngle =90;
			
		}else if(level==10)
		{
			mAngle =-90;
			
		}else if(level==11)
		{
			mAngle =0;
			
		}else if(level==12)
		{
			mAngle =-90;
			
		}else if(level==13)
		{
			mAngle =90;
			
		}else if(level==14)
		{
			mAngle =90;
			
		}else if(level==15)
		{
			mAngle =-90;
			
		}else if(level==16)
		{
			mAngle =90;
			
		}else if(level==17)
		{
			mAngle =-90;
			
		}else if(level==18)
		{
			mAngle =90;
			
		}else if(level==19)
		{
			mAngle =90;
			
		}else if(level==20)
		{
			mAngle =0;
			
		}else if(level==21)
		{
			mAngle =90;
			
		}else if(level==22)
		{
			mAngle =90;
			
		}else if(level==23)
		{
			mAngle =-90;
			
		}else if(level==24)
		{
			mAngle =90;
			
		}else if(level==25)
		{
			mAngle =90;
			
		}
	}

	/// <summary>
	/// Instantiates the first prefab in CarsArray whose tag matches AppManager's car tag, at pos
	/// with yaw mAngle, then stops; if none matches, target keeps its previous value.
	/// </summary>
	public void selectPlayerCar()
	{
		
		foreach(GameObject car in CarsArray)
		{
			if(car.gameObject.tag.Equals(AppManager.getCarTag()))
			{
				target= (GameObject)Instantiate(car,pos, Quaternion.Euler(0, mAngle, 0));
				
				// Driving and steering stay off during the preview; the play button in OnGUI turns
				// them back on.
				target.transform.GetComponent<PlayerCar_Script>().enabled = false;
				target.transform.GetComponent<TouchSteering>().enabled = false;
				if(car.gameObject.tag.Equals("Aventador"))
				{
					// Each model keeps its paint on a different child and material slot, so the
					// colour is applied per tag, on this renderer's own copies.
					rend = target.transform.FindChild("polySurface4").GetComponent<Renderer>();
					rend.material.color = AppManager.CarColor;
				}else if(car.gameObject.tag.Equals("Lingo"))
				{
					rend = target.transform.FindChild("Car_Body_LOD0").GetComponent<Renderer>();
					// Material indices count from 0, so the paint goes on this body's second
					// material.
					rend.materials[1].color = AppManager.CarColor;
				}else if(target.gameObject.tag.Equals("Lolvo"))
				{
					rend = target.transform.FindChild("Car_Body_LOD0").GetComponent<Renderer>();
					rend.materials[2].color = AppManager.CarColor;
				}else if(target.gameObject.tag.Equals("Houdu GT"))
				{
					rend = target.transform.FindChild("car_body").GetComponent<Renderer>();
					rend.material.color = AppManager.CarColor;
				}else if(target.gameObject.tag.Equals("Ferrociari"))
				{
					rend = target.transform.GetComponent<Renderer>();
					rend.material.color = AppManager.CarColor;
				}else if(target.gameObject.tag.Equals("Sky Diver"))
				{
					rend = target.transform.FindChild("car_body").GetComponent<Renderer>();
					rend.material.color = AppManager.CarColor;
				}
				// Only one car is spawned, even if several prefabs share the tag.
				break;
			}
		}
		
	}

    /// <summary>
    /// Works in two modes: during the trailer it shows the preview controls; afterwards, only in
    /// the Play state, it shows the camera button and slider.
    /// </summary>
    public void OnGUI()
    {
        // A UnityException anywhere in the GUI pass is swallowed, and the rest of that pass is
        // skipped.
        try
        {
            if (AppManager.IS_Trailer_Playing)
            {

                GUI.Label(LevelRect, "Level\n" + level + string.Empty, LevelNumberStyle);
                // The highest unlocked level is stored per park mode and car under the key
                // mode_tag, defaulting to 1; any level beyond it shows the lock image in place of
                // the play button.
                if (AppManager.getCurrentLevel() > PlayerPrefs.GetInt(AppManager.getParkMode() + "_" + AppManager.getCarTag(), 1))
                    GUI.DrawTexture(LockRect, LockTexture);
                else
                     if (GUI.Button(PlayRect, string.Empty, PlayButtonStyle))
                    {
                        // Hands the car to the player; clearing the flag switches LateUpdate to
                        // following the car and OnGUI to the in-game controls.
                        target.GetComponent<PlayerCar_Script>().enabled = true;
                        target.GetComponent<TouchSteering>().enabled = true;
                        AppManager.IS_Trailer_Playing = false;
                    }
                if (GUI.Button(PrevRect, string.Empty, PrevButtonStyle))
                {
                    if (AppManager.getCurrentLevel() > 1)
                    {
                        // Bounded below at level 1. The previewed car is destroyed before Start
                        // spawns one for the new level, so only one car exists at a time.
                        Destroy(target.gameObject);
                        AppManager.setCurrentLevel(AppManager.getCurrentLevel() - 1);
                        Start();
                    }
                }
                if (GUI.Button(NextRect, string.Empty, NextButtonStyle))
                {
                    // Bounded above at Total_Games_Levels, with the same destroy-then-restart
                    // order as Prev.
                    if (AppManager.getCurrentLevel() < AppManager.Total_Games_Levels)
                    {
                        Destroy(target.gameObject);
                        AppManager.setCurrentLevel(AppManager.getCurrentLevel() + 1);
                        Start();
                    }
                }
                // Toggle returns the new state on every pass, and the block below reapplies
                // ambient light, sun intensity and headlight on every GUI event.
                IsLightOn = GUI.Toggle(LightRectRadio, IsLightOn, string.Empty);
                if (IsLightOn == true)
                {
                    GUI.DrawTexture(LightRect, LightOn);
                    RenderSettings.ambientLight = Color.gray;
                    Directional_Light.intensity = 0.6F;
                    // The headlight child is shown only in the dark setting; the car needs a
                    // direct child named FrontLight, because the result is dereferenced.
                    if (target.transform.FindChild("FrontLight").gameObject.activeSelf)
                    {
                        target.transform.FindChild("FrontLight").gameObject.SetActive(false);
                    }
                }
                else
                {
                    GUI.DrawTexture(LightRect, LightOff);
                    RenderSettings.ambientLight = Color.black;
                    Directional_Light.intensity = 0.2F;
                    if (!target.transform.FindChild("FrontLight").gameObject.activeSelf)
                    {
                        target.transform.FindChild("FrontLight").gameObject.SetActive(true);
                    }
                }

                setLevelStars();
            }
            else
            {
                if (AppManager.GState == AppManager.GameState.Play)
                {
                    if (GUI.Button(CameraRect, CameraButtonTexture))
                    {
                        setCameraView();
                    }
                    if (showSlider)
                    {
                        // In TopView the slider sets height, since the camera sits almost straight
                        // above the car; in every other view it sets distance.
                        if (cameraCurrentView == eCameraAngles.TopView)
                        {
                            height = GUI.HorizontalSlider(CamSliderRect, height, Slider_Min_Value, Slider_Max_Value, Slider, SliderThumb);
                        }
                        else
                        {
                            distance = GUI.HorizontalSlider(CamSliderRect, distance, Slider_Min_Value, Slider_Max_Value, Slider, SliderThumb);
                        }

                        GUI.DrawTexture(CamIconRect, CamICon);
                    }
                }
            }


        }
        catch (UnityException)
        {

        }
    }
	
	/// <summary>
	/// Steps cameraCurrentView to the next view and sets that view's height, distance, pitch and
	/// slider range. Values that aren't reset carry over, so RightView, RightExtreme, LeftView and
	/// LeftExtreme all keep the height 10 and distance 15 set when leaving TopView, unless the
	/// slider changes distance.
	/// </summary>
	public void setCameraView()
	{
		try{
			if(cameraCurrentView==eCameraAngles.Normal)
			{
				height = 9F;
				distance=10;
				wantedRotationAngle_x =6;
				cameraCurrentView=eCameraAngles.Diagnol;
			}
			else if(cameraCurrentView==eCameraAngles.Diagnol)
			{
				height = 22F;
				wantedRotationAngle_x =90;
				Slider_Min_Value = 10F;
				// The top-down slider runs from 10 to 32, which is height plus 10.
				Slider_Max_Value = height +10;
				cameraCurrentView=eCameraAngles.TopView;
			}
			else if(cameraCurrentView==eCameraAngles.TopView)
			{
				height = 10F;
				wantedRotationAngle_x =145;
				distance = 15;
				
				Slider_Max_Value = 22F;
				cameraCurrentView=eCameraAngles.RightView;
			}
			else if(cameraCurrentView==eCameraAngles.RightView)
			{
				wantedRotationAngle_x = 145;
				cameraCurrentView=eCameraAngles.RightExtreme;
			}
			else if(cameraCurrentView==eCameraAngles.RightExtreme)
			{
				wantedRotationAngle_x =145;
				cameraCurrentView=eCameraAngles.LeftView;
			}else if(cameraCurrentView==eCameraAngles.LeftView)
			{
				wantedRotationAngle_x = 145;
				cameraCurrentView=eCameraAngles.LeftExtreme;
			}else if(cameraCurrentView==eCameraAngles.LeftExtreme)
			{
				height = 8F;
				distance=33;
				wantedRotationAngle_x =115;
				cameraCurrentView=eCameraAngles.FrontView;
				Slider_Min_Value = 10F;
				Slider_Max_Value = 40F;
				
			}else if(cameraCurrentView==eCameraAngles.FrontView)
			{
				// Back to Normal with a closer camera and a slider range of 6 to 12; the pitch
				// stays at 115 because Normal ignores it.
				distance=7.5f;
				height = 5.5f;
				
				cameraCurrentView=eCameraAngles.Normal;
				Slider_Min_Value = 6F;
				Slider_Max_Value = 12F;
			}
		}
		catch(UnityException e)
		{
			print(e.ToString());
		}
	}

	/// <summary>
	/// LateUpdate runs after every Update, so the camera reads the car's pose for the current
	/// frame.
	/// </summary>
	public void LateUpdate () 
	{
		if(AppManager.IS_Trailer_Playing){
			// Trailer mode slides the camera right in its own space at 4 units per second while
			// turning it to face ParkingCenter, which gives a sweep around that point.
			transform.Translate(Vector3.right * Time.deltaTime * 4);
			transform.LookAt(ParkingCenter);
		}
		else
		{
			// Early out if we don't have a target
			if (!target)
				return;
			// Calculate the current rotation angles
			wantedRotationAngle_y = target.transform.eulerAngles.y;
			// The target camera height is measured from the car, e.g. a car at y 0.5 with height 9
			// gives 9.5.
			wantedHeight = target.transform.position.y + height;
			
			float currentRotationAngle_x = transform.eulerAngles.x;
			float currentRotationAngle = transform.eulerAngles.y;
			// heightDamping × deltaTime is the fraction of the gap closed each frame: at 60 fps it
			// is about 0.033, so a camera at 0 aiming for 9.5 rises to about 0.32.
			float currentHeight = transform.position.y;
			
			// Damp the rotation around the y-axis
			currentRotationAngle = Mathf.LerpAngle(currentRotationAngle, wantedRotationAngle_y, rotationDamping * Time.deltaTime);

			// Damp the height
			currentHeight = Mathf.Lerp(currentHeight, wantedHeight, heightDamping * Time.deltaTime);
			// Views other than Normal and TopView build the offset from pitch and yaw. The final y
			// is replaced by the damped height, so pitch only scales and signs the horizontal part
			// by its cosine: pitch 6 at distance 10 leaves the camera about 9.95 behind the car.
			if(cameraCurrentView==eCameraAngles.Diagnol)
			{
				currentRotationAngle_x = Mathf.LerpAngle(currentRotationAngle_x, wantedRotationAngle_x, rotationDamping * Time.deltaTime);
				// Convert the angle into a rotation
				currentRotation = Quaternion.Euler (currentRotationAngle_x, currentRotationAngle, 0);
				// Set the position of the camera on the x-z plane to:
				// distance meters behind the target
				transform.position = target.transform.position;
				transform.position -= currentRotation*Vector3.forward * distance;
				// Set the height of the camera
				transform.position = new Vector3(transform.position.x,currentHeight,transform.position.z);
				// Always look at the target
				if(target.GetComponent<Rigidbody>())
					transform.LookAt(target.GetComponent<Rigidbody>().worldCenterOfMass);
			}else if(cameraCurrentView==eCameraAngles.TopView)
			{
				currentRotationAngle_x = Mathf.LerpAngle(currentRotationAngle_x, wantedRotationAngle_x, rotationDamping * Time.deltaTime);
				// TopView ignores pitch and distance: the camera sits one unit behind the car at
				// the damped height, so raising height with the slider gives a near-vertical look
				// down.
				currentRotation = Quaternion.Euler (0, currentRotationAngle, 0);
				transform.position = target.transform.position;
				transform.position -= currentRotation*Vector3.forward;
				transform.position = new Vector3(transform.position.x,currentHeight,transform.position.z);
				if(target.GetComponent<Rigidbody>())
					transform.LookAt(target.GetComponent<Rigidbody>().worldCenterOfMass);
			}else if(cameraCurrentView==eCameraAngles.RightView)
			{
				currentRotationAngle_x = Mathf.LerpAngle(currentRotationAngle_x, wantedRotationAngle_x, rotationDamping * Time.deltaTime);
				// Pitch 145 has a cosine of about -0.82, so subtracting the rotated forward vector
				// puts the camera 0.82 × distance out on the car's right (yaw + 90), about 12.3 at
				// distance 15.
				currentRotation = Quaternion.Euler (currentRotationAngle_x, currentRotationAngle+90, 0);
				transform.position = target.transform.position;
				transform.position -= currentRotation*Vector3.forward * distance;
				transform.position = new Vector3(transform.position.x,currentHeight,transform.position.z);
				if(target.GetComponent<Rigidbody>())
					transform.LookAt(target.GetComponent<Rigidbody>().worldCenterOfMass);
			}else if(cameraCurrentView==eCameraAngles.RightExtreme)
			{
				currentRotationAngle_x = Mathf.LerpAngle(currentRotationAngle_x, wantedRotationAngle_x, rotationDamping * Time.deltaTime);
				// Yaw + 50 with the same pitch places the camera ahead of the car and to its
				// right.
				currentRotation = Quaternion.Euler (currentRotationAngle_x, currentRotationAngle+50, 0);
				transform.position = target.transform.position;
				transform.position -= currentRotation*Vector3.forward * distance;
				transform.position = new Vector3(transform.position.x,currentHeight,transform.position.z);
				if(target.GetComponent<Rigidbody>())
					transform.LookAt(target.GetComponent<Rigidbody>().worldCenterOfMass);
			}else if(cameraCurrentView==eCameraAngles.LeftView)
			{
				currentRotationAngle_x = Mathf.LerpAngle(currentRotationAngle_x, wantedRotationAngle_x, rotationDamping * Time.deltaTime);
				// Yaw - 45 places the camera ahead of the car and to its left.
				currentRotation = Quaternion.Euler (currentRotationAngle_x, currentRotationAngle-45, 0);
				transform.position = target.transform.position;
				transform.position -= currentRotation*Vector3.forward * distance;
				transform.position = new Vector3(transform.position.x,currentHeight,transform.position.z);
				if(target.GetComponent<Rigidbody>())
					transform.LookAt(target.GetComponent<Rigidbody>().worldCenterOfMass);
			}else if(cameraCurrentView==eCameraAngles.LeftExtreme)
			{
				currentRotationAngle_x = Mathf.LerpAngle(currentRotationAngle_x, wantedRotationAngle_x, rotationDamping * Time.deltaTime);
				// Yaw - 90 with pitch 145 places the camera on the car's left, at the same 0.82 ×
				// distance.
				currentRotation = Quaternion.Euler (currentRotationAngle_x, currentRotationAngle-90, 0);
				transform.position = target.transform.position;
				transform.position -= currentRotation*Vector3.forward * distance;
				transform.position = new Vector3(transform.position.x,currentHeight,transform.position.z);
				if(target.GetComponent<Rigidbody>())
					transform.LookAt(target.GetComponent<Rigidbody>().worldCenterOfMass);
			}else if(cameraCurrentView==eCameraAngles.FrontView)
			{
				currentRotationAngle_x = Mathf.LerpAngle(currentRotationAngle_x, wantedRotationAngle_x, rotationDamping * Time.deltaTime);
				// FrontView's pitch of 115 has a cosine of about -0.42, so at distance 33 the
				// camera sits about 14 in front of the car.
				currentRotation = Quaternion.Euler (currentRotationAngle_x, currentRotationAngle, 0);
				transform.position = target.transform.position;
				transform.position -= currentRotation*Vector3.forward * distance;
				transform.position = new Vector3(transform.position.x,currentHeight,transform.position.z);
				if(target.GetComponent<Rigidbody>())
					transform.LookAt(target.GetComponent<Rigidbody>().worldCenterOfMass);
			}else if( cameraCurrentView==eCameraAngles.Normal)
			{
				// Plain chase view: the camera sits distance behind the car along its yaw, at the
				// damped height, and looks at the car's pivot rather than its centre of mass.
				Quaternion rotation = Quaternion.Euler (0, currentRotationAngle, 0);
				transform.position = target.transform.position;
				transform.position -= rotation*Vector3.forward * distance;
				transform.position = new Vector3(transform.position.x,currentHeight,transform.position.z);
				transform.LookAt(target.transform);
			}
		}
	}
}
