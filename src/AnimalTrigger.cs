/*
 * Handles an animal entering this trigger by locking input, stopping the current bear, then either
 * completing the level after the last bear or handing control, camera and joystick to the next
 * bear. The current bear comes from the static CageTriggerCounter.bearIndex, which this script
 * advances, and the bear count comes from GameManager, read once in Start.
 */
using UnityEngine;
using System.Collections;

public class AnimalTrigger : MonoBehaviour {

    public GameObject secondTarget;
    public GameObject[] bears;
    public Animator doorAnimator;
    public GameObject arrow;
    public GameObject entryBase;
    public EasyJoystick joyStick;
    public UnityStandardAssets.Utility.SmoothFollow smoothFollow;
    public GameObject bearPositionHolder;

    private int levelBears;
    private int entrance;


    void Start()
    {
        // Number of bears in the level; bearIndex reaching levelBears - 1 marks the last one.
        levelBears = Jaldevo.GameManager.instance.getLevelBears();
        print(levelBears);
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Animal")
        {
            StartCoroutine(UpdateBears(2f, other));
        }
    }

    /// <summary>
    /// With time 2, as passed from OnTriggerEnter, the level completes after 2 seconds, or the next
    /// bear takes over after 2 + 1 seconds.
    /// </summary>
    IEnumerator UpdateBears(float time, Collider other)
    {
        entryBase.SetActive(false);
        arrow.SetActive(false);
        doorAnimator.enabled = true;
        joyStick.enabled = false;
        
        DisableBearAt(CageTriggerCounter.bearIndex);

        yield return new WaitForSeconds(time);
        
        if (CageTriggerCounter.bearIndex == levelBears - 1)
        {
            smoothFollow.GetComponent<Camera>().enabled = false;
            Jaldevo.GameManager.instance.StartCoroutine(Jaldevo.GameManager.instance.CRLevelComplete());
        }
        else
        {
            UIManager.instance.GetFadeImage().gameObject.SetActive(true);
            yield return new WaitForSeconds(time - 1f);
            joyStick.enabled = true;
            CageTriggerCounter.bearIndex++;
            EnableBearAt(CageTriggerCounter.bearIndex);
            // The entering animal is moved to the holder and parented beside this trigger before
            // the camera switches to secondTarget.
            other.transform.position = bearPositionHolder.transform.position;
            other.transform.SetParent(this.transform.parent);
            smoothFollow.setTarget(secondTarget.transform);
            joyStick.XAxisTransform = bears[CageTriggerCounter.bearIndex].transform;
            joyStick.YAxisTransform = bears[CageTriggerCounter.bearIndex].transform;
        }
    }

    void DisableBearAt(int index)
    {
        bears[index].transform.FindChild("Arrow").GetChild(0).gameObject.SetActive(false);
        bears[index].GetComponent<Animator>().SetBool("canMove",false);
        bears[index].GetComponent<CharacterController>().enabled = false;
        bears[index].GetComponent<GUIFirstDirect>().enabled = false;

    }

    void EnableBearAt(int index)
    {
        // Returns without changes when the index is past the end of the array.
        if (index >= bears.Length)
            return;

        bears[index].GetComponent<CharacterController>().enabled = true;
        bears[index].GetComponent<GUIFirstDirect>().enabled = true;
        bears[index].transform.FindChild("Arrow").GetChild(0).gameObject.SetActive(true);

    }
}
