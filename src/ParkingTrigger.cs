/*
 * Each parking trigger adjusts a count shared by all triggers. When a truck contact brings that
 * count to exactly four, the parking turns green and the level-complete sequence starts. A cage
 * base that brings the count to a multiple of four is marked landed, and reaching cagesCount
 * landed cages also completes the level.
 */
using UnityEngine;
using Jaldevo;

/// <summary>
/// Counts through the static CheckParking.parkingTriggerCount, shared by every parking trigger:
/// each truck or cage contact adds one on enter and removes one on exit; a trigger that landed a
/// cage counts no further cages either way.
/// </summary>
public class ParkingTrigger : MonoBehaviour
{
    bool isTruckParked, isCageLanded;
    int cagesCount, currentCages;
    CheckParking parking;

    void Start()
    {
        parking = GetComponentInParent<CheckParking>();
        // The target is fixed at 2 and is compared with the shared CheckParking.currenCages.
        cagesCount = 2;
        isTruckParked = false;
        isCageLanded = false;
        currentCages = 0;
    }
    void OnTriggerEnter(Collider other)
    {
        string otherTag = other.gameObject.tag;
        if ((otherTag == "cageparkingBase" && !isCageLanded )|| otherTag == "TruckBody")
        {
            CheckParking.parkingTriggerCount++;
            // Only the truck contact that makes exactly four counts. Example: counts 1 to 3 do
            // nothing, and a fifth truck contact makes 5 and parks nothing.
            if (CheckParking.parkingTriggerCount == 4 && otherTag == "TruckBody")
            {
                isTruckParked = true;
                parking.ChangeColor(Color.green);
                GameManager.instance.StartCoroutine(GameManager.instance.CRLevelComplete());
            }
            else if (CheckParking.parkingTriggerCount != 0 && CheckParking.parkingTriggerCount % 4 == 0 && otherTag == "cageparkingBase")
            {
                other.gameObject.GetComponent<BoxCollider>().enabled = false;
                CheckParking.currenCages++;
                // From now on this trigger ignores cage enters and exits, so this cage's
                // contribution stays in the shared count.
                isCageLanded = true;
                transform.parent.FindChild("Arrow").gameObject.SetActive(false);
                // Advances CageParkingArrow.LookAtIndex by one for each cage that lands.
                CageParkingArrow.LookAtIndex++;
                parking.ChangeColor(Color.green);
                if (CheckParking.currenCages == cagesCount)
                {
                    GameManager.instance.StartCoroutine(GameManager.instance.CRLevelComplete());
                }
            }
        }
    }
    void OnTriggerExit(Collider other)
    {
        string otherTag = other.gameObject.tag;
        // Uses the same filter as OnTriggerEnter, so only contacts that were counted on entry are
        // removed.
        if ((otherTag == "cageparkingBase" && !isCageLanded) || otherTag == "TruckBody")
            CheckParking.parkingTriggerCount--;
    }
    public bool getIsTruckParked()
    {
        return isTruckParked;
    }
    public bool getIsCageLanded()
    {
        return isCageLanded;
    }
}
