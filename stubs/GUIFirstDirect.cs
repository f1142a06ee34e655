// Stand-in for the bear's joystick steering (GUIFirstDirect): src/ only turns it on and off.
using UnityEngine;

public class GUIFirstDirect : MonoBehaviour
{
}
