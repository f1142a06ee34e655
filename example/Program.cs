// The host's part, played by hand as the engine and its scene files would: the build's scene list,
// the MainMenu and level scenes built in code, clicks, contacts and frames. Starts at the main menu,
// plays Level0 to the complete dialog and prints what the game shows at each step.
using System;
using System.Collections.Generic;
using System.Linq;
using Jaldevo;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;

public static class Program
{
    /// <summary>
    /// The position in this array is the scene index: MainMenu is 0 and Level0 is 1, and
    /// Application.LoadLevel by name looks the name up here.
    /// </summary>
    public static readonly string[] Scenes = { "MainMenu", "Level0", "Level1", "Level2", "Level3", "Level4", "Level5", "Level6", "Level7", "Level8", "Level9" };
    static readonly List<GameObject> built = new List<GameObject>();

    static void Main()
    {
        // Launch loads scene 0, which destroys every existing object, and resets prefs, input,
        // time scale and volume, so the menu is built after it.
        Host.Launch(Scenes);
        MainMenu();
        // FindObjectOfType searches only active objects, so this finds the script because MainMenu
        // left the menu panel shown.
        Object.FindObjectOfType<MainMenuScript>().PlayButtonClick();
        Console.WriteLine("Level panel shown, UnlockedLevel " + PlayerPrefs.GetInt("UnlockedLevel"));
        Object.FindObjectOfType<LevelSelcectionScript>().LevelButton(0);
        Console.WriteLine("Loaded " + Application.loadedLevelName);

        // Built after the level choice, because Application.LoadLevel destroys and forgets every
        // object that exists when it runs.
        Level();
        // The first frame calls Start on every active, enabled script before Update, so whatever
        // Start sets up is in place for the reads below.
        Host.Frame(0.02f);
        GameManager game = GameManager.instance;
        // FindObjectOfType skips inactive objects and Level leaves the truck hidden, so this
        // depends on the truck being shown during that frame.
        Text collisions = Object.FindObjectOfType<CollisionDetector>().collisionText;
        Console.WriteLine("Collisions " + collisions.text);
        game.OKbuttonClick();
        Host.Run(5, 0.5f);
        Console.WriteLine("After 5 s the timer reads " + game.Timer.GetComponentInChildren<Text>().text);

        // Plays a physics contact by hand: every script on the truck gets OnCollisionEnter with a
        // rock tagged Collideable.
        game.player.SendMessage("OnCollisionEnter", new Collision(new GameObject("Rock") { tag = "Collideable" }));
        Console.WriteLine("Hit a rock: collisions " + collisions.text);
        // Find matches only active objects; the finish point's scripts get the truck's collider,
        // as a trigger contact would deliver it.
        GameObject.Find("FinishPoint").SendMessage("OnTriggerEnter", game.player.GetComponent<Collider>());
        Console.WriteLine("Drove into the finish point: " + Shown(game.levelCompleteDialog, game.levelFialedDialog, game.levelTimeUp));
        Console.WriteLine("UnlockedLevel " + PlayerPrefs.GetInt("UnlockedLevel"));
    }

    static string Shown(params GameObject[] dialogs)
    {
        return string.Join(", ", dialogs.Where(d => d.activeSelf).Select(d => d.name + " shows"));
    }

    // A new inactive object, as a scene file holds it; Activate turns the scene on.
    public static GameObject Make(string name, GameObject parent = null, string tag = "Untagged")
    {
        GameObject g = new GameObject(name);
        g.tag = tag;
        g.transform.parent = parent?.transform;
        built.Add(g);
        return g;
    }

    // Activates the objects made since the last call, in the order made, but for those left hidden.
    public static void Activate(params GameObject[] hidden)
    {
        // Parents are made before their children, so each child wakes as it switches on under an
        // active parent; a child of a hidden parent gets its flag set but wakes only when that
        // parent is shown.
        foreach (GameObject g in built.Except(hidden))
            g.SetActive(true);
        built.Clear();
    }

    public static void MainMenu()
    {
        GameObject menuPanel = Make("MainMenuPanel"), levelPanel = Make("LevelPanel");
        GameObject exitDialog = Make("ExitDialog"), loading = Make("Loading");
        MainMenuScript menu = menuPanel.AddComponent<MainMenuScript>();
        menu.exitDialog = exitDialog;
        menu.levelSelectionPanel = levelPanel;
        LevelSelcectionScript levels = levelPanel.AddComponent<LevelSelcectionScript>();
        levels.mainMenuPanel = menuPanel;
        levels.loading = loading;
        levels.levelButton = new GameObject[10];
        for (int i = 0; i < levels.levelButton.Length; i++)
        {
            levels.levelButton[i] = Make("Level" + i + "Button", levelPanel);
            levels.levelButton[i].AddComponent<Button>().interactable = false;
        }
        // Only the menu panel's script wakes now; the ten buttons are active themselves but stay
        // out of the hierarchy until the level panel is shown.
        Activate(levelPanel, exitDialog, loading);
    }

    // The level scene Application.LoadLevel asked for: what GameManager's Awake looks up comes first.
    public static void Level()
    {
        GameObject levelCam = Make("LevelCamAnimation");
        levelCam.AddComponent<Animator>().enabled = false;
        Make("EndCamera", levelCam).AddComponent<Camera>().enabled = false;
        GameObject truck = Make("Truck", null, "Player");
        truck.AddComponent<BoxCollider>();
        truck.AddComponent<Rigidbody>();
        truck.AddComponent<RCCCarControllerV2>();
        Make("RCCCamera").AddComponent<RCCCarCamera>().playerCar = truck;
        Make("Joystick").AddComponent<EasyJoystick>();

        GameObject ui = Make("UIManager");
        UIManager uiManager = ui.AddComponent<UIManager>();
        uiManager.Tips = Make("Tips", ui);
        uiManager.truckObjective = Make("TruckObjective", ui);
        GameObject fade = Make("FadeImage", ui);
        fade.AddComponent<Image>();
        uiManager.fadeImage = fade.AddComponent<FadeImage>();

        GameObject timer = Make("Timer", ui);
        Make("TimeText", timer).AddComponent<Text>();
        // Its fields are set before Activate, so its Awake and OnEnable already see the truck,
        // timer and dialogs.
        GameManager game = Make("GameManager").AddComponent<GameManager>();
        game.player = truck;
        game.Timer = timer;
        game.pasuePanel = Make("PausePanel", ui);
        game.loading = Make("Loading", ui);
        game.levelCompleteDialog = Make("LevelCompleteDialog", ui);
        game.levelFialedDialog = Make("LevelFailedDialog", ui);
        game.levelTimeUp = Make("TimeUpDialog", ui);
        // The detector sits on the truck, so the contacts Main sends to the truck reach it.
        truck.AddComponent<CollisionDetector>().collisionText = Make("CollisionText", ui).AddComponent<Text>();

        GameObject finish = Make("FinishPoint");
        finish.AddComponent<BoxCollider>();
        finish.AddComponent<FinishPoint>();
        // Hidden here: the truck, tips, objective, fade image, pause panel, loading object and the
        // three dialogs; everything else wakes now.
        Activate(truck, uiManager.Tips, uiManager.truckObjective, fade, game.pasuePanel, game.loading,
            game.levelCompleteDialog, game.levelFialedDialog, game.levelTimeUp);
    }
}
