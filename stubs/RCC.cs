// Stand-in for the car physics asset (RCCCarControllerV2, RCCCarCamera): whether the car takes the
// player's input, and the car the camera follows. Nothing is driven.
using UnityEngine;

public class RCCCarControllerV2 : MonoBehaviour
{
    public bool canControl = true;
}

public class RCCCarCamera : MonoBehaviour
{
    public GameObject playerCar;
}
