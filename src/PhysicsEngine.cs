using UnityEngine;

/// <summary>
/// The car's friction set-up at the start of a level.
/// </summary>
public class PhysicsEngine
{
    /// <summary>
    /// Gives every wheel the forward slip that PlayerCar_Script.FixedUpdate uses on level ground (0.3)
    /// and hands it back in sSliderValue, so the first step finds it already applied. The torque and
    /// RPM limits stay as the car has them.
    /// </summary>
    public void AdjustWCFriction(ref WheelCollider[] wheelColliders, ref float EngineTorque, ref float MinEngineRPM, ref float MaxEngineRPM, ref float sSliderValue)
    {
        sSliderValue = 0.3f;
        foreach (WheelCollider wc in wheelColliders)
        {
            WheelFrictionCurve frictionCurve = wc.forwardFriction;
            frictionCurve.extremumSlip = sSliderValue;
            wc.forwardFriction = frictionCurve;
        }
    }
}
