/*
 * Decides level completion as objects enter this trigger, with the rule chosen by the selected
 * level number. Levels 0 and 2 finish when the Player arrives, while level 1 finishes when the
 * count of cages inside reaches GameManager's cage total. A cage leaving the trigger lowers the
 * count whatever the level.
 */
using UnityEngine;
using Jaldevo;

public class FinishPoint : MonoBehaviour
{
    private bool levelComplete;
    private int cagesCount;
    private ForkLiftController liftController;
    private bool triggerEnabled;

    private void Start()
    {
        cagesCount = 0;
        levelComplete = false;
        triggerEnabled = true;
        liftController = FindObjectOfType<ForkLiftController>();
    }

    private void OnTriggerEnter(Collider other)
    {
        switch (LevelSelcectionScript.selectedLevelNumber)
        {
            case 0:
                    if (other.gameObject.tag == "Player")
                        GameManager.instance.LevelComplete();
                break;
            case 1:
                    if(other.gameObject.tag == "cage" )
                    {
                        cagesCount += 1;
                        print(cagesCount);
                        // With a total of 3, the third cage entering completes the level, but if
                        // one exits first the count drops to 1.
                        if (cagesCount == GameManager.instance.getLevelCages())
                            GameManager.instance.LevelComplete();
                }
                break;
            case 2:
                if (other.gameObject.tag == "Player")
                    GameManager.instance.LevelComplete();
                break;
            default:
                // Any other level number only resets the counter.
                cagesCount = 0;
                break;
        }
         
    }

    private void OnTriggerExit(Collider other)
    {
        if (other.gameObject.tag == "cage")
            cagesCount -= 1;
    }
}
