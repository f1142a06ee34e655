using System.Linq;
using Jaldevo;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LevelTests
{
    [Fact]
    public void J1_MainMenu()
    {
        Host.Launch(Program.Scenes);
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
    public void J2_LevelSelection()
    {
        MainMenuScript menu = Play.Menu();
        LevelSelcectionScript levels = menu.levelSelectionPanel.GetComponent<LevelSelcectionScript>();
        menu.PlayButtonClick();
        Assert.Equal(1, PlayerPrefs.GetInt("UnlockedLevel"));
        Assert.Equal(1, levels.levelButton.Count(b => b.GetComponent<Button>().interactable));

        levels.BackButtonClick();
        Assert.True(menu.gameObject.activeSelf);
        Assert.False(levels.gameObject.activeSelf);
        PlayerPrefs.SetInt("UnlockedLevel", 3);
        menu.PlayButtonClick();
        Assert.Equal(new[] { true, true, true, false }, levels.levelButton.Take(4).Select(b => b.GetComponent<Button>().interactable));
        Assert.Contains("interstitial", Play.Printed(levels.SHowAdmob));

        levels.LevelButton(4);
        Assert.False(levels.loading.activeSelf);
        Assert.Equal("MainMenu", Application.loadedLevelName);
        levels.LevelButton(2);
        Assert.True(levels.loading.activeSelf);
        Assert.Equal(2, LevelSelcectionScript.selectedLevelNumber);
        Assert.Equal("Level2", Application.loadedLevelName);
    }

    [Fact]
    public void J3_LevelStartAndCountdown()
    {
        GameManager game = Play.Level("Level0");
        Assert.Equal(0, LevelSelcectionScript.selectedLevelNumber);
        Assert.Equal(3, game.getLevelCollisions());
        Assert.False(game.Timer.activeSelf);
        Assert.True(game.player.activeSelf);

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
        Assert.Equal((2, 2, 0), (game.getLevelBears(), game.getLevelCollisions(), game.getLevelCages()));
        game = Play.Level("Level2");
        Assert.Equal((0, 5, 2), (game.getLevelBears(), game.getLevelCollisions(), game.getLevelCages()));
    }
}
