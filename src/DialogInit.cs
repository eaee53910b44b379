/*
 * Sets up the dialog scene on load from the shared GameState flags. StartingMaze means the player
 * came from talking to a PNJ in town rather than from a maze, and WonMaze means that PNJ's quest
 * is won. From these it chooses the background or the piece image, hides buttons that are not
 * needed and writes the PNJ's dialog text. After a maze win, the No button is rewired to open the
 * reward scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class DialogInit : MonoBehaviour
{
    public Sprite[] pieces;

    public Sprite[] backgrounds;

    // Start is called before the first frame update
    void Start()
    {
        string dialog;

        GameObject backgroundImage = GameObject.Find(GameState.DIALOG_BG_IMG_NAME);
        GameObject pieceImage = GameObject.Find(GameState.DIALOG_PIECE_IMG_NAME);

        // Coming from town, a finished quest shows the thank-you text with the piece image, and an
        // open quest shows the quest offer over the PNJ background.
        if (GameState.StartingMaze)
        {
            if (GameState.WonMaze == true)
            {
                GameObject noButton = GameObject.Find(GameState.DIALOG_NO_BUTTON_NAME);
                GameObject yesButton = GameObject.Find(GameState.DIALOG_YES_BUTTON_NAME);

                backgroundImage.SetActive(false);
                // pieces and backgrounds are both indexed by GetPNJPieceIndex, so their inspector
                // order must match it: coffee 0, seller 1, sitting 2.
                pieceImage.GetComponent<Image>().sprite = pieces[GameState.GetPNJPieceIndex(GameState.NearPNJ)];
                yesButton.SetActive(false);

                Text buttonText = noButton.GetComponentInChildren<Text>();
                buttonText.text = "Continuer (N)";
                buttonText.fontSize = 60;

                dialog = DialogDataScript.GetQuestDoneDialog(GameState.NearPNJ);
            }
            else
            {
                backgroundImage.GetComponent<Image>().sprite = backgrounds[GameState.GetPNJPieceIndex(GameState.NearPNJ)];
                dialog = DialogDataScript.GetQuestDialog(GameState.NearPNJ);
                pieceImage.SetActive(false);
            }
        }
        else if (GameState.WonMaze == true)
        {
            // Returning from a won maze, the success text is shown and ShowReward is set, so
            // DialogScript's cancel path also leads to the reward scene.
            GameObject noButton = GameObject.Find(GameState.DIALOG_NO_BUTTON_NAME);
            GameObject yesButton = GameObject.Find(GameState.DIALOG_YES_BUTTON_NAME);
            Image pieceImg = pieceImage.GetComponent<Image>();
            Text buttonText = noButton.GetComponentInChildren<Text>();
            Button noPlayButton = noButton.GetComponent<Button>();

            yesButton.SetActive(false);
            backgroundImage.SetActive(false);
            pieceImg.sprite = pieces[GameState.GetPNJPieceIndex(GameState.NearPNJ)];
            buttonText.text = "Continuer (N)";
            buttonText.fontSize = 25;
            // Listeners are cleared first, so clicking No runs only showReward.
            noPlayButton.onClick.RemoveAllListeners();
            noPlayButton.onClick.AddListener(showReward);

            GameState.ShowReward = true;
            dialog = DialogDataScript.GetQuestSuccessDialog(GameState.NearPNJ);
        }
        else
        {
            dialog = DialogDataScript.GetQuestFailDialog(GameState.NearPNJ);
            // On failure the retry offer shows the PNJ background, while the separate piece image is
            // hidden.
            backgroundImage.GetComponent<Image>().sprite = backgrounds[GameState.GetPNJPieceIndex(GameState.NearPNJ)];
            pieceImage.SetActive(false);
        }

        Text text = GameObject.Find(GameState.DIALOG_TEXT_NAME).GetComponent<Text>();
        text.text = dialog;
    }

    void showReward()
    {
        SceneManager.LoadScene(GameState.REWARD_SCENE);
    }

    // Update is called once per frame
    void Update()
    {
    }
}
