/*
 * Tests the menu and level flow: the main menu, level selection driven by the UnlockedLevel pref,
 * the countdown timer, pausing with ads, loading for restart, menu and next, and the complete and
 * failed dialogs with their unlock rules. Ads, URL opening and quitting are observed only through
 * text captured by Play.Printed. Time is advanced with Host.Run and Host.Frame, and the asserts
 * read Time.timeScale and AudioListener.volume as the game scripts leave them.
 */
using System.Linq;
using Jaldevo;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using Xunit;

public class LevelTests
{
    [Fact]
    public void MainMenu()
    {
        Host.Launch(Program.Scenes);
        // timeScale is zeroed first, so the assert shows that opening the main menu restores it to
        // 1.
        Time.timeScale = 0;
        Program.MainMenu();
        MainMenuScript menu = Object.FindObjectOfType<MainMenuScript>();
        Assert.Equal(1, Time.timeScale);

        menu.PlayButtonClick();
        Assert.False(menu.gameObject.activeSelf);
        Assert.True(menu.levelSelectionPanel.GetComponent<LevelSelcectionScript>().levelButton[0].GetComponent<Button>().interactable);

        menu.Exit();
        Assert.True(menu.exitDialog.activeSelf);
        menu.ExitDialogNoButton();
        Assert.False(menu.exitDialog.activeSelf);
        Assert.Contains("Quit", Play.Printed(menu.ExitDialogYesButton));

        menu.gameObject.SetActive(true);
        // With Escape held, the exit dialog stays shut on the default platform and opens only once
        // the platform is Android.
        Input.Hold(KeyCode.Escape, true);
        Host.Frame(0.1f);
        Assert.False(menu.exitDialog.activeSelf);
        Application.platform = RuntimePlatform.Android;
        Host.Frame(0.1f);
        Assert.True(menu.exitDialog.activeSelf);

        string printed = Play.Printed(() => { menu.LinkClick("https://example.com/page"); menu.MoreApps(); menu.Rateus(); });
        Assert.Contains("OpenURL https://example.com/page", printed);
        Assert.Contains("More apps", printed);
        Assert.Contains("Rate us", printed);
    }

    [Fact]
    public void LevelSelection()
    {
        MainMenuScript menu = Play.Menu();
        LevelSelcectionScript levels = menu.levelSelectionPanel.GetComponent<LevelSelcectionScript>();
        menu.PlayButtonClick();
        // After the first click, UnlockedLevel reads 1 and exactly one level button is
        // interactable.
        Assert.Equal(1, PlayerPrefs.GetInt("UnlockedLevel"));
        Assert.Equal(1, levels.levelButton.Count(b => b.GetComponent<Button>().interactable));

        levels.BackButtonClick();
        Assert.True(menu.gameObject.activeSelf);
        Assert.False(levels.gameObject.activeSelf);
        // UnlockedLevel 3 makes the first three buttons interactable and leaves the fourth locked.
        PlayerPrefs.SetInt("UnlockedLevel", 3);
        menu.PlayButtonClick();
        Assert.Equal(new[] { true, true, true, false }, levels.levelButton.Take(4).Select(b => b.GetComponent<Button>().interactable));
        Assert.Contains("interstitial", Play.Printed(levels.SHowAdmob));

        // Level 4 is beyond UnlockedLevel 3, so nothing loads. Level 2 shows loading, stores the
        // selection and loads Level2.
        levels.LevelButton(4);
        Assert.False(levels.loading.activeSelf);
        Assert.Equal("MainMenu", Application.loadedLevelName);
        levels.LevelButton(2);
        Assert.True(levels.loading.activeSelf);
        Assert.Equal(2, LevelSelcectionScript.selectedLevelNumber);
        Assert.Equal("Level2", Application.loadedLevelName);
    }

    [Fact]
    public void LevelStartAndCountdown()
    {
        GameManager game = Play.Level("Level0");
        Assert.Equal(0, LevelSelcectionScript.selectedLevelNumber);
        Assert.Equal(3, game.getLevelCollisions());
        Assert.False(game.Timer.activeSelf);
        Assert.True(game.player.activeSelf);

        // The timer starts at 1:30. After 5 s it shows 1:25, and after 50 s it shows "40Sec".
        // After 91 s in all, the time-up dialog shows, time stops and audio is muted.
        game.OKbuttonClick();
        Text time = game.Timer.GetComponentInChildren<Text>();
        Host.Run(5, 0.5f);
        Assert.Equal("1:25", time.text);
        Host.Run(45, 0.5f);
        Assert.Equal("40Sec", time.text);
        Assert.False(game.levelTimeUp.activeSelf);
        Host.Run(41, 0.5f);
        Assert.True(game.levelTimeUp.activeSelf);
        Assert.Equal(0, Time.timeScale);
        Assert.Equal(0, AudioListener.volume);

        game = Play.Level("Level1");
        // Per-level limits as (bears, collisions, cages): Level1 is (2, 2, 0) and Level2 is (0, 5,
        // 2).
        Assert.Equal((2, 2, 0), (game.getLevelBears(), game.getLevelCollisions(), game.getLevelCages()));
        game = Play.Level("Level2");
        Assert.Equal((0, 5, 2), (game.getLevelBears(), game.getLevelCollisions(), game.getLevelCages()));
    }

    [Fact]
    public void PauseResumeRestartMenuNext()
    {
        GameManager game = Play.Level("Level3");
        // Pausing shows a ready ad and the pause panel, mutes audio and sets timeScale to 0.00001
        // rather than 0.
        Assert.Contains("Unity ad shown", Play.Printed(game.PasueButtonClick));
        Assert.True(game.pasuePanel.activeSelf);
        Assert.Equal((0f, 0.00001f), (AudioListener.volume, Time.timeScale));
        game.Resume();
        Assert.False(game.pasuePanel.activeSelf);
        Assert.Equal((1f, 1f), (AudioListener.volume, Time.timeScale));
        // An ad not ready at the pause shows once it is, while still paused, and never after Resume.
        Advertisement.ready = false;
        game.PasueButtonClick();
        Advertisement.ready = true;
        Assert.Contains("Unity ad shown", Play.Printed(() => Host.Run(1, 0.5f)));
        game.Resume();
        Advertisement.ready = false;
        game.PasueButtonClick();
        game.Resume();
        Advertisement.ready = true;
        Assert.DoesNotContain("Unity ad shown", Play.Printed(() => Host.Run(1, 0.5f)));

        // Both Restart and Menu restore timeScale to 1 from 0. Level3 restarts by reloading build
        // index 4, so LevelN sits at index N + 1.
        Time.timeScale = 0;
        game.Restart();
        Assert.True(game.loading.activeSelf);
        Assert.Equal((4, 1f), (Application.loadedLevel, Time.timeScale));
        Program.Level();
        game = GameManager.instance;
        Time.timeScale = 0;
        game.Menu();
        Assert.True(game.loading.activeSelf);
        Assert.Equal(("MainMenu", 1f), (Application.loadedLevelName, Time.timeScale));

        game = Play.Level("Level3");
        Time.timeScale = 0;
        // Next from Level3 loads Level4 with time running again.
        game.NextButtonClick();
        Assert.Equal(("Level4", 1f), (Application.loadedLevelName, Time.timeScale));
    }

    [Fact]
    public void LevelCompleteAndUnlock()
    {
        GameManager game = Play.Level("Level0");
        // Completing Level0 with UnlockedLevel 1 shows an interstitial, raises the unlock to 2 and
        // pauses time and audio.
        PlayerPrefs.SetInt("UnlockedLevel", 1);
        Assert.Contains("interstitial", Play.Printed(game.LevelComplete));
        Assert.True(game.levelCompleteDialog.activeSelf);
        Assert.Equal((0f, 0f, 2), (Time.timeScale, AudioListener.volume, PlayerPrefs.GetInt("UnlockedLevel")));

        game = Play.Level("Level0");
        Assert.Contains("interstitial", Play.Printed(game.LevelFailed));
        Assert.True(game.levelFialedDialog.activeSelf);
        Assert.Equal((0f, 0f), (Time.timeScale, AudioListener.volume));

        game = Play.Level("Level0");
        // Before any frame runs, CRLevelComplete turns on the level camera and its animator. It
        // also takes control from the car and freezes its rigidbody.
        game.StartCoroutine(game.CRLevelComplete());
        Assert.True(game.getLevelCam().GetChild(0).GetComponent<Camera>().enabled);
        Assert.True(game.getLevelCam().GetComponent<Animator>().enabled);
        Assert.False(game.player.GetComponent<RCCCarControllerV2>().canControl);
        Assert.Equal(RigidbodyConstraints.FreezeAll, game.player.GetComponent<Rigidbody>().constraints);

        // wait() sets timeScale to 0.3 at once. The dialog is still hidden after 9.5 s and shows
        // after one more 0.5 s frame, and TotalEarning then reads 150.
        game.StartCoroutine(game.wait());
        Assert.Equal(0.3f, Time.timeScale);
        Host.Run(9.5f, 0.5f);
        Assert.False(game.levelCompleteDialog.activeSelf);
        Host.Frame(0.5f);
        Assert.True(game.levelCompleteDialog.activeSelf);
        Assert.Equal(150, PlayerPrefs.GetInt("TotalEarning"));

        // Build index 2 has no car to take control from.
        game = Play.Level("Level1");
        game.StartCoroutine(game.CRLevelComplete());
        Assert.True(game.getLevelCam().GetChild(0).GetComponent<Camera>().enabled);
        Assert.True(game.player.GetComponent<RCCCarControllerV2>().canControl);

        game = Play.Level("Level0");
        // The animation-end hook opens the complete dialog directly.
        game.getLevelCam().gameObject.AddComponent<LevelCompleteAfterAnimation>().LevelComplete();
        Assert.True(game.levelCompleteDialog.activeSelf);
    }

    [Theory]
    [InlineData(0, 1, 2)]
    [InlineData(0, 3, 3)]
    [InlineData(10, 11, 11)]
    public void LevelComplete_UnlocksOnlyTheNewestLevelBelowTen(int level, int unlocked, int expected)
    {
        // Cases: level 0 with unlock 1 gives 2, an unlock of 3 already ahead stays 3, and level 10
        // with 11 stays 11.
        GameManager game = Play.Level("Level0");
        LevelSelcectionScript.selectedLevelNumber = level;
        PlayerPrefs.SetInt("UnlockedLevel", unlocked);
        game.LevelComplete();
        Assert.Equal(expected, PlayerPrefs.GetInt("UnlockedLevel"));
    }
}
