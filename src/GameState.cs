using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Central States object for the entire game.
/// Used to keep track of objects across scenes.
/// </summary>
public static class GameState
{
    public const string SAFE_ZONE_SCENE = "SafeZone";
    public const string DIALOG_SCENE = "Dialog";
    public const string PIPE_MAZE_SCENE = "Maze";
    public const string BRICK_MAZE_SCENE = "Maze Alt";
    public const string TILE_MAZE_SCENE = "2nd Maze";
    public const string TITLE_SCENE = "Title";
    public const string REWARD_SCENE = "Reward";

    public const string COFFEE_PNJ_NAME = "CoffeePNJ";
    public const string SITTING_PNJ_NAME = "SittingPNJ";
    public const string SELLER_PNJ_NAME = "SellerPNJ";

    /// <summary>
    /// For the coffee PNJ the repaired sprite goes on the PNJ object itself; the others are
    /// separate house objects.
    /// </summary>
    public const string COFFEE_PNJ_REPAIR_NAME = "CoffeePNJ";
    public const string SITTING_PNJ_REPAIR_NAME = "House 1";
    public const string SELLER_PNJ_REPAIR_NAME = "House 2";

    public const string DIALOG_PROMPT_NAME = "Main Camera/Canvas/StartDialogText";

    public const string SAFE_ZONE_CAMERA_NAME = "Main Camera";

    public const string DIALOG_YES_BUTTON_NAME = "HUDCanvas/YesButton";
    public const string DIALOG_NO_BUTTON_NAME = "HUDCanvas/NoButton";
    public const string DIALOG_TEXT_NAME = "HUDCanvas/DialogText";
    public const string DIALOG_PIECE_IMG_NAME = "HUDCanvas/PieceImage";
    public const string DIALOG_BG_IMG_NAME = "BackgroundCanvas/Image";
    public const string DIALOG_TOY_IMG_NAME = "HUDCanvas/ToyImage";
    public const string SAFE_ZONE_TOY_IMG_NAME = "Main Camera/Canvas/ToyImage";	
    /// <summary>
    /// Default spawn position used until a position is saved or GameInit sets one.
    /// </summary>
    public static Vector3 PlayerPosition = new Vector3(-6, 2, -5);
	public static Sprite ToySprite = null;

    public static Dictionary<string, bool> QuestState = new Dictionary<string, bool>();
    public static bool IsInPNJZone = false;

    /// <summary>
    /// Quest names in completion order; this ordered list is the key used for choosing the toy.
    /// </summary>
    public static ArrayList QuestsDone = new ArrayList();

    public static bool WonMaze = false;
    public static bool StartingMaze = false;
    public static bool ShowReward = false;
    public static bool RepairTown = false;
    public static string NearPNJ = null;

    /// <summary>
    /// Array keys need the content comparer; with default reference equality no lookup would ever
    /// match.
    /// </summary>
    public static Dictionary<string[], int> ToyIndex = new Dictionary<string[], int>(new MyEqualityComparer());

    static GameState()
    {
        // Every PNJ must have an entry here; GlowScript indexes this dictionary directly and would
        // throw on a missing key.
        QuestState.Add(SELLER_PNJ_NAME, false);
        QuestState.Add(COFFEE_PNJ_NAME, false);
        QuestState.Add(SITTING_PNJ_NAME, false);

        // One entry for each ordered sequence of distinct completed quests: 3 singles, 6 pairs and
        // 6 triples make 15 toys, indices 0 to 14.
        ToyIndex.Add(new string[] { SITTING_PNJ_NAME }, 0);
        ToyIndex.Add(new string[] { SELLER_PNJ_NAME }, 1);

        ToyIndex.Add(new string[] { COFFEE_PNJ_NAME }, 2);

        ToyIndex.Add(new string[] { SITTING_PNJ_NAME, SELLER_PNJ_NAME }, 3);
        ToyIndex.Add(new string[] { SITTING_PNJ_NAME, COFFEE_PNJ_NAME }, 4);

        ToyIndex.Add(new string[] { SELLER_PNJ_NAME, SITTING_PNJ_NAME }, 5);
        ToyIndex.Add(new string[] { SELLER_PNJ_NAME, COFFEE_PNJ_NAME }, 6);

        ToyIndex.Add(new string[] { COFFEE_PNJ_NAME, SITTING_PNJ_NAME }, 7);
        ToyIndex.Add(new string[] { COFFEE_PNJ_NAME, SELLER_PNJ_NAME }, 8);

        ToyIndex.Add(new string[] { SITTING_PNJ_NAME, SELLER_PNJ_NAME, COFFEE_PNJ_NAME }, 9);
        ToyIndex.Add(new string[] { SITTING_PNJ_NAME, COFFEE_PNJ_NAME, SELLER_PNJ_NAME }, 10);

        ToyIndex.Add(new string[] { SELLER_PNJ_NAME, SITTING_PNJ_NAME, COFFEE_PNJ_NAME }, 11);
        ToyIndex.Add(new string[] { SELLER_PNJ_NAME, COFFEE_PNJ_NAME, SITTING_PNJ_NAME }, 12);

        ToyIndex.Add(new string[] { COFFEE_PNJ_NAME, SITTING_PNJ_NAME, SELLER_PNJ_NAME }, 13);
        ToyIndex.Add(new string[] { COFFEE_PNJ_NAME, SELLER_PNJ_NAME, SITTING_PNJ_NAME }, 14);
    }

    /// <summary>
    /// Function retrieving the PNJ name ot change the box background off.
    /// </summary>
    /// <param name="pnj">the name of the pnj to get the repaired background for.</param>
    public static string GetRepairName(string pnj)
    {
        switch (pnj)
        {
            case COFFEE_PNJ_NAME:
				return COFFEE_PNJ_REPAIR_NAME;

			case SITTING_PNJ_NAME:
				return SITTING_PNJ_REPAIR_NAME;

			case SELLER_PNJ_NAME:
				return SELLER_PNJ_REPAIR_NAME;
        }
        return null;
    }

    /// <summary>
    /// Function retrieving the name of the maze linked to the given PNJ.
    /// </summary>
    /// <param name="pnj">the name of the PNJ to get the maze for.</param>
    /// <returns>the scene name of the maze</returns>
    public static string GetPNJMaze(string pnj)
    {
        switch (pnj)
        {
            case COFFEE_PNJ_NAME:
                return PIPE_MAZE_SCENE;
            case SELLER_PNJ_NAME:
                return TILE_MAZE_SCENE;
            case SITTING_PNJ_NAME:
                return BRICK_MAZE_SCENE;
        }
        // Unknown or null PNJ names fall back to the pipe maze.
        return PIPE_MAZE_SCENE;
    }

    /// <summary>
    /// Function returning the index of the back ground to change when the PNJ dialog is set to done.
    /// </summary>
    /// <param name="pnj">The name of the PNJ to retrieve the index of the new background for.</param>
    /// <returns>the index for the new background. Returns -1 if the PNJ is not recognized.</returns>
    public static int GetRepairIndex(string pnj)
    {
        // The repair index order (coffee, sitting, seller) differs from the piece index order, so
        // the reparations arrays must follow this one.
        switch (pnj)
        {
            case COFFEE_PNJ_NAME:
                return 0;
            case SITTING_PNJ_NAME:
                return 1;
            case SELLER_PNJ_NAME:
                return 2;
        }
        return -1;
    }

    /// <summary>
    /// Function returning the index of the piece to show when the PNJ is finished.
    /// </summary>
    /// <param name="pnj">The PNJ name to get the piece index for.</param>
    /// <returns>the index for the piece. Defaults to the coffee PNJ index if none is found.</returns>
    public static int GetPNJPieceIndex(string pnj)
    {
        // Unknown names map to index 0, the same as coffee.
        switch (pnj)
        {
            case COFFEE_PNJ_NAME:
                return 0;
            case SELLER_PNJ_NAME:
                return 1;
            case SITTING_PNJ_NAME:
                return 2;

        }
        return 0;
    }

    /// <summary>
    /// Function returning the index of the toy depending on which quests are done.
    /// </summary>
    /// <returns>the index of the toy to display to the player. Defaults to 0.</returns>
    public static int GetToyIndex()
    {
        // Copies the ArrayList into a string[] so it can be looked up in ToyIndex by its contents.
        string[] questsParameter = new string[QuestsDone.Count];

        for (int i = 0; i < QuestsDone.Count; i++)
        {
            questsParameter[i] = QuestsDone[i] as string;
        }

        int index;
        // On a failed lookup, for example with no quests done or a repeated name, index stays at 0
        // and the first toy is shown.
        ToyIndex.TryGetValue(questsParameter, out index);
        return index;
    }
}

/// <summary>
/// Class used to override the Dictionary's methods that find if two objects are the same
/// Helps getting the Key in the Dictionary when using a reference type
/// </summary>
public class MyEqualityComparer : IEqualityComparer<string[]>
{
    public bool Equals(string[] x, string[] y)
    {
        // Null arrays are not handled; both arguments must be non-null, as must the elements used
        // for hashing.
        if (x.Length != y.Length) return false;
        for (int i = 0; i < x.Length; i++)
        {
            if (x[i] != y[i]) return false;
        }
        return true;
    }

    public int GetHashCode(string[] obj)
    {
        int result = 17;
        for (int i = 0; i < obj.Length; i++)
        {
            for (int j = 0; j < obj[i].Length; j++)
            {
                // The hash depends on the order of the characters, but arrays are concatenated
                // with no separator, so {"ab","c"} and {"a","bc"} collide; Equals still tells them
                // apart. Overflow wraps in the default unchecked context.
                result = result * 23 + obj[i][j];
            }
        }
        return result;
    }
}
