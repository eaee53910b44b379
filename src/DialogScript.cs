using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Script controlling the dialog scene behavior.
/// </summary>
public class DialogScript : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        // O or Submit accepts, and N or Cancel declines; the two are checked in that order within
        // a single frame.
        if (Input.GetKeyDown(KeyCode.O) || Input.GetButtonDown("Submit"))
        {
            ChangeScene(true);
        }
        else if (Input.GetKeyDown(KeyCode.N) || Input.GetButtonDown("Cancel"))
        {
            ChangeScene(false);
        }
    }

    /// <summary>
    /// Function loading the maze the player must go to depending on which button they pressed first.
    /// </summary>
    /// <param name="accepts">Whether or not the player pressed "Yes" or "No".</param>
    public void ChangeScene(bool accepts)
    {
        // Accepting only starts the maze when the quest is not already won; otherwise the key
        // press does nothing.
        if (accepts)
        {
            if (GameState.WonMaze == false)
            {
                SceneManager.LoadScene(GameState.GetPNJMaze(GameState.NearPNJ));
            }
        }
        else if (GameState.ShowReward)
        {
            SceneManager.LoadScene(GameState.REWARD_SCENE);
        }
        else
        {
            SceneManager.LoadScene(GameState.SAFE_ZONE_SCENE);
        }
    }
}
