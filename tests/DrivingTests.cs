/*
 * Exercises the driving-level gameplay scripts as xUnit tests. Each test starts from Play.Level or
 * Host.Launch and builds any objects it needs with Program.Make, then calls Program.Activate. It
 * then fakes Unity physics callbacks with SendMessage and advances time with Host.Frame or
 * Host.Run before asserting on dialogs, cameras, colors and flags. Small static helpers are used
 * by several tests: they build a parking, a seated driver or a bear, send one message to chosen
 * parking triggers, read a mesh color, and tell whether a level's end camera is on. In each
 * scenario, objects are built and their fields set before Program.Activate is called, and each new
 * scenario opens with its own Play.Level call.
 */
using Jaldevo;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.Utility;
using Xunit;

public class DrivingTests
{
    /// <summary>
    /// Treats a level as ended once the first child of the level camera has its Camera enabled;
    /// LevelTests shows CRLevelComplete turning that camera on, so tests read this as the sign that
    /// completion began.
    /// </summary>
    static bool Ended(GameManager game)
    {
        return game.getLevelCam().GetChild(0).GetComponent<Camera>().enabled;
    }

    [Fact]
    public void Collisions()
    {
        // Level0 allows three collisions (getLevelCollisions is 3 in LevelTests), so the counter
        // text starts at "0 / 3".
        GameManager game = Play.Level("Level0");
        Text text = game.player.GetComponent<CollisionDetector>().collisionText;
        Assert.Equal("0 / 3", text.text);
        // Of these three hits, the Player-tagged one is not counted, so the text moves only to "2
        // / 3".
        foreach (string tag in new[] { "Player", "Collideable", "Collideable" })
            game.player.SendMessage("OnCollisionEnter", new Collision(Play.Tagged(tag).gameObject));
        Assert.Equal("2 / 3", text.text);
        Assert.False(game.levelFialedDialog.activeSelf);
        // The third counted hit reaches the limit of 3 and opens the failed dialog.
        game.player.SendMessage("OnCollisionEnter", new Collision(Play.Tagged("Collideable").gameObject));
        Assert.True(game.levelFialedDialog.activeSelf);

        game = Play.Level("Level0");
        // A single hit with an animal fails the level at once, with no counting up to the limit.
        game.player.SendMessage("OnCollisionEnter", new Collision(Play.Tagged("CollideableAnimal").gameObject));
        Assert.True(game.levelFialedDialog.activeSelf);
    }

    [Fact]
    public void FailZones()
    {
        GameManager game = Play.Level("Level0");
        // Builds a fresh zone carrying component T and sends it one message, then reports whether
        // the failed dialog opened. The dialog is hidden first so each call reflects only its own
        // message. OnTriggerEnter receives the Collider itself, and OnCollisionEnter receives a
        // Collision wrapping its GameObject.
        bool Fails<T>(string message, string tag) where T : Component, new()
        {
            game.levelFialedDialog.SetActive(false);
            GameObject zone = new GameObject("Zone");
            zone.AddComponent<T>();
            zone.SetActive(true);
            Collider other = Play.Tagged(tag);
            zone.SendMessage(message, message == "OnTriggerEnter" ? other : (object)new Collision(other.gameObject));
            return game.levelFialedDialog.activeSelf;
        }
        // DeadZone fails on the player, lifter or cage but lets the truck body pass; FallFromTruck
        // fails on terrain but not on an obstacle.
        Assert.True(Fails<DeadZone>("OnTriggerEnter", "Player"));
        Assert.True(Fails<DeadZone>("OnTriggerEnter", "Lifter"));
        Assert.True(Fails<DeadZone>("OnTriggerEnter", "cage"));
        Assert.False(Fails<DeadZone>("OnTriggerEnter", "TruckBody"));
        Assert.True(Fails<FallFromTruck>("OnCollisionEnter", "terrain"));
        Assert.False(Fails<FallFromTruck>("OnCollisionEnter", "Collideable"));
        // ControllableAnimalTrigger fails when the animal touches an obstacle or a dead zone, but
        // not when it touches the player.
        Assert.True(Fails<CageFallChecker>("OnCollisionEnter", "CageBody"));
        Assert.True(Fails<ControllableAnimalTrigger>("OnTriggerEnter", "Collideable"));
        Assert.True(Fails<ControllableAnimalTrigger>("OnTriggerEnter", "deadzone"));
        Assert.False(Fails<ControllableAnimalTrigger>("OnTriggerEnter", "Player"));
    }

    [Fact]
    public void FinishPoint()
    {
        GameManager game = Play.Level("Level0");
        GameObject finish = GameObject.Find("FinishPoint");
        // A cage reaching the finish alone opens nothing; only the player's collider completes
        // Level0.
        finish.SendMessage("OnTriggerEnter", Play.Tagged("cage"));
        Assert.False(game.levelCompleteDialog.activeSelf);
        finish.SendMessage("OnTriggerEnter", game.player.GetComponent<Collider>());
        Assert.True(game.levelCompleteDialog.activeSelf);

        // Level1's table sets no cages, so the count meets getLevelCages() at 0.
        game = Play.Level("Level1");
        finish = GameObject.Find("FinishPoint");
        Collider cage = Play.Tagged("cage");
        // If enter counts up and exit counts down, this sequence goes 1, 0, -1. The dialog stays
        // shut even when the count passes 0 on an exit. The next enter brings the count back to 0
        // and completes the level.
        foreach (string message in new[] { "OnTriggerEnter", "OnTriggerExit", "OnTriggerExit" })
            finish.SendMessage(message, cage);
        Assert.False(game.levelCompleteDialog.activeSelf);
        finish.SendMessage("OnTriggerEnter", cage);
        Assert.True(game.levelCompleteDialog.activeSelf);
    }

    // A parking: its mesh (child 0), four triggers (children 1 to 4) and its "Arrow".
    static CheckParking MakeParking()
    {
        // Send addresses triggers by child index, so this creation order (mesh, four triggers,
        // arrow) must stay as it is.
        GameObject parking = Program.Make("Parking");
        CheckParking check = parking.AddComponent<CheckParking>();
        check.parkingMesh = new[] { Program.Make("Mesh", parking) };
        // MeshColor reads this renderer's material, and the tests expect it to turn green once all
        // four triggers hold the vehicle.
        check.parkingMesh[0].AddComponent<Renderer>();
        for (int i = 0; i < 4; i++)
            Program.Make("Trigger", parking).AddComponent<ParkingTrigger>();
        Program.Make("Arrow", parking);
        return check;
    }

    /// <summary>
    /// Sends one message to each listed child in turn; indexes 1 to 4 hit the triggers built by
    /// MakeParking, while 0 would hit the mesh.
    /// </summary>
    static void Send(CheckParking parking, string message, Collider other, params int[] triggers)
    {
        foreach (int i in triggers)
            parking.transform.GetChild(i).gameObject.SendMessage(message, other);
    }

    static Color MeshColor(CheckParking parking)
    {
        // Reads the "_Color" property of the first mesh's material.
        return parking.parkingMesh[0].GetComponent<Renderer>().material.GetColor("_Color");
    }

    [Fact]
    public void Parking()
    {
        GameManager game = Play.Level("Level2");
        CheckParking parking = MakeParking();
        Program.Activate();
        Host.Frame(0.02f);
        Collider truck = Play.Tagged("TruckBody");
        // The exit on trigger 3 cancels its enter, and the re-enter restores it. That leaves
        // triggers 1 to 3 holding the truck, which is not enough to end the level.
        Send(parking, "OnTriggerEnter", truck, 1, 2, 3);
        Send(parking, "OnTriggerExit", truck, 3);
        Send(parking, "OnTriggerEnter", truck, 3);
        Assert.False(Ended(game));
        // The fourth trigger completes the set: the mesh turns green and the level ends.
        Send(parking, "OnTriggerEnter", truck, 4);
        Assert.Equal(Color.green, MeshColor(parking));
        Assert.True(Ended(game));

        game = Play.Level("Level2");
        CheckParking first = MakeParking(), second = MakeParking();
        CageParkingArrow arrow = Program.Make("CageArrow").AddComponent<CageParkingArrow>();
        Collider firstCage = Play.Tagged("cageparkingBase"), secondCage = Play.Tagged("cageparkingBase");
        // With the arrow at the origin, facing the first cage (+x) gives yaw 90 and facing the
        // second (+z) gives yaw 0.
        firstCage.transform.position = new Vector3(10, 0, 0);
        secondCage.transform.position = new Vector3(0, 0, 10);
        arrow.cages = new[] { firstCage.transform, secondCage.transform };
        // With two cages, LookAtIndex 2 aims the arrow at cages[0] (yaw 90) and 1 aims it at
        // cages[1] (yaw 0), as the asserts below check.
        CageParkingArrow.LookAtIndex = 2;
        Program.Activate();
        Host.Frame(0.02f);
        Assert.Equal(90, arrow.transform.eulerAngles.y, 3);

        // A cage held by all four triggers counts as parked: its collider turns off, this
        // parking's arrow hides, the mesh turns green and LookAtIndex drops from 2 to 1. The level
        // goes on because one cage is still left.
        Send(first, "OnTriggerEnter", firstCage, 1, 2, 3, 4);
        Assert.False(firstCage.enabled);
        Assert.False(first.transform.FindChild("Arrow").gameObject.activeSelf);
        Assert.Equal(Color.green, MeshColor(first));
        Assert.Equal(1, CageParkingArrow.LookAtIndex);
        Assert.False(Ended(game));
        // The arrow only turns toward the second cage after the next frame runs.
        Host.Frame(0.02f);
        Assert.Equal(0, arrow.transform.eulerAngles.y, 3);
        // The trigger that landed the first cage counts the second neither in nor out.
        Send(first, "OnTriggerEnter", secondCage, 4);
        Send(first, "OnTriggerExit", secondCage, 4);
        // The second parking behaves like the truck case: three triggers do not end the level, and
        // the fourth does.
        Send(second, "OnTriggerEnter", secondCage, 1, 2, 3);
        Assert.False(Ended(game));
        Send(second, "OnTriggerEnter", secondCage, 4);
        Assert.True(Ended(game));
    }

    [Fact]
    public void JungleGate()
    {
        Host.Launch(Program.Scenes);
        GameObject gate = Program.Make("Gate");
        Animator animator = gate.AddComponent<Animator>();
        animator.enabled = false;
        BoxCollider box = gate.AddComponent<BoxCollider>();
        gate.AddComponent<OpenJungleGate>();
        Program.Activate();
        // The player's touch leaves the gate untouched; only the truck body starts its animator
        // and turns off its box collider.
        gate.SendMessage("OnTriggerEnter", Play.Tagged("Player"));
        Assert.Equal((false, true), (animator.enabled, box.enabled));
        gate.SendMessage("OnTriggerEnter", Play.Tagged("TruckBody"));
        Assert.Equal((true, false), (animator.enabled, box.enabled));
    }

    [Fact]
    public void ForkLift()
    {
        Host.Launch(Program.Scenes);
        GameObject forkLift = Program.Make("ForkLift");
        ForkLiftController controller = forkLift.AddComponent<ForkLiftController>();
        // Caps the lifter's local y at 1. The runs below show it moving 0.5 per second of held
        // input.
        controller.maxLiftValue = 1;
        Transform lifter = Program.Make("Lifter", forkLift).transform;
        lifter.localPosition = new Vector3(2, 0, 3);
        Program.Activate();

        // Holding L for 1 s in 0.25 s steps raises y from 0 to 0.5, while x and z stay at 2 and 3.
        Input.Hold(KeyCode.L, true);
        Host.Run(1, 0.25f);
        Assert.Equal((2f, 0.5f, 3f), (lifter.localPosition.x, lifter.localPosition.y, lifter.localPosition.z));
        // Two more seconds would reach 1.5, so y stopping at 1 shows the maxLiftValue cap.
        Host.Run(2, 0.25f);
        Assert.Equal(1, lifter.localPosition.y, 4);
        Input.Hold(KeyCode.L, false);
        // K lowers y at the same rate: 1 s takes it from 1 to 0.5.
        Input.Hold(KeyCode.K, true);
        Host.Run(1, 0.25f);
        Assert.Equal(0.5f, lifter.localPosition.y, 4);
        // With K still held, UpPressed raises y as if alone: 0.5 s moves it from 0.5 to 0.75. So
        // the up button is not cancelled by the held K.
        controller.UpPressed();
        Host.Run(0.5f, 0.25f);
        Assert.Equal(0.75f, lifter.localPosition.y, 4);
        controller.UpReleased();
        Input.Hold(KeyCode.K, false);
        // Lowering for 2 s from 0.75 would give -0.25, so y ending at 0 shows the lower bound.
        controller.DownPressed();
        Host.Run(2, 0.25f);
        Assert.Equal(0, lifter.localPosition.y, 4);
    }

    // A seated driver: child 0's child 0 holds its hidden mesh, child 1 is hidden.
    static Transform Driver(GameObject seat)
    {
        // Child 0 is Model holding Mesh, and child 1 is Controls; LeavingTheVehicle reads them by
        // these indexes.
        GameObject driver = Program.Make("Driver", seat);
        Program.Make("Mesh", Program.Make("Model", driver)).AddComponent<SkinnedMeshRenderer>().enabled = false;
        Program.Make("Controls", driver);
        return driver.transform;
    }

    [Fact]
    public void LeavingTheVehicle()
    {
        Play.Level("Level0");
        GameObject truck = Program.Make("Truck"), lifter = Program.Make("ForkLift");
        RCCCarControllerV2 car = truck.AddComponent<RCCCarControllerV2>(), lift = lifter.AddComponent<RCCCarControllerV2>();
        // These six children are made before the seat, which puts the seat at child index 6 of the
        // truck.
        for (int i = 0; i < 6; i++)
            Program.Make("Part", truck);
        Transform driver = Driver(Program.Make("Seat", truck)), liftDriver = Driver(Program.Make("PlayerPos", lifter));
        GameObject fake = Program.Make("Fake", Program.Make("FakeCharacter", lifter));
        ObjectsManager objects = Program.Make("ObjectsManager").AddComponent<ObjectsManager>();
        objects.playerObjects = new[] { Program.Make("PlayerObject") };
        objects.rccCanvas = Program.Make("RCCCanvas").AddComponent<Canvas>();
        objects.rccCamera = Program.Make("RCCView").AddComponent<Camera>();
        AudioListener listener = objects.rccCamera.gameObject.AddComponent<AudioListener>();
        objects.lifterControls = Program.Make("LifterControls");
        objects.joyStick = Object.FindObjectOfType<EasyJoystick>();
        Program.Activate(driver.GetChild(1).gameObject, liftDriver.GetChild(1).gameObject, objects.playerObjects[0]);
        Assert.Equal((false, false, false), (objects.rccCamera.enabled, listener.enabled, objects.rccCanvas.enabled));
        Host.Frame(0.02f);

        objects.EnableObjects("car", true);
        // Leaving the truck unparents the driver and shows its mesh and controls. It takes control
        // from the car, turns off the RCC camera and canvas, and turns on the player object and
        // joystick.
        truck.AddComponent<ExitTruck>().ExitVehicle();
        Assert.Null(driver.parent);
        Assert.True(driver.GetChild(0).GetChild(0).GetComponent<SkinnedMeshRenderer>().enabled);
        Assert.True(driver.GetChild(1).gameObject.activeSelf);
        Assert.Equal((false, false, false), (car.canControl, objects.rccCamera.enabled, objects.rccCanvas.enabled));
        Assert.Equal((true, true), (objects.playerObjects[0].activeSelf, objects.joyStick.enabled));
        car.canControl = true;
        // A second exit leaves canControl true, so exiting again does not take control away.
        truck.GetComponent<ExitTruck>().ExitVehicle();
        Assert.True(car.canControl);

        objects.EnableObjects("lifter", true);
        // Leaving the lifter unparents its driver and shows its controls. It also turns off the
        // lifter's control, the fake character and the lifter controls.
        lifter.AddComponent<ExitTruck>().ExitLifter();
        Assert.Null(liftDriver.parent);
        Assert.True(liftDriver.GetChild(1).gameObject.activeSelf);
        Assert.Equal((false, false, false), (lift.canControl, fake.activeSelf, objects.lifterControls.activeSelf));
    }

    static GameObject Bear(string name)
    {
        // canMove starts true so the cage trigger can be seen clearing it; the Arrow's child 0 is
        // the mesh that LoadingBears watches.
        GameObject bear = Program.Make(name, null, "Animal");
        bear.AddComponent<Animator>().SetBool("canMove", true);
        bear.AddComponent<CharacterController>();
        bear.AddComponent<GUIFirstDirect>();
        Program.Make("ArrowMesh", Program.Make("Arrow", bear));
        return bear;
    }

    [Fact]
    public void LoadingBears()
    {
        GameManager game = Play.Level("Level1");
        GameObject truck = Program.Make("CageTruck"), cage = Program.Make("Cage", truck);
        cage.AddComponent<CageTriggerCounter>();
        AnimalTrigger trigger = cage.AddComponent<AnimalTrigger>();
        GameObject first = Bear("Bear0"), last = Bear("Bear1");
        trigger.bears = new[] { first, last };
        trigger.doorAnimator = Program.Make("Door", cage).AddComponent<Animator>();
        trigger.doorAnimator.enabled = false;
        trigger.arrow = Program.Make("CageArrow", cage);
        trigger.entryBase = Program.Make("EntryBase", cage);
        trigger.joyStick = Object.FindObjectOfType<EasyJoystick>();
        GameObject follow = Program.Make("FollowCamera");
        Camera followCamera = follow.AddComponent<Camera>();
        trigger.smoothFollow = follow.AddComponent<SmoothFollow>();
        trigger.secondTarget = Program.Make("SecondTarget");
        trigger.bearPositionHolder = Program.Make("BearHolder");
        trigger.bearPositionHolder.transform.position = new Vector3(0, 0, 5);
        GameObject lastArrow = last.transform.FindChild("Arrow").GetChild(0).gameObject;
        // The second bear starts idle: its controller, steering script and arrow are off until the
        // first bear is loaded.
        last.GetComponent<CharacterController>().enabled = false;
        last.GetComponent<GUIFirstDirect>().enabled = false;
        CageTriggerCounter.bearIndex = 1;
        Program.Activate(lastArrow);
        Host.Frame(0.02f);

        // The first bear entering the cage hides the entry base and cage arrow, starts the door
        // animator, turns off the joystick and stops the bear.
        cage.SendMessage("OnTriggerEnter", first.GetComponent<Collider>());
        Assert.Equal((false, false, true, false), (trigger.entryBase.activeSelf, trigger.arrow.activeSelf, trigger.doorAnimator.enabled, trigger.joyStick.enabled));
        Assert.False(first.GetComponent<Animator>().GetBool("canMove"));
        Assert.Equal((false, false), (first.GetComponent<CharacterController>().enabled, first.GetComponent<GUIFirstDirect>().enabled));
        // After 2 s the fade is shown and bearIndex reads 0. One more second hands control to the
        // second bear: the joystick is back on with bearIndex 1.
        Host.Run(2, 0.5f);
        Assert.True(UIManager.instance.GetFadeImage().gameObject.activeSelf);
        Assert.Equal(0, CageTriggerCounter.bearIndex);
        Host.Run(1, 0.5f);
        Assert.Equal((true, 1), (trigger.joyStick.enabled, CageTriggerCounter.bearIndex));
        Assert.Equal((true, true, true), (last.GetComponent<CharacterController>().enabled, last.GetComponent<GUIFirstDirect>().enabled, lastArrow.activeSelf));
        // The loaded bear takes the holder's z of 5 and is parented to the truck, and the camera
        // follows secondTarget. The joystick now steers the second bear.
        Assert.Equal(5, first.transform.position.z);
        Assert.Equal(truck.transform, first.transform.parent);
        Assert.Equal(trigger.secondTarget.transform, trigger.smoothFollow.target);
        Assert.Equal(last.transform, trigger.joyStick.XAxisTransform);
        Assert.Equal(last.transform, trigger.joyStick.YAxisTransform);

        // Level1 counts 2 bears, so the last one entering, after 2 s, turns off the follow camera
        // and ends the level.
        cage.SendMessage("OnTriggerEnter", last.GetComponent<Collider>());
        Host.Run(2, 0.5f);
        Assert.False(followCamera.enabled);
        Assert.True(Ended(game));
    }

    [Fact]
    public void Fade()
    {
        Play.Level("Level0");
        FadeImage fade = UIManager.instance.GetFadeImage();
        Image image = fade.GetComponent<Image>();
        // Alpha starts at 0 and is stepped at 0.25 s. It reads 0.5 after 0.5 s and about 0.67 one
        // second later. One more second brings it to 0 with the fade hidden.
        image.alpha = 0;
        fade.gameObject.SetActive(true);
        // The joystick is already off while the fade is showing.
        Assert.False(Object.FindObjectOfType<EasyJoystick>().enabled);
        Host.Run(0.5f, 0.25f);
        Assert.Equal(0.5f, image.alpha, 3);
        Host.Run(1, 0.25f);
        Assert.Equal(0.67f, image.alpha, 2);
        Assert.True(fade.gameObject.activeSelf);
        Host.Run(1, 0.25f);
        Assert.Equal(0, image.alpha, 3);
        Assert.False(fade.gameObject.activeSelf);
    }

    [Fact]
    public void SkippingTheIntro()
    {
        GameManager game = Play.Level("Level0");
        UIManager ui = UIManager.instance;
        GameObject skip = Program.Make("Skip"), pause = Program.Make("PauseButton"), intro = Program.Make("IntroCamera");
        Animator animator = intro.AddComponent<Animator>();
        PlayerCamera playerCamera = intro.AddComponent<PlayerCamera>();
        playerCamera.pause = pause;
        Camera childCamera = Program.Make("Camera", intro).AddComponent<Camera>();
        Program.Activate(pause);
        // The car has no control before the intro hands it over.
        Assert.False(game.player.GetComponent<RCCCarControllerV2>().canControl);
        // Handing over hides skip, shows the fade, and stops the intro animator and child camera.
        // It also shows pause and the truck objective. Tips appear only after 1.5 s more.
        playerCamera.EnablePlayerControls();
        Assert.Equal((false, true, false, false), (skip.activeSelf, ui.GetFadeImage().gameObject.activeSelf, animator.enabled, childCamera.enabled));
        Assert.Equal((true, true, false), (pause.activeSelf, ui.getTruckObjective().activeSelf, ui.Tips.activeSelf));
        Host.Run(1.5f, 0.5f);
        Assert.True(ui.Tips.activeSelf);

        Play.Level("Level0");
        skip = Program.Make("Skip");
        intro = Program.Make("IntroCamera");
        intro.AddComponent<Animator>();
        Camera ownCamera = intro.AddComponent<Camera>();
        Program.Make("Camera", intro).AddComponent<Camera>();
        intro.AddComponent<PlayerCamera>().pause = Program.Make("PauseButton");
        Program.Activate();
        // The first-level handover also turns off the intro's own Camera along with hiding skip.
        intro.GetComponent<PlayerCamera>().EnableControlsFirstLevel();
        Assert.Equal((false, false), (skip.activeSelf, ownCamera.enabled));

        Play.Level("Level0");
        ui = UIManager.instance;
        skip = Program.Make("Skip");
        GameObject shown = Program.Make("Shown"), objects = Program.Make("Objects");
        EnableObjectEvent enableEvent = objects.AddComponent<EnableObjectEvent>();
        animator = objects.AddComponent<Animator>();
        enableEvent.objToEnable = new[] { shown };
        Program.Activate();
        Host.Frame(0.02f);
        Assert.False(shown.activeSelf);
        // The animation event shows its listed objects together with the fade, hides skip and
        // stops its animator. Tips follow after 1.5 s.
        enableEvent.EnableObject();
        Assert.Equal((true, true, false, false), (ui.GetFadeImage().gameObject.activeSelf, shown.activeSelf, skip.activeSelf, animator.enabled));
        Host.Run(1.5f, 0.5f);
        Assert.True(ui.Tips.activeSelf);
    }
}
