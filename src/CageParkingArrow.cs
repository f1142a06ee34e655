using UnityEngine;

public class CageParkingArrow : MonoBehaviour {

    /// <summary>
    /// Static, so it is shared by all instances and not reset by scene loads.
    /// </summary>
    public static int LookAtIndex = 0;

    public Transform[] cages;

	
	void Update () {

    }
}
