/*
 * Resets the shared parking counters on Start, and on request tints every parking mesh with one
 * colour.
 */
using UnityEngine;

public class CheckParking : MonoBehaviour {

    public GameObject[] parkingMesh;

    public static int parkingTriggerCount, currenCages;

    void Start()
    {
        currenCages = 0;
        parkingTriggerCount = 0;
    }

    public void ChangeColor(Color color)
    {
        foreach (GameObject go in parkingMesh)
        {
            // Going through .material gives each renderer its own material copy.
            go.GetComponent<Renderer>().material.SetColor("_Color", color);
        }
    }

}
