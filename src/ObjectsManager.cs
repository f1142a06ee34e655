/*
 * Switches the scene between on-foot and vehicle control. EnableObjects takes "player", "car" or
 * "lifter" with a flag, then toggles the player objects, the joystick, the lifter controls and the
 * vehicle camera with its listener and canvas. The static instance keeps the first manager whose
 * Start runs.
 */
using UnityEngine;

public class ObjectsManager : MonoBehaviour
{
    public static ObjectsManager instance;
    public GameObject[] playerObjects;
    public Canvas rccCanvas;
    public Camera rccCamera;
    public GameObject lifterControls;
    public EasyJoystick joyStick;
    void Awake()
    {
        // Hides the vehicle camera and canvas at load, before any Start.
        EnableObjects("car", false);
    }
    void Start()
    {
        if (instance == null)
            instance = this;
    }
    public GameObject[] getPlayerObjects()
    {
        return playerObjects;
    }
    /// <summary>
    /// Turning on "car" or "lifter" leaves playerObjects as they are, so a switch from the player
    /// needs a separate call to turn the player off. Any other type string changes nothing.
    /// </summary>
    public void EnableObjects(string type, bool setActive)
    {
        if (type == "player" && setActive)
        {
            foreach (GameObject g in playerObjects)
            {
                g.gameObject.SetActive(true);
            }
            EnableCameraAndCanvas(false, false);
            joyStick.enabled = true;
        }
        else if (type == "car" && setActive)
        {
            joyStick.enabled = false;
            EnableCameraAndCanvas(true, true);
        }
        else if (type == "lifter" && setActive)
        {
            joyStick.enabled = false;
            EnableCameraAndCanvas(true, true);
            lifterControls.SetActive(true);
        }
        if (type == "player" && !setActive)
        {
            foreach (GameObject g in playerObjects)
            {
                g.gameObject.SetActive(false);
            }
            joyStick.enabled = false;
        }
        else if (type == "car" && !setActive)
        {
            EnableCameraAndCanvas(false, false);
            joyStick.enabled = false;
        }
        else if (type == "lifter" && !setActive)
        {
            EnableCameraAndCanvas(false, false);
            lifterControls.SetActive(false);
            joyStick.enabled = false;
        }

    }
    void EnableCameraAndCanvas(bool enableCam, bool enableCanvas)
    {
        rccCamera.enabled = enableCam;
        // The camera's AudioListener is toggled together with the camera.
        rccCamera.gameObject.GetComponent<AudioListener>().enabled = enableCam;
        rccCanvas.enabled = enableCanvas;
    }
}
