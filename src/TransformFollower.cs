using UnityEngine;

/// <summary>
/// Places this transform at an offset from the target every frame, then aims at or copies the
/// target's rotation.
/// </summary>
public class TransformFollower : MonoBehaviour
{
    [SerializeField] private Transform target;
    [SerializeField] private Vector3 offsetPosition;
    [SerializeField] private Space offsetPositionSpace = Space.Self;
    [SerializeField] private bool lookAt = true;// Model, auto correct the rotation of the camera

    private void Update()
    {
        Refresh();
    }

    public void Refresh()
    {
        if (target == null)
        {
            Debug.LogWarning("Missing target ref !", this);
            return;
        }

        //Moves the Transform to position Translates the transform
        if (offsetPositionSpace == Space.Self)
        {
            // In Self space the offset turns with the target; in World space it stays fixed to the
            // world axes.
            transform.position = target.TransformPoint(offsetPosition);
        }
        else
        {
            transform.position = target.position + offsetPosition;
        }

        //Rotates the transform so the forward vector points at /target/’s current position.
        if (lookAt)
        {
            transform.LookAt(target);
        }
        else
        {
            transform.rotation = target.rotation;
        }
    }
}
