/*
 * Pitches the object about its local X axis from the vertical input of the Rotation stick, at up
 * to 20 degrees per second. The stick value is kept until the action is canceled.
 */
using UnityEngine;
using UnityEngine.InputSystem;

public class PlayerRotate : MonoBehaviour
{
    [Header("PS4Input")]
    PS4Controller controls;
    Vector2 rotate;

    void Awake()
    {
        controls = new PS4Controller();

        // 轉向
        controls.GamePlay.Rotation.performed += ctx => rotate = ctx.ReadValue<Vector2>();
        controls.GamePlay.Rotation.canceled += ctx => rotate = Vector2.zero;
       
    }

    void OnEnable()
    {
        controls.GamePlay.Enable();
    }

    void OnDisable()
    {
        controls.GamePlay.Disable();
    }

    void Update()
    {
     

        Vector3 r = new Vector3( -rotate.y, 0,0) * 20 * Time.deltaTime;
        this.transform.Rotate(r, Space.Self);


    }






}
