/*
 * Main-menu handlers. Play swaps this panel for the level-selection panel, the exit dialog
 * confirms quitting, and the link, more-apps and rate buttons hand off to Application.OpenURL or
 * AdsTest.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;
using GoogleMobileAds.Api;
public class MainMenuScript : MonoBehaviour
{
    public GameObject exitDialog;
    public GameObject levelSelectionPanel;
    public void LinkClick(string link)
    {
        Application.OpenURL(link);
    }
    void OnEnable()
    {
        // Restores normal speed whenever the menu is shown, since game scenes may have left the
        // time scale at zero.
        Time.timeScale = 1;
        SHowAdmob();
        ToogleSwitch();
    }
    public void MoreApps()
    {
        AdsTest.MoreApps();
    }
    public void Rateus()
    {
        AdsTest.RateUs();
    }
    public void SHowAdmob()
    {
    }
    public void ToogleSwitch()
    {

    }
    public void PlayButtonClick()
    {
        gameObject.SetActive(false);
        levelSelectionPanel.SetActive(true);
    }
    public void ExitDialogYesButton()
    {
        Application.Quit();
    }
    public void Exit()
    {
        exitDialog.SetActive(true);
    }
    public void ExitDialogNoButton()
    {
        exitDialog.SetActive(false);
    }
    void Update()
    {
        if (Application.platform == RuntimePlatform.Android)
        {
            // GetKey stays true while the key is held, so the dialog is re-activated on every
            // frame of the press. Escape is the Android back button.
            if (Input.GetKey(KeyCode.Escape))
            {
                exitDialog.SetActive(true);
            }
        }
    }
}
