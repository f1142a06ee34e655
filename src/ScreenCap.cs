/*
 * Each Return key press saves a screenshot at five times resolution, named by a PlayerPrefs
 * counter that then goes up by one.
 */
using UnityEngine;

public class ScreenCap : MonoBehaviour {

    // Update is called once per frame
    void Update () {
        if (Input.GetKeyDown(KeyCode.Return))
        {
            Application.CaptureScreenshot("Screen" + PlayerPrefs.GetInt("Screen") + ".png", 5);
            PlayerPrefs.SetInt("Screen", PlayerPrefs.GetInt("Screen") + 1);
        }
    }
}
