/*
 * Runs the game from its title screen through text commands and checks the screens it prints along
 * with the static GameState. The constructor resets GameState and restarts the game before each
 * test. Play feeds commands to Program.Run and keeps the last screen, and WinQuest and Dialog
 * build on it to reach later scenes. Most tests only walk, talk and wait. The toy-order theory and
 * Dialog set GameState directly to reach cases that are slow to play.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// GameState is static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// The jobs of shared/jobs.md, played through the start as a player does, then the rules they rest on.
/// </summary>
public class JobTests
{
    /// <summary>
    /// Short aliases for the three PNJ names, so the asserts can compare them with NearPNJ,
    /// QuestState and QuestsDone.
    /// </summary>
    const string Coffee = GameState.COFFEE_PNJ_NAME;
    const string Sitting = GameState.SITTING_PNJ_NAME;
    const string Seller = GameState.SELLER_PNJ_NAME;

    public JobTests()
    {
        // A new game: GameState as its initializer leaves it; GameInit sets the spawn.
        GameState.QuestsDone.Clear();
        // Walks a copy of the keys, so the dictionary is not enumerated while its values are being
        // written.
        foreach (string pnj in GameState.QuestState.Keys.ToList())
        {
            GameState.QuestState[pnj] = false;
        }
        // The chained assignment sets all five flags false.
        GameState.IsInPNJZone = GameState.WonMaze = GameState.StartingMaze = GameState.ShowReward = GameState.RepairTown = false;
        GameState.NearPNJ = null;
        GameState.ToySprite = null;
        // The tests expect the title screen with a PlayButton once this returns.
        Program.Begin();
    }

    static string Play(params string[] commands)
    {
        // Only the last command's screen is returned; with no commands the result is null.
        string screen = null;
        foreach (string command in commands)
        {
            screen = Program.Run(command);
        }
        return screen;
    }

    // From the town, talks to the PNJ at the end of the route and wins its maze.
    static string WinQuest(string route)
    {
        // The moves after "o" match those MazeIsWonWithThePieceAtTheExit plays: up to the piece,
        // back down, then right to the exit. The route must leave the player in the PNJ's zone;
        // "wait 1" serves when the player is already there.
        return Play(route, "space", "o", "up 40", "down 40", "right 40");
    }

    static string Words(string path)
    {
        // The object must exist and carry a Text, or the chained call fails.
        return GameObject.Find(path).GetComponent<Text>().text;
    }

    [Fact]
    public void PlayButtonStartsTheTownAtTheSpawn()
    {
        string screen = Play("click PlayButton");

        Assert.StartsWith("== SafeZone ==", screen);
        Assert.Contains("Player at (0.00, -3.00, 0.00)", screen);
    }

    [Fact]
    public void ArrowsWalkThePlayerWithTheCameraOnIt()
    {
        Play("click PlayButton", "right 10");
        Assert.Equal(1, GameObject.Find("Player").GetComponent<Animator>().GetInteger("DirectionX"));

        // Reversing stops first.
        Assert.Contains("Player at (1.00, -3.00, 0.00), facing direction (0, 0)", Play("left"));

        string screen = Play("left+up 5");
        // The asserted numbers put each step here at 0.1 units. Ten steps right from x 0 reach
        // 1.00, and five left+up steps go from (1.00, -3.00) to (0.50, -2.50).
        Assert.Contains("Player at (0.50, -2.50, 0.00), facing direction (-1, 1)", screen);
        Assert.Contains("Main Camera at (0.50, -2.50, -10.00)", screen);
    }

    [Fact]
    public void SpaceTalksOnlyInAPnjZone()
    {
        Play("click PlayButton", "left 25");
        // Left is the coffee PNJ, up the sitting one and right the seller. The tests below rely on
        // these routes.
        Assert.Equal(Coffee, GameState.NearPNJ);

        Play("right 25");
        Assert.Null(GameObject.Find(GameState.DIALOG_PROMPT_NAME));
        Assert.StartsWith("== SafeZone ==", Play("space"));

        Assert.Contains(GameState.DIALOG_PROMPT_NAME, Play("left 25"));
        Assert.StartsWith("== Dialog ==", Play("space"));
        // The position where the player spoke is kept in GameState.PlayerPosition.
        Assert.Equal("(-2.60, -3.00, 0.00)", GameState.PlayerPosition.ToString());
    }

    [Fact]
    public void DialogOffersThePnjsQuest()
    {
        string screen = Play("click PlayButton", "up 25", "space");

        Assert.Contains("BackgroundCanvas/Image: [SittingPNJ background]", screen);
        Assert.Contains("HUDCanvas/YesButton/Text: Oui (O)", screen);
        Assert.Contains("HUDCanvas/NoButton/Text: Non (N)", screen);
        Assert.Equal(DialogDataScript.GetQuestDialog(Sitting), Words(GameState.DIALOG_TEXT_NAME));
    }

    /// <summary>
    /// Each row also uses a different way to accept: the O key, Enter, or a click on the Yes
    /// button.
    /// </summary>
    [Theory]
    [InlineData("left 25", "o", GameState.PIPE_MAZE_SCENE)]
    [InlineData("up 25", "enter", GameState.BRICK_MAZE_SCENE)]
    [InlineData("right 25", "click HUDCanvas/YesButton", GameState.TILE_MAZE_SCENE)]
    public void AcceptingStartsThePnjsMaze(string route, string answer, string maze)
    {
        Assert.StartsWith("== " + maze + " ==", Play("click PlayButton", route, "space", answer));
    }

    [Fact]
    public void MazeIsWonWithThePieceAtTheExit()
    {
        Play("click PlayButton", "left 25", "space", "o");
        GameObject piece = GameObject.Find("Collectible");

        string screen = Play("up 20");
        // The piece has turned before it is reached, and the camera trails the player at a fixed
        // offset.
        Assert.NotEqual(0, piece.transform.eulerAngles.y);
        Assert.Contains("Main Camera at (0.00, 6.00, -5.60)", screen);

        screen = Play("up 20", "down 40");
        Assert.Contains("Canvas/CountText: Pièce(s): 1", screen);
        Assert.Contains("Canvas/UpdateText: Objet récupéré! Retourne en ville", screen);
        Assert.Contains("facing 180°", screen);
        // Precision 0 compares the bucket's angle rounded to whole degrees.
        Assert.Equal(180, GameObject.Find("Player/Bucket").transform.eulerAngles.y, 0);

        // After the wait, the InfoText is gone from the screen.
        Assert.DoesNotContain("InfoText", Play("wait 200"));

        Assert.StartsWith("== Dialog ==", Play("right 40"));
        Assert.Equal(DialogDataScript.GetQuestSuccessDialog(Coffee), Words(GameState.DIALOG_TEXT_NAME));
        Assert.True(GameState.QuestState[Coffee]);
        // Winning records the quest both in QuestState and at the end of QuestsDone.
        Assert.Equal(new object[] { Coffee }, GameState.QuestsDone.ToArray());
    }

    [Fact]
    public void ClockRunningOutLosesTheMaze()
    {
        // The clock has dropped to 01:59 after 75 waits and ends the maze well before 6000 more.
        Assert.Contains("Canvas/TimeText: 01:59", Play("click PlayButton", "up 25", "space", "o", "wait 75"));

        Assert.StartsWith("== Dialog ==", Play("wait 6000"));
        Assert.Equal(DialogDataScript.GetQuestFailDialog(Sitting), Words(GameState.DIALOG_TEXT_NAME));
    }

    [Fact]
    public void SecondMazeIsWalkedAndJumpedOnFoot()
    {
        string screen = Play("click PlayButton", "right 25", "space", "o", "up 40");
        Assert.Contains("Canvas/CountText: Pièce(s): 1", screen);
        Assert.Contains("Player at (0.00, 1.00, 9.60)", screen);
        Assert.Contains("Main Camera at (0.00, 8.00, -5.40)", screen);

        Play("space");
        // A jump lifts the player above 1.1, and the player lands back at the same spot.
        Assert.True(GameObject.Find("Player").transform.position.y > 1.1f);
        Assert.Contains("Player at (0.00, 1.00, 9.60)", Play("wait 100"));

        Assert.StartsWith("== Dialog ==", Play("down 40", "right 40"));
        Assert.True(GameState.QuestState[Seller]);
    }

    [Fact]
    public void RewardShowsTheToyAndLeadsBackToTown()
    {
        Play("click PlayButton");
        WinQuest("left 25");

        // Toy 2 is what GetToyIndex gives for the coffee quest alone.
        Assert.Contains("HUDCanvas/ToyImage: [toy 2]", Play("n"));
        Assert.StartsWith("== SafeZone ==", Play("click HUDCanvas/ContinueButton"));
    }

    [Fact]
    public void TownShowsTheRepairsAndTheToy()
    {
        Play("click PlayButton");
        WinQuest("left 25");
        string screen = Play("n", "click HUDCanvas/ContinueButton", "wait 100");
        // Back in town, the player stands at (-2.50, -3.00), next to the coffee PNJ.
        Assert.Contains("Player at (-2.50, -3.00, 0.00)", screen);
        Assert.Contains("Main Camera/Canvas/ToyImage: [toy 2] alpha 1.00", screen);
        // The camera widens during the repair and returns to size 4.00 once it ends.
        Assert.True(GameObject.Find("Main Camera").GetComponent<Camera>().orthographicSize > 4.5f);
        // The old sprite fades out first.
        Assert.Contains("CoffeePNJ: [CoffeePNJ] alpha 0.50", screen);

        // The repair ends once the repaired sprite is in and the camera is back at its size.
        screen = Play("wait 480");
        Assert.Contains("CoffeePNJ: [CoffeePNJ repaired] alpha 1.00", screen);
        Assert.Contains("size 4.00", screen);
        Assert.False(GameState.RepairTown);

        // The PNJs whose quest is not done blink; the done one stays repaired.
        string blinked = Play("wait 25");
        Assert.Contains("CoffeePNJ: [CoffeePNJ repaired]", blinked);
        // The seller's glow differs between the two screens, which shows it toggles while its
        // quest is open.
        Assert.NotEqual(screen.Contains("[SellerPNJ glowing]"), blinked.Contains("[SellerPNJ glowing]"));

        // From x -2.50, the seller needs 50 steps right instead of 25.
        WinQuest("right 50");
        screen = Play("n", "click HUDCanvas/ContinueButton");
        Assert.Contains("CoffeePNJ: [CoffeePNJ repaired]", screen);
        // Coffee then seller shows toy 8, while the theory below gives 6 for seller then coffee,
        // so order matters.
        Assert.Contains("Main Camera/Canvas/ToyImage: [toy 8]", screen);
        Assert.Contains("House 2: [House 2 repaired]", Play("wait 450"));
    }

    [Fact]
    public void DialogLayouts()
    {
        // The quest already done: its piece and "Continuer (N)" alone.
        string screen = Dialog(true, true);
        Assert.Contains("HUDCanvas/PieceImage: [sheet metal]", screen);
        Assert.DoesNotContain("BackgroundCanvas", screen);
        Assert.DoesNotContain("YesButton", screen);
        Assert.Contains("HUDCanvas/NoButton/Text: Continuer (N)", screen);
        Assert.Equal(DialogDataScript.GetQuestDoneDialog(Seller), Words(GameState.DIALOG_TEXT_NAME));

        // Success: its piece, and "Continuer (N)" leads to the reward.
        screen = Dialog(false, true);
        Assert.Contains("HUDCanvas/PieceImage: [sheet metal]", screen);
        Assert.DoesNotContain("YesButton", screen);
        Assert.Contains("HUDCanvas/NoButton/Text: Continuer (N)", screen);
        Assert.StartsWith("== Reward ==", Play("click HUDCanvas/NoButton"));

        // Failure: the PNJ background behind the retry offer, with Yes and No.
        screen = Dialog(false, false);
        Assert.Contains("BackgroundCanvas/Image: [SellerPNJ background]", screen);
        Assert.DoesNotContain("PieceImage", screen);
        Assert.Contains("HUDCanvas/YesButton/Text: Oui (O)", screen);
        Assert.Equal(DialogDataScript.GetQuestFailDialog(Seller), Words(GameState.DIALOG_TEXT_NAME));
    }

    /// <summary>
    /// Sets the PNJ and both flags, then loads the dialog scene without walking there. The "wait 1"
    /// produces a screen to return. With both flags true the quest counts as done, with only
    /// wonMaze true it is a success, and with both false it is a failure.
    /// </summary>
    static string Dialog(bool startingMaze, bool wonMaze)
    {
        GameState.NearPNJ = Seller;
        GameState.StartingMaze = startingMaze;
        GameState.WonMaze = wonMaze;
        Engine.Load(GameState.DIALOG_SCENE);
        return Play("wait 1");
    }

    [Fact]
    public void DialogAnswers()
    {
        Play("click PlayButton", "left 25", "space");
        // N, Escape and the No button each lead back to the town. The player stays in the zone, so
        // space reopens the dialog each time.
        Assert.StartsWith("== SafeZone ==", Play("n"));
        Assert.StartsWith("== SafeZone ==", Play("space", "esc"));
        Assert.StartsWith("== SafeZone ==", Play("space", "click HUDCanvas/NoButton"));

        // Back in the zone: no walk is needed.
        WinQuest("wait 1");
        Assert.StartsWith("== Reward ==", Play("n"));

        // Accepting a quest already won does nothing.
        Play("click HUDCanvas/ContinueButton", "space");
        Assert.StartsWith("== Dialog ==", Play("o"));
    }

    /// <summary>
    /// The params array holds the quests in the order they finished. A repeated quest gives 0, like
    /// an empty list; the last row passes no names at all.
    /// </summary>
    [Theory]
    [InlineData(2, Coffee)]
    [InlineData(6, Seller, Coffee)]
    [InlineData(14, Coffee, Seller, Sitting)]
    [InlineData(0, Coffee, Coffee)]
    [InlineData(0)]
    public void ToyFollowsTheOrderOfFinishedQuests(int toy, params string[] quests)
    {
        GameState.QuestsDone.AddRange(quests);

        Assert.Equal(toy, GameState.GetToyIndex());
    }

    [Fact]
    public void ExitWithoutThePieceFailsTheMaze()
    {
        // Walking straight to the exit, without the piece, ends the maze in the failure dialog.
        // The quest stays open, and "o" offers a retry.
        Assert.StartsWith("== Dialog ==", Play("click PlayButton", "left 25", "space", "o", "right 40"));

        Assert.False(GameState.WonMaze);
        Assert.False(GameState.QuestState[Coffee]);
        Assert.StartsWith("== Maze ==", Play("o"));
    }

    [Fact]
    public void SceneNotInTheBuildChangesNothing()
    {
        // An unknown scene name leaves the title scene in place.
        GameObject.Find("PlayButton").GetComponent<ChangeScene>().loadNextScene("Nowhere");

        Assert.StartsWith("== Title ==", Play("wait 1"));
    }
}
