using UnityEngine;

/// <summary>
/// Keeps a 2D camera centred on the player at depth -10.
/// </summary>
public class CameraFollow2D : MonoBehaviour
{
    public Transform player;
    /// <summary>
    /// The alignment values are never assigned, so they stay at 0 and the camera sits exactly on
    /// the player.
    /// </summary>
    static float X_ALIGN;
    static float Y_ALIGN;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        transform.position = new Vector3(player.position.x + X_ALIGN, player.position.y + Y_ALIGN, -10);
    }
}
