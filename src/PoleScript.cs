/*
 * Tilts a pole's X rotation toward 90 degrees while the player's car is within 10 units, and eases
 * it back to its starting rotation otherwise. In the "ParkingMode" scene the car is the assigned
 * Player; in other scenes it is found each frame by AppManager's car tag.
 */
using UnityEngine;
public class PoleScript : MonoBehaviour
{
    Vector3 to;
    Vector3 initial_angle;
    public GameObject Player;

    // Use this for initialization
    void Start()
    {
        initial_angle = transform.rotation.eulerAngles;
    }

    // Update is called once per frame
    void Update()
    {
        if (Application.loadedLevelName == "ParkingMode")
        {
            if (Vector3.Distance(Player.transform.position, transform.position) < 10f)
            {
                to = new Vector3(90, transform.rotation.eulerAngles.y, transform.rotation.eulerAngles.z);
            }
            else
            {
                to = initial_angle;
            }
        
        // Lerping by Time.deltaTime each frame covers a fraction of the remaining angle, so the
        // motion slows as it nears the target.
        transform.eulerAngles = Vector3.Lerp(transform.rotation.eulerAngles, to, Time.deltaTime);
    }
        else
        {
            if (Vector3.Distance(GameObject.FindGameObjectWithTag(AppManager.getCarTag()).transform.position, transform.position) < 10f)
            {
                to = new Vector3(90, transform.rotation.eulerAngles.y, transform.rotation.eulerAngles.z);
            }
            else
            {
                to = initial_angle;
            }

            transform.eulerAngles = Vector3.Lerp(transform.rotation.eulerAngles, to, Time.deltaTime);
        }
    }
}
