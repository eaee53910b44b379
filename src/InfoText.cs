/*
 * Shows a mission hint, then hides its own object once timeRemaining seconds have passed, five by
 * default, counting down by each frame's delta time.
 */
using UnityEngine;
using UnityEngine.UI;

public class InfoText : MonoBehaviour
{
    public Text starterText;
    public float timeRemaining = 5;
    public bool timerIsRunning;
    // Start is called before the first frame update
    void Start()
    {
        starterText.text = "Mission : Trouve la pièce ";

        timerIsRunning = true;
    }

    // Update is called once per frame
    void Update()
    {
        if (timerIsRunning)
        {
            if (timeRemaining > 0)
            {
                timeRemaining -= Time.deltaTime;
            }
            else
            {
                Debug.Log("Time has run out");
                timeRemaining = 0;
                timerIsRunning = false;
                // Deactivating the object also stops its Update, so the countdown ends for good.
                gameObject.SetActive(false);
            }
        }
    }
}
