using UnityEngine;

/// <summary>
/// The walking stick: a VirtualJoystick that scenes can let go of.
/// </summary>
public class stickScript : VirtualJoystick
{
    public void JoyResetDown()
    {
        setDirection(Vector3.zero);
    }
}
