/*
 * Counts a maze's time limit down from timeRemaining, 120 seconds by default, and shows it as
 * mm:ss. When time runs out, it marks the maze as lost and returns to the dialog scene for the
 * retry offer.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Timer : MonoBehaviour
{
    public float timeRemaining = 120;
    public bool timerIsRunning;
    public Text timeText;
    public Text retryText;

    // Start is called before the first frame update
    void Start()
    {
        timerIsRunning = true;
    }

    // Update is called once per frame
    void Update()
    {
        void DisplayTime(float timeToDisplay)
        {
            // Adding a second before flooring rounds the display up, so 59.4 seconds left shows
            // 01:00 and 0.5 shows 00:01.
            timeToDisplay++;
            float minutes = Mathf.FloorToInt(timeToDisplay / 60);
            float seconds = Mathf.FloorToInt(timeToDisplay % 60);
            timeText.text = string.Format("{0:00}:{1:00}", minutes, seconds);
        }

        void LoadRetryDialog()
        {
            GameState.WonMaze = false;
            // Clearing StartingMaze along with WonMaze makes DialogInit show the fail text with
            // the retry offer.
            GameState.StartingMaze = false;
            SceneManager.LoadScene(GameState.DIALOG_SCENE);
        }
        
        if (timerIsRunning)
        {
            if (timeRemaining > 0)
            {
                timeRemaining -= Time.deltaTime;
                DisplayTime(timeRemaining);
            }
            else
            {
                Debug.Log("Time has run out");
                timeRemaining = 0;
                timerIsRunning = false;
                LoadRetryDialog();
            }
        }
    }
}
