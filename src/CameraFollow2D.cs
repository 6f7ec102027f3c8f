/*
 * Each frame moves this object to the target's x and y, keeping its depth.
 */
using UnityEngine;

public class CameraFollow2D : MonoBehaviour
{
    public Transform target;

    Transform cam; 

    void Start()
    {
        cam = transform;
    }
    void Update()
    {
        cam.position = new Vector3(target.position.x, target.position.y, cam.position.z);
    }

}
