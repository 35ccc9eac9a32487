/*
 * Moves the camera toward one of three anchors chosen by mode (1 normal, 2 talk, 3 aiming), which
 * playerMove sets. Each frame the rotation snaps to the anchor's rotation and the position eases
 * there. Aiming also narrows the field of view and shows the crosshair object.
 */
using UnityEngine;

public class CameraMove : MonoBehaviour
{
    public GameObject player;

    public Vector3 pos_move;

    public GameObject talk_pos;
    public GameObject normal_pos;
    public GameObject talk_rot;
    public GameObject normal_rot;

    public GameObject talk_box;

    public int mode;

    Transform target_P;                                                             
    Transform target_R;
    Vector3 pos;
    public float speed;

    [Header("Shoot")]
    public GameObject shoot_p;
    public GameObject shoot_r;
    public GameObject shootCenter;
    float shootingFOV;

    [Header("Normal")]
    float normalFOV;


    void Start()
    {
        mode = 1;
        speed = 10;

        target_P = normal_pos.transform;
        target_R = normal_rot.transform;

        normalFOV = 100f;
        shootingFOV = 60f;
    }

    private void Update()
    {
        if (mode == 1)
        {
            target_P = normal_pos.transform;
            target_R = normal_rot.transform;
            this.transform.rotation = normal_pos.transform.rotation;
            shootCenter.SetActive(false);
            GetComponent<Camera>().fieldOfView = normalFOV;
        }
        else if (mode == 2)
        {
            target_P = talk_pos.transform;
            target_R = talk_rot.transform;
            this.transform.rotation = talk_pos.transform.rotation;
        }
        else if (mode == 3)
        {
            // Speed is raised to 20 here and no branch lowers it again, so later normal and talk
            // moves also use 20.
            speed = 20f;
            target_P = shoot_p.transform;
            target_R = shoot_r.transform;
            this.transform.rotation = shoot_p.transform.rotation;
            shootCenter.SetActive(true);
            GetComponent<Camera>().fieldOfView = shootingFOV;

        }

        pos = target_P.position;
        
        // With speed 10 at 0.016 s per frame, the factor is 0.16, so the camera closes about 16%
        // of the remaining gap each frame. If the factor is above 1, Lerp clamps it and the camera
        // jumps straight to the anchor.
        this.transform.position = Vector3.Lerp(this.transform.position, pos, speed * Time.deltaTime);

    }

}
