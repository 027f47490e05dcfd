using UnityEngine;

/// <summary>
/// Reads the car's controls from the touches each frame into PlayerCar_Script's statics: the
/// accelerator, the brake, the drive/reverse toggle and a steering finger on the lower left.
/// PlayerCar_Script's rects are GUI rects, measured from the top, so the touch's y is flipped.
/// </summary>
public class TouchSteering : MonoBehaviour
{
    public float BrakeTorque = 500f;

    private Rect steeringArea;

    void Start()
    {
        // Below the top bar's pause button and sliders, left of the car's buttons.
        steeringArea = new Rect(0, Screen.height * 0.2f, Screen.width * 0.5f, Screen.height * 0.8f);
    }

    void Update()
    {
        bool forward = false;
        bool brake = false;
        float steering = 0;

        foreach (Touch touch in Input.touches)
        {
            if (touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled)
            {
                continue;
            }
            Vector2 guiPosition = new Vector2(touch.position.x, Screen.height - touch.position.y);
            if (PlayerCar_Script.btnForwardRect.Contains(guiPosition))
            {
                forward = true;
            }
            else if (PlayerCar_Script.btnBrakeRect.Contains(guiPosition))
            {
                brake = true;
            }
            else if (PlayerCar_Script.tglbtnParkingRect.Contains(guiPosition))
            {
                if (touch.phase == TouchPhase.Began)
                {
                    PlayerCar_Script.isParkingGear = !PlayerCar_Script.isParkingGear;
                }
            }
            else if (steeringArea.Contains(guiPosition))
            {
                // -1 at the area's left edge, 0 in its middle, 1 at its right edge.
                steering = Mathf.Clamp((guiPosition.x - steeringArea.x) / steeringArea.width * 2 - 1, -1, 1);
            }
        }

        // Motor torque is EngineTorque x ratio x -throttleValue, so -1 turns the wheels forward.
        PlayerCar_Script.ForwardButtonPressed = forward;
        PlayerCar_Script.throttleValue = forward ? (PlayerCar_Script.isParkingGear ? -1 : 1) : 0;
        PlayerCar_Script.BrakeButtonPressed = brake;
        PlayerCar_Script.brakeValue = brake ? BrakeTorque : 0;
        PlayerCar_Script.xAxis = steering;
    }
}
