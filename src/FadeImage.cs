/*
 * On each enable, disables the scene's EasyJoystick and fades this Image in over one second, then
 * out over 1.5 seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class FadeImage : MonoBehaviour
{
    private GameObject joyStick;
    
    private void Awake()
    {
        // Found once in Awake so every later OnEnable reuses it.
        joyStick = FindObjectOfType<EasyJoystick>().gameObject;
    }

    private void OnEnable()
    {
        joyStick.GetComponent<EasyJoystick>().enabled = false;
        StartCoroutine(ImageFade());
    }

	IEnumerator ImageFade()
    {
        GetComponent<Image>().CrossFadeAlpha(1, 1,true);
        yield return new WaitForSeconds(1f);
        GetComponent<Image>().CrossFadeAlpha(0, 1.5f, true);
        yield return new WaitForSeconds(1.5f);
        // Deactivating lets the next SetActive(true) from other scripts replay the whole fade.
        gameObject.SetActive(false);
    }
}
