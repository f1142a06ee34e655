using UnityEngine;

public class bl_RandomBot : MonoBehaviour {

    NavMeshAgent m_Agent;
    [SerializeField]
    float Radius = 50;

    NavMeshAgent Agent
    {
        get
        {
            if (m_Agent == null)
            {
                m_Agent = GetComponent<NavMeshAgent>();
            }
            return m_Agent;
        }
    }

    /// <summary>
    /// A new random destination is picked only once the agent has no path left.
    /// </summary>
    void FixedUpdate()
    {
        if (!Agent.hasPath)
        {
            RandomBot();
        }
    }

    void RandomBot()
    {
        Vector3 p = Random.insideUnitSphere * Radius;
        p += transform.position;//add a bit of variation to the given position
        NavMeshHit hit;//this is assign by reference with the function to fill
        // Snaps the random point to the navmesh within 75 units, using area mask 1.
        NavMesh.SamplePosition(p, out hit, 75, 1);
        Vector3 FinalPosition = hit.position;//so know we have the position we can walk
        Agent.SetDestination(FinalPosition);
    }
}
