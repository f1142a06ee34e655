/*
 * Places the camera at its start offset rotated by a yaw that eases toward the target's yaw, then
 * looks at the target.
 */
using UnityEngine;
public class FollowCamera : MonoBehaviour
{
    private Vector3 offset;
    public GameObject target;
    public float damping = 1;


    void Start()
    {
        offset = target.transform.position - transform.position;
    }

    void LateUpdate()
    {
        float currentAngle = transform.eulerAngles.y;
        float desiredAngle = target.transform.eulerAngles.y;

        float angle = Mathf.LerpAngle(currentAngle, desiredAngle, Time.deltaTime * damping);
        Quaternion rotation = Quaternion.Euler(0, angle, 0);

        // offset points from camera to target, hence the subtraction; yaw 90 turns (0,0,5) into
        // (5,0,0).
        transform.position = target.transform.position - (rotation * offset);
        transform.LookAt(target.transform);
    }
}
