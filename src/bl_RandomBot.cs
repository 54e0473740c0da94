using UnityEngine;

public class bl_RandomBot : MonoBehaviour {

    UnityEngine.NavMeshAgent m_Agent;
    [SerializeField]
    private float Radius = 50;

    void FixedUpdate()
    {
        // A new destination is chosen only once the current path is gone (and none is still being
        // computed), so the bot keeps roaming.
        if (Agent.pathPending == false && Agent.hasPath == false)
        {
             RandomBot();
        }
    }

    void RandomBot()
    {
        // A random point within Radius of the bot, snapped below to the nearest navmesh point
        // within 75 units on area mask 1.
        var newPos = Random.insideUnitSphere * Radius;
        newPos += transform.position;
        UnityEngine.NavMeshHit hit;
        UnityEngine.NavMesh.SamplePosition(newPos, out hit, 75, 1);
        Vector3 finalPosition = hit.position;

        Agent.SetDestination(finalPosition);
    }

    private UnityEngine.NavMeshAgent Agent
    {
        get
        {
            if (m_Agent == null)
            {
                m_Agent = this.GetComponent<UnityEngine.NavMeshAgent>();
            }
            return m_Agent;
        }
    }
}
