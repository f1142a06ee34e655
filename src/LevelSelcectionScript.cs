/*
 * Drives the level-selection panel. It unlocks buttons up to the stored "UnlockedLevel" count and
 * loads the "Level" scene for an allowed choice.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelSelcectionScript : MonoBehaviour
{
    public GameObject[] levelButton;
    public GameObject mainMenuPanel;
    public GameObject loading;
    int unLockedLevels;
    public static int selectedLevelNumber;
    void OnEnable()
    {
        // A missing key reads as 0, so the first run unlocks level 1.
        if (PlayerPrefs.GetInt("UnlockedLevel") == 0)
            PlayerPrefs.SetInt("UnlockedLevel", 1);

        unLockedLevels = PlayerPrefs.GetInt("UnlockedLevel");
        selectedLevelNumber = 1;
        SetLock();
    }
    public void SHowAdmob()
    {
        AdsTest._ShowAdmobIntertitial();
    }
    public void SetLock()
    {
        // Example: with UnlockedLevel at 3, buttons 0 to 2 become interactable. No button is ever
        // disabled here.
        for (int i = 0; i < unLockedLevels; i++)
        {
            levelButton[i].GetComponent<Button>().interactable = true;
        }
    }
    public void LevelButton(int levelNumber)
    {
        // Numbers above the unlocked count are ignored, so no scene loads for them.
        if (levelNumber <= PlayerPrefs.GetInt("UnlockedLevel"))
        {
            loading.SetActive(true);
            selectedLevelNumber = levelNumber;
            Application.LoadLevel("Level" + selectedLevelNumber);
        }
    }
    public void BackButtonClick()
    {
        mainMenuPanel.SetActive(true);
        gameObject.SetActive(false);
    }
}
