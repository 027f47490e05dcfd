using UnityEngine;

public class AICar : MonoBehaviour {
    public UnityEngine.NavMeshAgent Player;
    public Transform target;                          //target that the ai will go to
    private Vector3 end_point;
    private Vector3 start_point;
    public static bool Is_Reset_ParkMode = false;


    // Use this for initialization
    void Start () {
        start_point = transform.position;
        end_point = target.position;
    }

    // Update is called once per frame
    void Update () {
        Player.SetDestination(target.position);
        // Within 6 units of the target, the shared target flips to the other end, so the car
        // shuttles between start and end.
        if (Vector3.Distance(transform.position, target.position) < 6)
        {
            resetTarget();

        }
        // The flag is static, so every car reads it here and LateUpdate clears it once all
        // cars have updated.
        if (Is_Reset_ParkMode) {
            transform.position = start_point;
            print("test");
        }

    }

    void LateUpdate () {
        Is_Reset_ParkMode = false;
    }

    private void resetTarget() {
        // The exact equality holds because the target was set to start_point itself.
        if (target.position == start_point) {
            target.position = end_point;
        }
        else {
            target.position = start_point;

        }
    }
}
