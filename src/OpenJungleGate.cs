/*
 * Opens the gate when a TruckBody-tagged object enters, then disables the BoxCollider so this
 * happens once.
 */
using UnityEngine;

public class OpenJungleGate : MonoBehaviour
{
    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "TruckBody")
        {
            GetComponent<Animator>().enabled = true;
            GetComponent<BoxCollider>().enabled = false;
        }
    }
}
