/*
 * Shows the start screen with Unity's immediate-mode GUI. Start loads every texture from Resources
 * and sizes all rectangles as fractions of the screen size, which it reads once. It also requests
 * an interstitial ad and asks GameManager to authenticate, but only on the first menu start. Each
 * OnGUI call runs HoverControl, which swaps every button between its normal and pressed rectangle,
 * then draws the buttons: they load the mode-selection scene, show the interstitial, quit, or open
 * the achievements or leaderboard UI. The static IsSoundOn flag is written by the sound toggle,
 * and Update turns it into the click source's mute state.
 */
using UnityEngine;
using System;
using GoogleMobileAds.Api;
using Car3DParking.GameLogic;

public class MainMenu : MonoBehaviour
{
	public GUIStyle AchievmentTexture;
	public GUIStyle LeaderBoardTexture;
	
	private Texture2D backgroundScreen;
	private Texture2D logo;
	private Texture2D bottomLine;
	public Texture LoadingLevelTexture;
	private Texture2D aboutUs;
	private Texture SoundOn;
	private Texture SoundOff;
	
	public GUIStyle playStyle;
	public GUIStyle rateStyle;
	public GUIStyle moreStyle;
	public GUIStyle aboutStyle;
	public GUIStyle exitStyle;
	public GUIStyle backStyle;
	
	private Rect backgroundScreenPos;
	private Rect logoPos;
	private Rect bottomLinePos;
	private Rect menuPos;
	private Rect PlayRect;
	private Rect PlayRectNormal;
	private Rect PlayRectHover;
	private Rect RateRect;
	private Rect RateRectNormal;
	private Rect RateRectHover;
	private Rect ExitRect;
	private Rect ExitRectNormal;
	private Rect ExitRectHover;
	private Rect aboutPos;
	private Rect backPos;
	private Rect SoundPos;
	private Rect SoundTogglePos;
	private Rect LoadingRect;
	private Rect AchievmentRect;
	private Rect AchievmentRectNormal;
	private Rect AchievmentRectHover;
	private Rect LeaderBoardRect;
	private Rect LeaderBoardRectNormal;
	private Rect LeaderBoardRectHover;
	
	private bool showAbout;
	private bool isLoadingLevel;
	
	private int w, h;
	
	public static bool isMenuAds = true;
	/// <summary>
	/// Static, so the sound choice outlives this component and survives scene loads.
	/// </summary>
	public static bool IsSoundOn = true;
	
	private AudioSource mAudioSource;
	
	// Ad controller
	private AdController mAdController;
	
	//Google Ad
	private InterstitialAd interstitial;

	/// <summary>
	/// Static so the sign-in request is made only in the first Start of the process, not each time
	/// the menu is reloaded.
	/// </summary>
	private static bool sAutoAuthenticate = true;
	
	void Start ()
	{	
		// Loading starts here so an ad has had time to arrive before the rate button calls Show.
		interstitial = new InterstitialAd("ca-app-pub-XXXXXXXXXXXXXXXX/XXXXXXXXXX");
		AdRequest request = new AdRequest.Builder()
        .Build();
		
        interstitial.LoadAd(request);
		
		mAdController = new AdController();
		
		if (sAutoAuthenticate) {
			GameManager.Instance.Authenticate();
			sAutoAuthenticate = false;
		}
		
		// Read once; every rectangle below scales from these, so a later resolution change is not
		// picked up until Start runs again.
		w = Screen.width;
		h = Screen.height;
		isLoadingLevel = false;
		
		backgroundScreen = (Texture2D)Resources.Load("bg");
		logo = (Texture2D)Resources.Load("logo");
		bottomLine = (Texture2D)Resources.Load("frame");
		aboutUs = (Texture2D)Resources.Load("aboutus");
		SoundOn = (Texture2D)Resources.Load("soundon");
		SoundOff = (Texture2D)Resources.Load("soundoff");
		playStyle.normal.background = (Texture2D)Resources.Load("play-off-b");
		playStyle.hover.background = (Texture2D)Resources.Load("play-on-b");
		playStyle.active.background = (Texture2D)Resources.Load("play-on");
		rateStyle.normal.background = (Texture2D)Resources.Load("rate-off");
		rateStyle.hover.background = (Texture2D)Resources.Load("rate-on");
		rateStyle.active.background = (Texture2D)Resources.Load("rate-on");
		moreStyle.normal.background = (Texture2D)Resources.Load("more-off");
		moreStyle.hover.background = (Texture2D)Resources.Load("more-on");
		moreStyle.active.background = (Texture2D)Resources.Load("more-on");
		aboutStyle.normal.background = (Texture2D)Resources.Load("about-off");
		aboutStyle.hover.background = (Texture2D)Resources.Load("about-on");
		aboutStyle.active.background = (Texture2D)Resources.Load("about-on");
		exitStyle.normal.background = (Texture2D)Resources.Load("exit-off");
		exitStyle.hover.background = (Texture2D)Resources.Load("exit-on");
		exitStyle.active.background = (Texture2D)Resources.Load("exit-on");
		backStyle.normal.background = (Texture2D)Resources.Load("back-off");
		backStyle.hover.background = (Texture2D)Resources.Load("back-on");
		backStyle.active.background = (Texture2D)Resources.Load("back-on");
		AchievmentTexture.normal.background = (Texture2D)Resources.Load("achievement");
		LeaderBoardTexture.normal.background = (Texture2D)Resources.Load("leaderboard");
		LoadingLevelTexture = (Texture2D)Resources.Load("loading");
		
		// For a 1280x720 screen, logoPos becomes x 25.6, y 14.4, width 448, height 241.2.
		backgroundScreenPos = new Rect(0, 0, w, h);
		logoPos = new Rect(0.02f*w, 0.02f*h, 0.35f*w, 0.335f*h);
		bottomLinePos = new Rect(0, 0.816f*h, w, 0.007f*h);
		menuPos = new Rect(0, 0.79f*Screen.height, w, 0.2f*h);
		SoundTogglePos = new Rect(0.08f*w, h*0.04f, 0.12f*w, 0.2f*h);
		SoundPos = new Rect(0.03f*w, h*0.02f, 0.1f*w, 0.16f*h);
		backPos = new Rect(0.02f*w, 0.925f*h, 0.3f*w, 0.07f*h);
		LoadingRect = new Rect(0.02f*w, 0.3f*h, 0.3f*w, 0.1f*h);
		// Must run before the first OnGUI, because HoverControl copies the normal and hover
		// rectangles filled here into the live button rectangles.
		ButtonSizeSetting();
		
		// Needs an AudioSource on the same GameObject; the one click clip is replayed by every
		// button except exit.
		mAudioSource = transform.gameObject.GetComponent<AudioSource>();
	    mAudioSource.clip = Resources.Load("menu_click") as AudioClip;
		mAudioSource.volume = 1;
	}
	
	void Update ()
	{
		try {
			if (Input.GetKeyDown(KeyCode.Escape))
			{
				Application.Quit();
			}
			// Reapplied each frame, so a change made by the toggle in showGUI is heard from the
			// next Update; muting keeps the clip assigned.
			if (IsSoundOn) {
				mAudioSource.mute = false;
			}
			else {
				mAudioSource.mute = true;
			}
			bool isAuthenticating = GameManager.Instance.Authenticating;
			bool isAuthenticatedFirstTime = GameManager.Instance.Authenticated;
			
			if (isAuthenticating) {
				
			} else if (isAuthenticatedFirstTime) {
				
			}
		} catch (UnityException e) {
			print(e.ToString());
		}
	}
	
	void OnGUI() {
		showGUI();
	}
	
	void showGUI ()
	{
		HoverControl();
		
		GUI.DrawTexture(backgroundScreenPos, backgroundScreen);
		
		if (GUI.Button(PlayRect, string.Empty, playStyle))
		{
			mAudioSource.Play();
			isLoadingLevel = true;
			// isLoadingLevel is set first because the rest of this OnGUI pass still runs and draws
			// the loading texture before the scene switches.
			Application.LoadLevel("ParkingModes");
		}
		
		if (GUI.Button(RateRect, string.Empty, rateStyle))
		{
			mAudioSource.Play();
			interstitial.SetInAppPurchaseProcessor(new DefaultGoogleMobileAdsDemoHandler());
			interstitial.Show();
			// After Show, a fresh request is loaded into the same interstitial so a later press
			// has an ad ready.
			interstitial.LoadAd(new AdRequest.Builder().Build());
		}
		
		if (GUI.Button(ExitRect, string.Empty, exitStyle))
		{
			Application.Quit();
		}
		
		if (GUI.Button(AchievmentRect, string.Empty, AchievmentTexture))
		{
		  	mAudioSource.Play();
			GameManager.Instance.ShowAchievementsUI();
		}
		
		if (GUI.Button(LeaderBoardRect, string.Empty, LeaderBoardTexture))
		{
		  	mAudioSource.Play();
			GameManager.Instance.ShowLeaderboardUI();
		}
		
		if (isLoadingLevel)
		{
			GUI.DrawTexture(LoadingRect, LoadingLevelTexture);
		}
		
		// The toggle has no label and overlaps the sound icon; GUI.Toggle returns the flipped
		// value on a click, which the icon drawn next shows at once.
		IsSoundOn = GUI.Toggle(SoundTogglePos, IsSoundOn, string.Empty);
		
		if (IsSoundOn)
		{
			GUI.DrawTexture(SoundPos, SoundOn);
		}
		else
		{
			GUI.DrawTexture(SoundPos, SoundOff);
		}
	}
	
	void ButtonSizeSetting()
	{
		// For 1280x720 the normal play rectangle is x 1062.4, y 288, 166.4 by 158.4, and the hover
		// one is x 1075.2, y 295.2, 153.6 by 144, so a pressed button shrinks slightly inward.
		PlayRectNormal = new Rect(0.83f*w, 0.4f*h, 0.13f*w, 0.22f*h);
		PlayRectHover = new Rect(0.84f*w, 0.41f*h, 0.12f*w, 0.2f*h);
		
		RateRectNormal = new Rect(0.856f*w, 0.67f*h, 0.07f*w, 0.12f*h);
		RateRectHover = new Rect(0.862f*w, 0.68f*h, 0.063f*w, 0.11f*h);
		
		ExitRectNormal = new Rect(0.856f*w, 0.84f*h, 0.07f*w, 0.12f*h);
		ExitRectHover = new Rect(0.856f*w, 0.85f*h, 0.063f*w, 0.11f*h);
		
		AchievmentRectNormal = new Rect(0.85f*w, 0.02f*h, 0.13f*w, 0.22f*h);
		AchievmentRectHover = new Rect(0.86f*w, 0.03f*h, 0.12f*w, 0.21f*h);
		
		LeaderBoardRectNormal = new Rect(0.69f*w, 0.02f*h, 0.13f*w, 0.22f*h);
		LeaderBoardRectHover = new Rect(0.7f*w, 0.03f*h, 0.12f*w, 0.21f*h);
	}
	
	void HoverControl () {
		try {
			// Input.mousePosition counts y from the bottom and GUI rectangles from the top, so y
			// is flipped before the Contains tests.
			Vector2 mousePos = new Vector2(Input.mousePosition.x, Screen.height - Input.mousePosition.y);
			// A button takes its hover rectangle only while a touch is down inside its current
			// rectangle, and returns to normal once no touch remains; a touch outside leaves it
			// unchanged. Until a touch-free pass has run the rectangles are still zero-sized, so a
			// touch held from the start keeps them that way until release.
			if (PlayRect.Contains(mousePos) && Input.touchCount > 0) {
				PlayRect = PlayRectHover;
			} else if (Input.touchCount <= 0) {
				PlayRect = PlayRectNormal;
			}
			
			if (RateRect.Contains(mousePos) && Input.touchCount > 0) {
				RateRect = RateRectHover;
			} else if (Input.touchCount <= 0) {
				RateRect = RateRectNormal;
			}
			
			if (ExitRect.Contains(mousePos) && Input.touchCount > 0) {
				ExitRect = ExitRectHover;
			} else if (Input.touchCount <= 0) {
				ExitRect = ExitRectNormal;
			}
			
			if (AchievmentRect.Contains(mousePos) && Input.touchCount > 0) {
				AchievmentRect = AchievmentRectHover;
			} else if (Input.touchCount <= 0) {
				AchievmentRect = AchievmentRectNormal;
			}
			
			
			if (LeaderBoardRect.Contains(mousePos) && Input.touchCount > 0) {
				LeaderBoardRect = LeaderBoardRectHover;
			} else if (Input.touchCount <= 0) {
				LeaderBoardRect = LeaderBoardRectNormal;
			}
		} catch (UnityException e) {
			print(e.ToString());
		}
	}
}
