/*
 * Moves the seated player out of a vehicle: it unparents the player, re-enables its skinned mesh
 * and second child, takes control away from the car controller, plays the fade image and swaps
 * object groups through ObjectsManager. ExitVehicle looks for the seat at child index 6, while
 * ExitLifter uses the child named PlayerPos and also hides the fake character's first child.
 */
using UnityEngine;
public class ExitTruck : MonoBehaviour
{
    public void ExitVehicle()
    {
        // Acts only when exactly one child sits in the seat; an empty seat does nothing.
        if (this.gameObject.transform.GetChild(6).childCount == 1)
        {
            Transform player = this.gameObject.transform.GetChild(6).GetChild(0);
            UIManager.instance.GetFadeImage().gameObject.SetActive(true);
            // SetParent(null) keeps the world position, so the player stays where the vehicle left
            // it instead of jumping.
            player.SetParent(null);
            player.gameObject.transform.GetChild(0).GetChild(0).GetComponent<SkinnedMeshRenderer>().enabled = true;
            player.gameObject.transform.GetChild(1).gameObject.SetActive(true);
            GetComponent<RCCCarControllerV2>().canControl = false;
            // The car group is switched off before the player group is switched on.
            ObjectsManager.instance.EnableObjects("car", false);
            ObjectsManager.instance.EnableObjects("player", true);
        }
    }

    public void ExitLifter()
    {
        Transform playerParent = this.gameObject.transform.FindChild("PlayerPos");
        if (playerParent.childCount == 1)
        {
            
            Transform player = playerParent.GetChild(0);
            UIManager.instance.GetFadeImage().gameObject.SetActive(true);
            player.SetParent(null);
            player.gameObject.transform.GetChild(0).GetChild(0).GetComponent<SkinnedMeshRenderer>().enabled = true;
            player.gameObject.transform.GetChild(1).gameObject.SetActive(true);
            GetComponent<RCCCarControllerV2>().canControl = false;
            this.transform.FindChild("FakeCharacter").GetChild(0).gameObject.SetActive(false);
            ObjectsManager.instance.EnableObjects("lifter", false);
            ObjectsManager.instance.EnableObjects("player", true);
        }
    }
}
