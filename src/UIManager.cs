/*
 * Publishes the latest awoken instance in a static field so other scripts can reach its fade
 * image, tips and truck objective.
 */
using UnityEngine;

public class UIManager : MonoBehaviour
{
    public static UIManager instance;
    public FadeImage fadeImage;
    public GameObject Tips;
    public GameObject truckObjective;
    void Awake()
    {
        instance = this;
    }
    public FadeImage GetFadeImage()
    {
        return fadeImage;
    }
    public GameObject getTruckObjective()
    {
        return truckObjective;
    }
}
