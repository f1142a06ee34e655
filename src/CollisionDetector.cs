/*
 * Counts hits from Collideable objects against the level's limit from GameManager, shows them as
 * "current / limit", and fails the level when the count reaches the limit or on any
 * CollideableAnimal hit.
 */
using UnityEngine;
using UnityEngine.UI;

public class CollisionDetector : MonoBehaviour {

    public Text collisionText;

    private int currentCollisions;
    private int levelCollisions;

	// Use this for initialization
	void Start () {
        currentCollisions = 0;
        levelCollisions = Jaldevo.GameManager.instance.getLevelCollisions();
        print(currentCollisions + " / " + levelCollisions);
        collisionText.text = currentCollisions+" / "+levelCollisions;
    }



void OnCollisionEnter(Collision other)
    {
        // Player hits return early and are never counted.
        if (other.gameObject.tag == "Player")
            return;

        if(other.gameObject.tag == "Collideable")
        {
            currentCollisions++;
            collisionText.text = currentCollisions + " / " + levelCollisions;

            print("current: "+currentCollisions+ "LevelCollisions: " + levelCollisions);
           // With a limit of 3, the third hit fails the level; a limit of 0 never matches, since
           // the count is at least 1 here.
           if(currentCollisions == levelCollisions)
            {
                Jaldevo.GameManager.instance.LevelFailed();
            }
        }

        if(other.gameObject.tag == "CollideableAnimal")
        {
            Jaldevo.GameManager.instance.LevelFailed();
        }


    }
}
