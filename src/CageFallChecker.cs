/*
 * Fails the level whenever a collider tagged CageBody hits this object, and logs the hit.
 */
using UnityEngine;

public class CageFallChecker : MonoBehaviour {

    void OnCollisionEnter(Collision other)
    {
        if(other.gameObject.tag == "CageBody")
        {
            
            Jaldevo.GameManager.instance.LevelFailed();
            print("Collided with terrain");
        }
    }
}
