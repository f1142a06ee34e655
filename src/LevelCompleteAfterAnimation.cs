/*
 * Forwards LevelComplete to the current GameManager.instance, which must have been set by that
 * manager's Awake.
 */
using UnityEngine;

public class LevelCompleteAfterAnimation : MonoBehaviour
{
    public void LevelComplete()
    {
        Jaldevo.GameManager.instance.LevelComplete();
    }
}
