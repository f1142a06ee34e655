/*
 * Runs the intro camera before play. Awake finds the car, and OnEnable, which Unity calls after
 * Awake, takes control away from it. Either enable method hides the Skip button, turns off this
 * animation and camera, and shows the pause button, fade image and truck objective, then shows the
 * tips after a delay.
 */
using UnityEngine;
using System.Collections;

public class PlayerCamera : MonoBehaviour
{
    public GameObject pause;
    RCCCarControllerV2 activeCar;
    void Awake()
    {
        activeCar = FindObjectOfType<RCCCarControllerV2>();
    }
    void OnEnable()
    {
        activeCar.canControl = false;
    }
    void Start()
    {

    }
    public void EnablePlayerControls()
    {
        // GameObject.Find finds only active objects, so Skip must still be active when this is
        // called.
        GameObject.Find("Skip").SetActive(false);
        UIManager.instance.GetFadeImage().gameObject.SetActive(true);
        GetComponent<Animator>().enabled = false;
        GetComponentInChildren<Camera>().enabled = false;
        pause.SetActive(true);
        UIManager.instance.getTruckObjective().SetActive(true);
        StartCoroutine(Tips());
    }
    public void EnableControlsFirstLevel()
    {
        GameObject.Find("Skip").SetActive(false);
        pause.SetActive(true);
        UIManager.instance.GetFadeImage().gameObject.SetActive(true);
        // Unlike EnablePlayerControls, this version disables a Camera on this object rather than
        // on a child.
        GetComponent<Camera>().enabled = false;
        GetComponent<Animator>().enabled = false;
        UIManager.instance.getTruckObjective().SetActive(true);
        StartCoroutine(Tips());
    }
    IEnumerator Tips()
    {
        // Uses scaled time, so pausing stretches the delay.
        yield return new WaitForSeconds(1.5f);
        UIManager.instance.Tips.SetActive(true);
    }
}
