// Stand-in for the EasyTouch on-screen joystick (EasyJoystick): the transforms its axes steer.
using UnityEngine;

public class EasyJoystick : MonoBehaviour
{
    public Transform XAxisTransform;
    public Transform YAxisTransform;
}
