/*
 * Follows the target at the world-space offset it had at start, easing toward that spot and facing
 * the target each frame.
 */
using UnityEngine;
public class DungeonCamera : MonoBehaviour
{
    private Vector3 offset;
    public GameObject target;
    public float damping = 1;

    void Start()
    {
        offset = this.transform.position - target.transform.position;
    }

    void LateUpdate()
    {
        Vector3 movePos = target.transform.position + offset;
        // With damping 1 at 60 fps the factor is about 0.017, closing under 2% of the gap per
        // frame.
        Vector3 cameraPos = Vector3.Lerp(transform.position, movePos, Time.deltaTime * damping);
        transform.position = cameraPos;
        transform.LookAt(target.transform.position);
    }
}
