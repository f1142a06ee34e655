/*
 * Fails the level when anything tagged Collideable or deadzone enters this object's trigger
 * collider; other tags are ignored.
 */
using UnityEngine;
using Jaldevo;

public class ControllableAnimalTrigger : MonoBehaviour
{
    private void OnTriggerEnter(Collider other)
    {
        switch (other.gameObject.tag)
        {
            case "Collideable":
                GameManager.instance.LevelFailed();
                break;
            case "deadzone":
                GameManager.instance.LevelFailed();
                break;
        }
    }
}
