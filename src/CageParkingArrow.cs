using UnityEngine;

public class CageParkingArrow : MonoBehaviour {

    /// <summary>
    /// Static, so it is shared by all instances; reset when the arrow awakes.
    /// </summary>
    public static int LookAtIndex = 0;

    public Transform[] cages;

    void Awake () {
        LookAtIndex = 0;
    }
	
	void Update () {
        if (LookAtIndex < cages.Length)
            transform.LookAt(cages[LookAtIndex]);
    }
}
