/*
 * Shows the six car names as a three-column grid and writes the highlighted one to AppManager's
 * car tag on every GUI pass. Play loads the level list and Escape returns to the mode screen. Both
 * play the click clip that Start loads into the object's AudioSource.
 */
using UnityEngine;

/// <summary>
/// Car selection screen: the grid choice is saved to AppManager's car tag, and Play opens the level
/// list.
/// </summary>
public class CarSelection : MonoBehaviour {

    int w, h;

    public GUIStyle PlayStyle;

    Rect PlayRect;

    AudioSource mAudioSource;

    // The car tags that SmoothFollow.selectPlayerCar knows.
    string[] CarTags = new string[]
	{"Aventador", "Lingo", "Lolvo", "Houdu GT", "Ferrociari", "Sky Diver"};

    public int selGridInt = 0;

	void Start () {
        w = Screen.width;
        h = Screen.height;

        // At 1280x720 this is x 1088, y 576, 140.8 by 129.6 pixels, which is the lower right
        // corner in GUI coordinates measured from the top.
        PlayRect = new Rect(w * 0.85f, h * 0.8f, w * 0.11f, h * 0.18f);

        mAudioSource = transform.gameObject.GetComponent<AudioSource>();
        mAudioSource.clip = Resources.Load("menu_click") as AudioClip;
        mAudioSource.volume = 1f;
        mAudioSource.loop = false;

        PlayStyle.normal.background = (Texture2D)Resources.Load("play-off-b");
        PlayStyle.hover.background = (Texture2D)Resources.Load("play-on-b");
    }

	void Update () {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            mAudioSource.Play();
            Application.LoadLevel("ParkingModes");
        }
	}

    void OnGUI ()
	{
        selGridInt = GUI.SelectionGrid(new Rect(w * 0.1f, h * 0.3f, w * 0.8f, h * 0.3f), selGridInt, CarTags, 3);
        // Runs on every GUI event, not only on a click, so the tag always follows the grid,
        // including its first choice.
        AppManager.setCarTag(CarTags[selGridInt]);

        if (GUI.Button(PlayRect, string.Empty, PlayStyle))
        {
            mAudioSource.Play();
            Application.LoadLevel("Levels");
        }
    }
}
