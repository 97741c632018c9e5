/*
 * Clamps the camera's x and z to between 0 and the controller's mapsize after each frame's
 * movement; y is left as it is.
 */
using UnityEngine;

//主相机--限制在地图内
public class MainCamera : MonoBehaviour
{
    private GameingController gameingController;

    void Start()
    {
        gameingController = FindObjectOfType<GameingController>();
    }

    void LateUpdate()
    {
        Vector3 pos = transform.position;
        pos.x = Mathf.Clamp(pos.x, 0, gameingController.mapsize.x);
        pos.z = Mathf.Clamp(pos.z, 0, gameingController.mapsize.z);
        transform.position = pos;
    }
}
