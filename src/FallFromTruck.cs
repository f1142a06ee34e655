/*
 * Fails the level as soon as this object collides with anything tagged terrain.
 */
using UnityEngine;
using Jaldevo;
public class FallFromTruck : MonoBehaviour
{
    private void OnCollisionEnter(Collision other)
    {
        if (other.gameObject.tag == "terrain")
        {
            GameManager.instance.LevelFailed();
        }
    }
}
