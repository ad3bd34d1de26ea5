// The engine's part: lays out the game's two scenes in code, with every script of src/ where the
// game uses it. Sprites and clips are plain named objects; positions of children are local.
using UnityEngine;

/// <summary>
/// Builds the two levels for Engine in code. Every GameObject made here joins Engine.scene at once,
/// so a template for Instantiate is built like a live object and then taken out of the scene with
/// Engine.Prefab.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// Registration order sets the level numbers: Menu is level 0 and PlayScene is level 1.
    /// </summary>
    public static void Register()
    {
        Engine.Register("Menu", Menu);
        Engine.Register("PlayScene", PlayScene);
    }

    static void Menu()
    {
        Make("Main Camera", 0, 0).AddComponent<Camera>();
        foreach (var name in new[] { "Play", "more" })
        {
            var button = Shown(name, 0, name == "Play" ? 0 : -2, null, name);
            button.AddComponent<AudioSource>();
            var menu = button.AddComponent<Menu>();
            menu.btnSprits = new[] { Art(name + " pressed"), Art(name) };
            if (name == "Play")
                menu.backSnd = Clip("menu music");
        }
        var sound = Shown("Sound", 7, 4, null, "sound on").AddComponent<Audiomanager>();
        sound.sprits = new[] { Art("sound on"), Art("sound off") };
        // Cloud is called twice with this same target. The first cloud stays in the scene at (4,
        // 3), and the second becomes the prefab. Instantiate remaps only fields that point inside
        // the copied hierarchy, so every clone's target stays this one shared object at x -20.
        var far = Make("far left", -20, 3);
        Cloud(far);
        // The trigger stands at x -10, between the cloud's start at x 4 and its target at x -20.
        var creator = Trigger("clouds trigger", -10, null).AddComponent<CreateMenuClouds>();
        creator.roads = new[] { Engine.Prefab(Cloud(far)) };
        creator.pos = Make("clouds start", 10, 3).transform;
    }

    static GameObject Cloud(GameObject target)
    {
        var cloud = Shown("Clouds", 4, 3, null, "cloud");
        cloud.AddComponent<Collider>();
        var move = cloud.AddComponent<MoveForwardClouds>();
        move.target = target;
        move.speed = 2;
        return cloud;
    }

    static void PlayScene()
    {
        var camera = Make("Main Camera", 0, 0);
        camera.AddComponent<Camera>();
        camera.AddComponent<AudioSource>();
        var model = camera.AddComponent<GameModel>();
        model.backSnd = new[] { Clip("game music 1"), Clip("game music 2") };
        model.coinsval = Text("coins", -8, 4, camera);
        model.metertext = Text("meters", 6, 4, camera);
        model.destoryEffct = Engine.Prefab(Shown("effect", 0, 0, null, "destroy effect"));
        var view = camera.AddComponent<MoveForwardClouds>();
        view.target = Make("far", 100000, 0);
        view.speed = 5;

        // The player is a child of the camera, so (-2, -2) and the two targets below are offsets
        // from the camera. CharacterMotor also moves it in that camera space.
        var player = Shown("Player", -2, -2, camera, "player");
        player.AddComponent<Collider>();
        player.AddComponent<AudioSource>();
        player.AddComponent<Animator>();
        var mover = player.AddComponent<MoverForward>();
        mover.target = Make("run target", 0, -2, camera);
        mover.targetFlying = Make("flying target", 0, 2, camera);
        mover.speed = 8;
        mover.jump = Clip("jump");
        mover.run = Clip("run");
        mover.counterSnd = Clip("flying loop");
        player.AddComponent<CharacterMotor>();

        Shown("Start", 0, 0, camera, "tap to start").AddComponent<StartGame>();
        var power = Shown("power", -8, 3, camera, "magnet icon").AddComponent<ShowPowerTime>();
        power.btnSprits = new[] { Art("magnet icon"), Art("flying icon") };
        power.timer = Text("power time", -7, 3, camera);

        var pause = Shown("Pause", 8, 4, camera, "pause");
        var panel = Shown("PauseMenu", 0, 0, camera, "pause panel");
        panel.AddComponent<Animator>();
        panel.AddComponent<PauseAnimConroler>();
        var names = new[] { "Pause", "Resume", "Restart", "giveup", "Title" };
        for (int i = 0; i < names.Length; i++)
        {
            // Index 0 reuses the Pause button made above rather than making a new object. The
            // other four are children of the panel at y 1.5, 0.5, -0.5 and -1.5, from 2.5 - i for
            // i = 1 to 4. All five share one panel and one pause button.
            var menu = (i == 0 ? pause : Shown(names[i], 0, 2.5f - i, panel, names[i])).AddComponent<PauseMenu>();
            menu.pauseMenu = panel;
            menu.pausebtn = pause;
        }
        // The panel is hidden only after its buttons are in place. Because activeInHierarchy
        // checks parents, this one call hides all four, and Engine neither finds them nor starts
        // their scripts until the panel is shown.
        panel.SetActive(false);

        var board = Shown("ScoreBoard", 0, 0, camera, "score board");
        var score = board.AddComponent<ScoreBoard>();
        score.coins = Text("board coins", 0, 2, board);
        score.meter = Text("board meters", 0, 1, board);
        score.totalScore = Text("total", 0, 0, board);
        score.bestScore = Text("best", 0, -1, board);
        names = new[] { "Title", "Restart", "LeaderBoard" };
        for (int i = 0; i < names.Length; i++)
        {
            // 3 * i - 3 places Title, Restart and LeaderBoard at x -3, 0 and 3.
            var button = Shown(names[i], 3 * i - 3, -3, board, names[i]);
            button.AddComponent<ScoreButtonBtn>();
            button.AddComponent<ButtonsSrite>().btnSprits = new[] { Art(names[i] + " pressed"), Art(names[i]) };
        }
        model.scoreBoard = board;

        // The run meets coins, a hurdle, a magnet with coins after it and, once the magnet is over, a
        // Flying icon with a hurdle within its flight; then one of the two roads after another.
        var effect = model.destoryEffct;
        // The array is handed to each Ground before its entries exist. Every MountainCreater holds
        // this same array, so it sees the prefabs stored into it afterwards. Clones made by
        // Instantiate keep the same array too, since an array is not an Object that Instantiate
        // remaps.
        var roads = new GameObject[2];
        roads[0] = Engine.Prefab(Ground(20, roads, effect, ("coin", 4, -2), ("coin", 5, -2), ("coin", 6, -2), ("hurdle", 15, -2)));
        roads[1] = Engine.Prefab(Ground(20, roads, effect, ("hurdle", 8, -2), ("coin", 13, -2), ("coin", 14, 0), ("coin", 15, -2)));
        // Unlike the two roads, this first ground, 150 long, stays in the scene as the start of
        // the run.
        Ground(150, roads, effect, ("coin", 5, -2), ("coin", 6, -2), ("coin", 7, -2), ("hurdle", 12.5f, -2), ("magnet", 20, -2),
            ("coin", 23, 0), ("coin", 24, 0), ("coin", 25, 0), ("flying", 125, -2), ("hurdle", 125.1f, -2));
        var clouds = new GameObject[1];
        clouds[0] = Engine.Prefab(Clouds(clouds));
        Clouds(clouds);
    }

    // A stretch of ground from 0 to length: its items, a MountainCreater that puts one of the roads at
    // its end, and a DestructorClons that removes it once the player is well past that end, when the
    // magnet's and the flight's 20 seconds are over.
    static GameObject Ground(float length, GameObject[] roads, GameObject effect, params (string kind, float x, float y)[] items)
    {
        var ground = Make("ground", 0, 0);
        foreach (var item in items)
        {
            var g = Shown(item.kind, item.x, item.y, ground, item.kind);
            var collider = g.AddComponent<Collider>();
            if (item.kind == "coin")
                g.AddComponent<Coin>();
            else if (item.kind == "magnet")
                g.AddComponent<Magnet>();
            else if (item.kind == "flying")
                g.AddComponent<Flying>();
            else
            {
                // A hurdle is half a unit wide instead of one. Against the player's default
                // one-unit collider, Overlaps then needs an x difference under 0.75 rather than 1.
                collider.size = new Vector3(0.5f, 1, 1);
                g.AddComponent<Herdals>().destoryEffct = effect;
            }
        }
        var creator = Trigger("ground trigger", 2, ground).AddComponent<MountainCreater>();
        creator.roads = roads;
        creator.pos = Make("ground end", length, 0, ground).transform;
        Trigger("destructor", length + 100, ground).AddComponent<DestructorClons>().parent = ground;
        return ground;
    }

    static GameObject Clouds(GameObject[] roads)
    {
        var clouds = Shown("clouds", 0, 3, null, "clouds");
        var creator = Trigger("clouds trigger", 2, clouds).AddComponent<CloudsCreater>();
        creator.roads = roads;
        creator.pos = Make("clouds end", 30, 0, clouds).transform;
        return clouds;
    }

    static GameObject Make(string name, float x, float y, GameObject parent = null)
    {
        var g = new GameObject(name);
        if (parent != null)
            g.transform.parent = parent.transform;
        g.transform.localPosition = new Vector3(x, y);
        return g;
    }

    /// <summary>
    /// Each call makes a new object, so two Art calls with the same name give distinct sprites that
    /// share only the name.
    /// </summary>
    static Sprite Art(string name) => new Sprite { name = name };
    static AudioClip Clip(string name) => new AudioClip { name = name };

    static GameObject Shown(string name, float x, float y, GameObject parent, string sprite)
    {
        var g = Make(name, x, y, parent);
        g.AddComponent<SpriteRenderer>().sprite = Art(sprite);
        return g;
    }

    static TextMesh Text(string name, float x, float y, GameObject parent) => Make(name, x, y, parent).AddComponent<TextMesh>();

    // A tall trigger, so that a jumping or flying player passes it too.
    static GameObject Trigger(string name, float x, GameObject parent)
    {
        var g = Make(name, x, 0, parent);
        // The trigger is twenty units tall. Against a player one unit high, Overlaps holds while
        // their y values differ by under 10.5, so a jumping or flying player still counts.
        g.AddComponent<Collider>().size = new Vector3(1, 20, 1);
        return g;
    }
}
