/*
 * Keeps the listed objects hidden until EnableObject runs, which shows them, starts the fade
 * image, hides the Skip object, stops this object's Animator and shows the tips panel 1.5 seconds
 * later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class EnableObjectEvent : MonoBehaviour {

    public GameObject[] objToEnable;

	// Use this for initialization
	void Start () {
        // Hidden at Start so they appear only after EnableObject.
        EnableObjects(false);
	}

    public void EnableObject()
    {
        UIManager.instance.GetFadeImage().gameObject.SetActive(true);
        EnableObjects(true);
        GameObject.Find("Skip").SetActive(false);
        GetComponent<Animator>().enabled = false;
        
        StartCoroutine(Tips());
        
    }

    void EnableObjects(bool enable)
    {
        foreach(GameObject g in objToEnable)
        g.SetActive(enable);
    }

    IEnumerator Tips()
    {
        yield return new WaitForSeconds(1.5f);
        UIManager.instance.Tips.SetActive(true);
    }
}
