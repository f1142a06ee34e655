using UnityEngine;

public class CageTriggerCounter : MonoBehaviour {

    public static int bearIndex;

    /// <summary>
    /// Resets the shared static bear index each time this object loads.
    /// </summary>
    void Awake () {
        bearIndex = 0;
    }
	
	// Update is called once per frame
	void Update () {
	
	}
}
