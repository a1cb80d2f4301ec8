/*
 * Keeps the camera facing the same way as its target and closes 80% of the gap to target plus
 * offset each frame.
 */
using UnityEngine;

public class CarCam : MonoBehaviour
{
    public Transform target;
    public Vector3 offset;

    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        transform.forward = target.forward;
        transform.position = Vector3.Lerp(transform.position, target.position + offset, 0.8f);
    }
}
