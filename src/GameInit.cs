using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Seeds the spawn position from the value set in the inspector.
/// </summary>
public class GameInit : MonoBehaviour
{

    public Vector3 PlayerPosition;

    // Start is called before the first frame update
    void Start()
    {
		// This overwrites any saved position whenever a scene with this component starts.
		GameState.PlayerPosition = PlayerPosition;
	}

	// Update is called once per frame
	void Update()
    {
    }
}
