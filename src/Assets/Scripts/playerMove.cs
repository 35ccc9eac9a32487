/*
 * Drives the player from the controller. The left stick moves it in its own frame, the rotation
 * stick turns it around world up, and holding Shoot_rady puts CameraMove into aiming mode until
 * release sets normal mode. Input callbacks store the stick values, and Update applies them each
 * frame.
 */
using UnityEngine;
using UnityEngine.InputSystem;
using UnityEngine.UI;

public class playerMove : MonoBehaviour
{
    [Header("KeyboarsInput")]
    //KeyboarsInput
    public bool[] button = new bool[4];

    [Header("PS4Input")]
    PS4Controller controls;
    Vector2 move;
    Vector2 rotate;

    public GameObject player_cam;
    [Header("Camera")]
    public GameObject cameraControl;

    void Awake()
    {
        controls = new PS4Controller();
        // 移動
        controls.GamePlay.Move.performed += ctx => move = ctx.ReadValue<Vector2>();
        controls.GamePlay.Move.canceled += ctx => move = Vector2.zero;

        // 轉向
        controls.GamePlay.Rotation.performed += ctx => rotate = ctx.ReadValue<Vector2>();
        controls.GamePlay.Rotation.canceled += ctx => rotate = Vector2.zero;

        //瞄準
        controls.GamePlay.Shoot_rady.performed += ctx => shootRady();
        controls.GamePlay.Shoot_rady.canceled += ctx => normalCam();
    }

    void OnEnable()
    {
        controls.GamePlay.Enable();
    }

    void OnDisable()
    {
        controls.GamePlay.Disable();
    }

    void shootRady()
    {
        cameraControl.GetComponent<CameraMove>().mode = 3;
    }

    void normalCam()
    {
        cameraControl.GetComponent<CameraMove>().mode = 1;
    }

    void Update()
    {
        // A full stick tilt moves 4 units per second, so move (0, 1) at 60 fps gives about 0.067
        // units forward per frame.
        Vector3 m = new Vector3(move.x, 0, move.y) * 4 * Time.deltaTime;
        this.transform.Translate(m, Space.Self);

        Vector3 r = new Vector3(0, rotate.x, 0) * 70 * Time.deltaTime;
        // World space turns the object about global up whatever its own tilt, at up to 70 degrees
        // per second.
        this.transform.Rotate(r, Space.World);


    }
}
