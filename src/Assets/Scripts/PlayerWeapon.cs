/*
 * Fires one bullet per press of the Fire action. A press spawns, aims and launches the prefab and
 * clears alreadyFire, and only releasing the button sets it again. Each bullet is also destroyed
 * by a coroutine after lifeTime seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.InputSystem;

public class PlayerWeapon : MonoBehaviour
{
    [Header("Bullet")]
    public GameObject bulletPrefab;

    
    public Transform bulletSpawn;
    public float bulletSpeed;

    bool alreadyFire;
    public float lifeTime = 5;

    [Header("PS4Input")]
    PS4Controller controls;
    

    void Awake()
    {
        bulletSpeed = 30;
        alreadyFire = true;
        controls = new PS4Controller();

        // 射擊
        controls.GamePlay.Fire.performed += ctx => FireWepon();
        controls.GamePlay.Fire.canceled += ctx => RelodWepon();
    }

    void OnEnable()
    {
        controls.GamePlay.Enable();
    }

    void OnDisable()
    {
        controls.GamePlay.Disable();
    }

    void RelodWepon()
    {
        alreadyFire = true;
    }


    void FireWepon()
    {
        if (alreadyFire) //控制射擊頗率
        {
                GameObject bullet = Instantiate(bulletPrefab);

                //To ignore CollideRestrictions between Player's Collders
                Physics.IgnoreCollision(bullet.GetComponent<Collider>(), bulletSpawn.parent.GetComponent<Collider>());


                bullet.transform.position = bulletSpawn.position;

                Vector3 rotation = bullet.transform.rotation.eulerAngles;
                // Only the yaw is taken from this object, and the prefab's own pitch and roll are
                // kept.
                bullet.transform.rotation = Quaternion.Euler(rotation.x, transform.eulerAngles.y, rotation.z);

                // Impulse mode applies an instant push of 30 along bulletSpawn.forward rather than
                // along the yaw set above, so the bullet's speed is 30 divided by its rigidbody
                // mass.
                bullet.GetComponent<Rigidbody>().AddForce(bulletSpawn.forward * bulletSpeed, ForceMode.Impulse);

                StartCoroutine(DistoryBulletAfterTime(bullet, lifeTime));

                alreadyFire = false;
            
        }


    }

    /// <summary>
    /// Waits delay seconds, 5 by default, and then destroys the bullet.
    /// </summary>
    IEnumerator DistoryBulletAfterTime(GameObject bullet, float delay)
    {
        yield return new WaitForSeconds(delay);
        Destroy(bullet);
    }



}
