/*
 * Makes an open-quest PNJ glow by cycling its sprite through Sprites every half second. With fewer
 * than two sprites, or once the quest is done, it stays still.
 */
using UnityEngine;
using UnityEngine.UI;

public class GlowScript : MonoBehaviour
{
    public Sprite[] Sprites;

    public bool Glow = true;

    float Counter;
    int Index;

    // Start is called before the first frame update
    void Start()
    {
        // The object's name must be a QuestState key, or the dictionary indexer throws.
        if (Sprites.Length < 2 || GameState.QuestState[gameObject.name])
        {
            Glow = false;
            if (Sprites.Length > 0 && !GameState.QuestState[gameObject.name])
            {
                gameObject.GetComponent<SpriteRenderer>().sprite = Sprites[0];
            }
        }
    }

    // Update is called once per frame
    void Update()
    {
        Counter += Time.deltaTime;
        if (Glow && Counter >= 0.5f)
        {
            Counter = 0;
            Index = (Index < Sprites.Length - 1) ? Index + 1 : 0;
            gameObject.GetComponent<SpriteRenderer>().sprite = Sprites[Index];
        }
    }
}
