/*
 * Moves a child object named "Lifter" up or down in each physics step while the L or K key is
 * held, or while UI buttons have set the matching flag. It then clamps the lifter's local height
 * between minLiftValue and maxLiftValue.
 */
using UnityEngine;
public class ForkLiftController : MonoBehaviour
{
    public float liftSpeed = 0.5f;
    public float minLiftValue;
    public float maxLiftValue;
    Transform lifter;
    Vector3 lifterPos;

    float liftValue;
    bool isCageChild;

    Vector3 rbVelocity,rbZDirection;
    bool upPressed, downPressed;

    void Start()
    {
        lifter = gameObject.transform.FindChild("Lifter");
        // lifterPos keeps the starting local x and z. Only its y is rewritten each step, so any
        // sideways drift from Translate is undone.
        lifterPos = lifter.localPosition;
        upPressed = false;
        downPressed = false;
    }
    void Update()
    {
    }
    void FixedUpdate()
    {
        // Up is checked first, so it wins when both up and down are active.
        if (Input.GetKey(KeyCode.L) || upPressed)
        {
            lifter.Translate(Vector3.up * liftSpeed * Time.deltaTime);
        }
        else if (Input.GetKey(KeyCode.K) || downPressed)
        {
            lifter.Translate(Vector3.down * liftSpeed * Time.deltaTime);
        }
        // Example: with a range of 0 to 2, a y of 2.1 becomes 2, and the lifter stops at the top.
        lifterPos.y = Mathf.Clamp(lifter.localPosition.y, minLiftValue, maxLiftValue);
        lifter.localPosition = lifterPos;
    }
    public void UpPressed()
    {
        upPressed = true;
    }
    public void UpReleased()
    {
        upPressed = false;
    }
    public void DownPressed()
    {
        downPressed = true;
    }
    public void DownReleased()
    {
        downPressed = false;
    }
    public bool getIsCageChild()
    {
        return isCageChild;
    }
}
