// Stands in for the editor's scene files: each method creates only the objects that the scripts
// look up by name or that carry a script, with the inspector values that the scripts read. Art is
// blank placeholder sprites named for their role.
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The scenes of the build settings, under GameState's names.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// Fills Engine.Scenes, the table that Engine.Request checks and Engine.Load calls, so it must
    /// run before any scene is loaded, as Program.Begin does. The pipe and brick mazes get the same
    /// layout with onFoot false, and only the tile maze is built on foot.
    /// </summary>
    public static void Register()
    {
        Engine.Scenes[GameState.TITLE_SCENE] = Title;
        Engine.Scenes[GameState.SAFE_ZONE_SCENE] = SafeZone;
        Engine.Scenes[GameState.DIALOG_SCENE] = Dialog;
        Engine.Scenes[GameState.PIPE_MAZE_SCENE] = () => Maze(false);
        Engine.Scenes[GameState.BRICK_MAZE_SCENE] = () => Maze(false);
        Engine.Scenes[GameState.TILE_MAZE_SCENE] = () => Maze(true);
        Engine.Scenes[GameState.REWARD_SCENE] = Reward;
    }

    static void Title()
    {
        // The town's spawn, below the three PNJs.
        Make("GameInit").AddComponent<GameInit>().PlayerPosition = new Vector3(0, -3, 0);
        TownButton(Make("PlayButton"));
    }

    static void SafeZone()
    {
        GameObject player = Make("Player");
        // Rigidbody2D makes Engine.Frame move the player by its velocity and send OnTriggerEnter2D
        // and OnTriggerExit2D to its scripts. Its presence also makes Program.Screen report the
        // facing from the Animator's DirectionX and DirectionY.
        player.AddComponent<Rigidbody2D>();
        PlayerMovement movement = player.AddComponent<PlayerMovement>();
        Set(movement, "speed", 5f);
        // The Animator is added inside the call, so PlayerMovement's private field holds the same
        // component that Program.Screen later finds with GetComponent.
        Set(movement, "animator", player.AddComponent<Animator>());
        player.AddComponent<DialogTriggerScript>();

        GameObject camera = Make(GameState.SAFE_ZONE_CAMERA_NAME);
        camera.AddComponent<Camera>().orthographicSize = 4;
        camera.AddComponent<CameraFollow2D>().player = player.transform;
        // Make puts the canvas at the world origin with the camera also there, so its offset is
        // zero and it then moves with the camera.
        GameObject canvas = Make("Canvas", camera);
        // Active at first, so that DialogTriggerScript can find it.
        Make("StartDialogText", canvas).AddComponent<Text>().text = "Appuie sur Espace pour parler";
        Make("ToyImage", canvas).AddComponent<Image>();

        // The trigger zones are 2 by 2, so none holds the spawn (0, -3). The coffee and seller
        // PNJs are 3 away in x and the sitting one is 3 away in y, all beyond the half-width of 1.
        Pnj(GameState.COFFEE_PNJ_NAME, -3, -3);
        Pnj(GameState.SITTING_PNJ_NAME, 0, 0);
        Pnj(GameState.SELLER_PNJ_NAME, 3, -3);
        // The ruined houses have a renderer but no collider, so the player never triggers them.
        // They sit 2 above the sitting and seller PNJs.
        Make(GameState.SITTING_PNJ_REPAIR_NAME, null, 0, 2).AddComponent<SpriteRenderer>().sprite = Art("House 1 ruined")[0];
        Make(GameState.SELLER_PNJ_REPAIR_NAME, null, 3, -1).AddComponent<SpriteRenderer>().sprite = Art("House 2 ruined")[0];

        // In GetRepairIndex's order: coffee, sitting, seller.
        Make("SafeZoneInit").AddComponent<SafeZoneInit>().reparations = Art("CoffeePNJ repaired", "House 1 repaired", "House 2 repaired");
    }

    /// <summary>
    /// The name is also the first sprite's name, so Program.Screen prints the PNJ as "[name]".
    /// GlowScript gets the pair plain, glowing, and the renderer starts on the plain one.
    /// </summary>
    static void Pnj(string name, float x, float y)
    {
        GameObject pnj = Make(name, null, x, y);
        GlowScript glow = pnj.AddComponent<GlowScript>();
        glow.Sprites = Art(name, name + " glowing");
        pnj.AddComponent<SpriteRenderer>().sprite = glow.Sprites[0];
        // Engine.Frame counts the player inside when it is within 1 on both axes. For example, a
        // player at (-2, -3) enters the coffee zone at (-3, -3).
        BoxCollider2D zone = pnj.AddComponent<BoxCollider2D>();
        zone.isTrigger = true;
        zone.size = new Vector2(2, 2);
    }

    static void Dialog()
    {
        GameObject dialog = Make("Dialog");
        DialogInit init = dialog.AddComponent<DialogInit>();
        // In GetPNJPieceIndex's order: coffee, seller, sitting.
        init.pieces = Art("pipe", "sheet metal", "bricks");
        init.backgrounds = Art("CoffeePNJ background", "SellerPNJ background", "SittingPNJ background");
        DialogScript script = dialog.AddComponent<DialogScript>();

        // The image's path is BackgroundCanvas/Image, the name Program.Screen prints.
        Make("Image", Make("BackgroundCanvas")).AddComponent<Image>();
        GameObject hud = Make("HUDCanvas");
        Make("PieceImage", hud).AddComponent<Image>();
        Make("DialogText", hud).AddComponent<Text>();
        // "click YesButton" calls script.ChangeScene directly. Both buttons have a child named
        // "Text", so their texts are printed as HUDCanvas/YesButton/Text and
        // HUDCanvas/NoButton/Text.
        GameObject yes = Make("YesButton", hud);
        yes.AddComponent<Button>().onClick.AddListener(() => script.ChangeScene(true));
        Make("Text", yes).AddComponent<Text>().text = "Oui (O)";
        GameObject no = Make("NoButton", hud);
        no.AddComponent<Button>().onClick.AddListener(() => script.ChangeScene(false));
        Make("Text", no).AddComponent<Text>().text = "Non (N)";
    }

    /// <summary>
    /// The three mazes: the piece ahead of the start, the exit to its right. On foot, the player
    /// walks and jumps by PlayerMovementScript, and ThirdPersonMovementScript only counts the piece
    /// and resolves the exit.
    /// </summary>
    static void Maze(bool onFoot)
    {
        // The ground's top lies at y 0. When the feet are inside a solid box,
        // CharacterController.Move snaps the position to -0.5 + 0.5 + 1 = 1, the player's starting
        // height.
        GameObject ground = Make("Ground", null, 0, -0.5f, 0);
        ground.layer = 8;
        ground.AddComponent<BoxCollider>().size = new Vector3(100, 1, 100);
        // 1 << 8 is 256, the bit that Physics.CheckSphere tests against the ground's layer 8.
        LayerMask groundMask = new LayerMask { value = 1 << 8 };

        GameObject canvas = Make("Canvas");
        Text countText = Make("CountText", canvas).AddComponent<Text>();
        countText.text = "Pièce(s): 0";
        Text updateText = Make("UpdateText", canvas).AddComponent<Text>();
        updateText.text = "Trouve la pièce, puis la sortie !";
        GameObject time = Make("TimeText", canvas);
        time.AddComponent<Timer>().timeText = time.AddComponent<Text>();
        GameObject info = Make("InfoText", canvas);
        info.AddComponent<InfoText>().starterText = info.AddComponent<Text>();

        GameObject player = Make("Player", null, 0, 1, 0);
        CharacterController controller = player.AddComponent<CharacterController>();
        // Made at the world origin under a player at (0, 1, 0), the check keeps the offset (0, -1,
        // 0) at the feet. It therefore touches the ground top with distance 0.
        Transform groundCheck = Make("GroundCheck", player, 0, 0, 0).transform;
        ThirdPersonMovementScript mover = player.AddComponent<ThirdPersonMovementScript>();
        mover.controller = controller;
        mover.groundCheck = groundCheck;
        mover.groundMask = groundMask;
        mover.countText = countText;
        mover.updateText = updateText;
        mover.anim = player.AddComponent<Animator>();
        // The bucket is made at the player's own position, so its offset is zero and it moves with
        // the player.
        GameObject bucket = Make("Bucket", player, 0, 1, 0);
        bucket.AddComponent<BucketScript>().anim = bucket.AddComponent<Animator>();

        // The name "Main Camera" is what Program.Screen looks up to print the camera.
        GameObject camera = Make("Main Camera", null, 0, 8, -15);
        camera.AddComponent<Camera>();
        if (onFoot)
        {
            // Engine.Broadcast skips disabled scripts, but Engine.Send still passes OnTriggerEnter
            // to this one.
            mover.enabled = false;
            PlayerMovementScript walker = player.AddComponent<PlayerMovementScript>();
            walker.controller = controller;
            walker.groundCheck = groundCheck;
            walker.groundMask = groundMask;
            camera.AddComponent<CameraFollow>().target = player.transform;
        }
        else
        {
            TransformFollower follower = camera.AddComponent<TransformFollower>();
            Set(follower, "target", player.transform);
            Set(follower, "offsetPosition", new Vector3(0, 5, -8));
        }

        // CharacterController.Move sends OnTriggerEnter once, when the player's position comes
        // within 1 on every axis of a trigger. It sends it again only after the player leaves and
        // returns.
        MazeTrigger("Collectible", 0, 5).AddComponent<Rotator>();
        MazeTrigger("Level Exit", 5, 0);
    }

    static GameObject MazeTrigger(string tag, float x, float z)
    {
        GameObject trigger = Make(tag, null, x, 1, z);
        // The tag equals the name, and CompareTag on the entered box's object sees it.
        trigger.tag = tag;
        BoxCollider box = trigger.AddComponent<BoxCollider>();
        box.isTrigger = true;
        box.size = new Vector3(2, 2, 2);
        return trigger;
    }

    static void Reward()
    {
        // This makes fifteen sprites, named "toy 0" to "toy 14".
        Make("RewardInit").AddComponent<RewardInit>().jouets = Art(Enumerable.Range(0, 15).Select(i => "toy " + i).ToArray());
        GameObject hud = Make("HUDCanvas");
        Make("ToyImage", hud).AddComponent<Image>();
        TownButton(Make("ContinueButton", hud));
    }

    static void TownButton(GameObject button)
    {
        ChangeScene change = button.AddComponent<ChangeScene>();
        // The lambda captures the ChangeScene added just before, and each click passes it the town
        // scene's name.
        button.AddComponent<Button>().onClick.AddListener(() => change.loadNextScene(GameState.SAFE_ZONE_SCENE));
    }

    /// <summary>
    /// x, y and z are world coordinates even under a parent. The GameObject constructor adds the
    /// object to Engine.Objects, which Engine.Load clears first.
    /// </summary>
    static GameObject Make(string name, GameObject parent = null, float x = 0, float y = 0, float z = 0)
    {
        GameObject made = new GameObject(name);
        made.transform.parent = parent?.transform;
        made.transform.position = new Vector3(x, y, z);
        return made;
    }

    static Sprite[] Art(params string[] names)
    {
        return names.Select(name => new Sprite { name = name }).ToArray();
    }

    // Private [SerializeField] fields are set as the inspector does.
    static void Set(object script, string field, object value)
    {
        // A misspelled name, or a public field, makes GetField return null, and the call then
        // throws a NullReferenceException.
        script.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(script, value);
    }
}
