using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Picks the toy for the current order of finished quests and starts the town repair.
/// </summary>
public class RewardInit : MonoBehaviour
{
    public Sprite[] jouets;

    // Start is called before the first frame update
    void Start()
    {
        Image image = GameObject.Find(GameState.DIALOG_TOY_IMG_NAME).GetComponent<Image>();
        // The jouets array must be ordered to match the ToyIndex values 0 to 14.
        image.sprite = jouets[GameState.GetToyIndex()];

		GameState.ToySprite = image.sprite;
		GameState.ShowReward = false;
		// Tells SafeZoneInit to play the repair animation for NearPNJ on the next load.
		GameState.RepairTown = true;
	}

    // Update is called once per frame
    void Update()
    {
        
    }
}
