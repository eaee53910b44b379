/*
 * Restores the town scene. It places the player at the saved position, shows the earned toy and
 * swaps in repaired sprites for finished quests. When a quest was just rewarded (RepairTown), that
 * building is animated instead: the camera zooms out and back in while the old sprite fades out
 * and the repaired one fades in. RepairTown is then cleared.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class SafeZoneInit : MonoBehaviour
{
    public Sprite[] reparations;

    private Camera Camera;
    private SpriteRenderer RepairImg;
    int RepairIndex;
    private bool Zooming;
    private bool Fading;

    // Start is called before the first frame update
    void Start()
    {
        GameObject player = GameObject.Find("Player");
        Image toyImage = GameObject.Find(GameState.SAFE_ZONE_TOY_IMG_NAME).GetComponent<Image>();
		toyImage.sprite = GameState.ToySprite;
        player.transform.position = GameState.PlayerPosition;

		// With no toy yet, the image is made fully transparent so the empty slot shows nothing.
		if (toyImage.sprite == null)
        {
            toyImage.color = new Color(0, 0, 0, 0);
        }
        else
        {
            toyImage.color = new Color(1, 1, 1, 1);
        }

        if (GameState.RepairTown)
        {
			string repairName = GameState.GetRepairName(GameState.NearPNJ);
			// reparations is indexed by GetRepairIndex: coffee 0, sitting 1, seller 2.
			RepairIndex = GameState.GetRepairIndex(GameState.NearPNJ);

			GameObject RepairGO = GameObject.Find(repairName);
			GameObject cameraGO = GameObject.Find(GameState.SAFE_ZONE_CAMERA_NAME);

			Camera = cameraGO.GetComponent<Camera>();
			RepairImg = RepairGO.GetComponent<SpriteRenderer>();
			Zooming = true;
			Fading = true;
		}

		// Every quest already done is shown repaired at once, except the one being animated.
		foreach (KeyValuePair<string, bool> quest in GameState.QuestState)
        {
			if (quest.Value == true && !(GameState.RepairTown && quest.Key == GameState.NearPNJ))
            {
				string repairName = GameState.GetRepairName(quest.Key);
				int index = GameState.GetRepairIndex(quest.Key);

				GameObject RepairGO = GameObject.Find(repairName);
				RepairGO.GetComponent<SpriteRenderer>().sprite = reparations[index];
			}
        }
	}

    // Update is called once per frame
    void Update()
    {
        if (GameState.RepairTown)
        {
            // Each frame grows orthographicSize by 0.007 up to 6, then shrinks it down to 4.
            // Starting from size 5, that is about 143 frames out and 286 back.
            if (Zooming && Camera.orthographicSize < 6)
            {
                Camera.orthographicSize += 0.007f;
            }
            else
            {
                Zooming = false;
                if (Camera.orthographicSize > 4)
                {
                    Camera.orthographicSize -= 0.007f;
                }
            }

            // Alpha drops by 0.005 per frame to 0, then the repaired sprite is set and alpha rises
            // again, so a fully opaque sprite takes 200 frames each way.
            if (Fading && RepairImg.color.a > 0)
            {
                RepairImg.color = new Color(RepairImg.color.r, RepairImg.color.g, RepairImg.color.b, RepairImg.color.a - 0.005f);
            }
            else
            {
                Fading = false;
                if (RepairImg.color.a < 1)
                {
                    RepairImg.sprite = reparations[RepairIndex];
                    RepairImg.color = new Color(1, 1, 1, RepairImg.color.a + 0.005f);
                }
                else if (!Zooming && Camera.orthographicSize <= 4)
                {
                    // Clearing the flag once the zoom is back too ends the animation so it does not
                    // replay on later loads.
                    GameState.RepairTown = false;
                }
            }
        }
    }
}
