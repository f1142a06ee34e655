/*
 * Fails the level whenever an object tagged Player, Lifter or cage enters this object's trigger
 * collider; any other tag passes through.
 */
using UnityEngine;
using Jaldevo;
public class DeadZone : MonoBehaviour
{
    private void OnTriggerEnter(Collider other)
    {
        switch (other.gameObject.tag)
        {
            case "Player":
                GameManager.instance.LevelFailed();
                break;
            case "Lifter":
                GameManager.instance.LevelFailed();
                break;
            case "cage":
                GameManager.instance.LevelFailed();
                break;
        }
    }
}
