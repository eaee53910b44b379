using UnityEngine;

/// <summary>
/// Copies the target's rotation every frame after movement has run.
/// </summary>
public class CameraFollow : MonoBehaviour
{
    public Transform target;

    /// <summary>
    /// The offset is kept here but never applied, so the position does not follow.
    /// </summary>
    Vector3 offset = new Vector3(0, 7, -15);

    // Update is called once per frame
    void LateUpdate()
    {
        transform.rotation = target.rotation;
    }
}
