/*
 * When the bullet touches any trigger, it reports a hit to GameManager only if the collider is
 * named Fubuzilla, and it then destroys itself whatever it touched.
 */
using UnityEngine;

public class BulletBehaviour : MonoBehaviour
{

    GameObject GM;
     void OnTriggerEnter(Collider other)
    {
        Debug.Log("Trigger on");
        Debug.Log("hit " + other.name + "!");
        if(other.name == "Fubuzilla")
        {
            GM.GetComponent<GameManager>().MonsterGetHit();
      }

        Destroy(gameObject);
    }

     void Start()
    {
        Debug.Log("Bullet Spawn");
        GM = GameObject.Find("GameManager");
    }




}
