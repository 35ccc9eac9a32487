/*
 * Makes a NavMesh agent chase the target while it is between 3 and 20 units away. Within 3 units
 * it hits the player through GameManager unless invincibility is on, and RandomTimer calls
 * randomSpeed to switch between a fast pace and a slow pace.
 */
using UnityEngine;
using UnityEngine.AI;

public class AiWalking : MonoBehaviour
{
    public NavMeshAgent agent;
    public GameObject target;
    
    private float speed;

    public GameObject GM;

    void Start()
    {
        agent = GetComponent<NavMeshAgent>();
        speed = 0.7f;
    }

    private void Update()
    {
        if (Vector3.Distance(this.transform.position, target.transform.position) >= 3f && Vector3.Distance(this.transform.position, target.transform.position) <= 20f)
        {
            agent.SetDestination(target.transform.position);
        }
        else
        {
            if(Vector3.Distance(this.transform.position, target.transform.position) < 3f && !GM.GetComponent<GameManager>().Invincible)
            GM.GetComponent<GameManager>().PlayerGetHit();
        }

        

        

    }

    public void randomSpeed()
    {
        // Range(0, 10) returns 0 to 9, so 6 of the 10 values pick the fast speed.
        if (Random.Range(0, 10) >= 4)
        {
            agent.speed = 5f;
            Debug.Log("fast AI");
        }
        else
        {
            agent.speed = 0.7f;
            Debug.Log("slow AI");
        }
            
    }

}
