using UnityEngine;

/// <summary>
/// Keeps the camera at an offset from the target and copies its rotation every frame after
/// movement has run.
/// </summary>
public class CameraFollow : MonoBehaviour
{
    public Transform target;

    Vector3 offset = new Vector3(0, 7, -15);

    // Update is called once per frame
    void LateUpdate()
    {
        transform.position = target.position + offset;
        transform.rotation = target.rotation;
    }
}
