using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Script controlling the behavior open the dialog when near a PNJ and when they press the spacebar.
/// </summary>
public class DialogTriggerScript : MonoBehaviour
{
    private GameObject dialogText;

    // Start is called before the first frame update
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        // Talking needs both a key press and being inside a PNJ trigger zone.
        if (Input.GetKeyDown(KeyCode.Space) || Input.GetButtonDown("Submit"))
        {
            if (GameState.IsInPNJZone)
            {
                startDialog();
            }
        }
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        string pnj = collision.gameObject.name;
        // Only colliders named exactly as the three PNJ constants count, and other triggers are
        // ignored.
        if (pnj == GameState.COFFEE_PNJ_NAME || pnj == GameState.SITTING_PNJ_NAME || pnj == GameState.SELLER_PNJ_NAME)
        {
            enterPNJZone(pnj);
        }
    }

    private void OnTriggerExit2D(Collider2D collision)
    {
        string pnj = collision.gameObject.name;
        if (pnj == GameState.COFFEE_PNJ_NAME || pnj == GameState.SITTING_PNJ_NAME || pnj == GameState.SELLER_PNJ_NAME)
        {
            exitPNJZone(pnj);
        }
    }

    /// <summary>
    /// Function starting the dialog scene.
    /// Loads the values in the GameState object to retrieve later.
    /// </summary>
    private void startDialog()
    {
        // Reads NearPNJ before the scene change; it is kept because GameState is static and
        // survives the load.
        string pnj = GameState.NearPNJ;
        // Saves the position so that SafeZoneInit can put the player back here when returning.
        GameState.PlayerPosition = transform.position;

        GameState.StartingMaze = true;
        // Becomes true only when the PNJ has a recorded entry whose value is true; unknown names
        // give false.
        GameState.QuestState.TryGetValue(pnj, out GameState.WonMaze);

        SceneManager.LoadScene(GameState.DIALOG_SCENE);
    }

    /// <summary>
    /// Function displaying the button to start the dialog scene and updating the GameState object to retrieve the position later.
    /// </summary>
    /// <param name="pnj">The PNJ name to set as near</param>
    private void enterPNJZone(string pnj)
    {
        GameState.IsInPNJZone = true;
        GameState.NearPNJ = pnj;

        // The prompt is looked up lazily and cached. Find does not return inactive objects, so the
        // first lookup has to happen while the prompt is active.
        if (dialogText == null)
        {
            dialogText = GameObject.Find(GameState.DIALOG_PROMPT_NAME);
        }
        dialogText.SetActive(true);
    }

    /// <summary>
    /// Function hiding the button to start the dialog scene and updating the GameState object to retrieve the position later.
    /// </summary>
    /// <param name="pnj">The PNJ name to set as far.</param>
    private void exitPNJZone(string pnj)
    {
        GameState.IsInPNJZone = false;
        // Clearing NearPNJ on exit means a later dialog lookup with null falls back to the default
        // handling.
        GameState.NearPNJ = null;

        if (dialogText == null)
        {
            dialogText = GameObject.Find(GameState.DIALOG_PROMPT_NAME);
        }
        dialogText.SetActive(false);
    }
}
