// The game's scenes, built in code as the engine would load them: objects, components, inspector values and buttons.
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Each builder below runs inside Engine.Step after the previous scene's roots are dropped, so
/// every object it makes belongs to the new scene. Its scripts' Start runs in that same step once
/// the builder returns.
/// </summary>
public static class Scenes
{
    /// <summary>Registers the scenes and plays the first one, Select.</summary>
    public static void Start()
    {
        // MainGame and Bonus4 share Stage; the number passed picks the extra objects and is handed
        // to the bottom's stage field.
        Engine.Register("Select", Select);
        Engine.Register("MainGame", () => Stage(1));
        Engine.Register("Bonus4", () => Stage(2));
        Engine.Register("GameOver", GameOver);
        // LoadScene only marks Select as pending; the Step below builds it.
        SceneManager.LoadScene("Select");
        Engine.Step(Commands.Frame);
    }

    /// <summary>
    /// Position is set after parenting, so x and y are world coordinates even under a parent.
    /// </summary>
    static GameObject Make(string name, float x = 0, float y = 0, Transform parent = null)
    {
        GameObject g = new GameObject(name);
        if (parent != null) g.transform.SetParent(parent);
        g.transform.position = new Vector3(x, y, 0);
        return g;
    }

    /// <summary>An object the ball can hit.</summary>
    static GameObject Solid(string name, float x, float y, Transform parent = null)
    {
        GameObject g = Make(name, x, y, parent);
        g.AddComponent<Collider2D>();
        return g;
    }

    static Text Label(string name, string text = "")
    {
        Text label = Make(name).AddComponent<Text>();
        label.text = text;
        return label;
    }

    static void Best(int stage)
    {
        Saikou best = Make("Best").AddComponent<Saikou>();
        best.stage = stage;
        best.uiText = best.gameObject.AddComponent<Text>();
    }

    static void Select()
    {
        // MainGameButton and Bonus4Button each get a Select script whose jump runs on click. Both
        // get stage 1 and differ in stageName and in over (0 and 500).
        foreach ((string scene, int over) in new[] { ("MainGame", 0), ("Bonus4", 500) })
        {
            Select select = Make(scene + "Button").AddComponent<Select>();
            select.targetButton = select.gameObject.AddComponent<Button>();
            select.targetButton.onClick.AddListener(select.jump);
            select.stage = 1;
            select.stageName = scene;
            select.over = over;
        }
        Best(1);
    }

    /// <summary>MainGame is stage 1, Bonus4 stage 2: blocks, a paddle with its ball, and the bottom that takes lives.</summary>
    static void Stage(int stage)
    {
        // Tagged so that Camera.main, which searches by the MainCamera tag, finds it.
        Make("Main Camera").AddComponent<Camera>().gameObject.tag = "MainCamera";
        Canvas canvas = Make("Canvas").AddComponent<Canvas>();
        // One Score, placed on the Score label's own object with uiText set to that label's Text,
        // is shared by the blocks, the bottom and the bonus objects.
        Score score = Label("Score").gameObject.AddComponent<Score>();
        score.uiText = score.GetComponent<Text>();

        // The paddle and its ball child are built once, then KeepAsPrefab takes them out of the
        // scene. This original therefore gets no Start or Update and is never found; the copy made
        // below is the one in play.
        GameObject prefab = Solid("Paddle", 0, 0);
        prefab.AddComponent<Rigidbody2D>();
        prefab.AddComponent<Paddle_script>().boundary = new Boundary { xMin = -4, xMax = 4 };
        GameObject ball = Solid("Ball", 0, 0.5f, prefab.transform);
        ball.tag = "Ball";
        ball.AddComponent<Rigidbody2D>();
        prefab.KeepAsPrefab();
        Transform spawn = Make("SpawnPoint", 0, -4).transform;
        // Instantiate names the copy Paddle(Clone), so the name is set back to Paddle. The copy is
        // placed at the spawn point (0, -4) under the canvas, so its ball, copied with the Ball
        // tag, sits at (0, -3.5).
        Object.Instantiate(prefab, spawn.position, Quaternion.identity, canvas.transform).name = "Paddle";

        // Three Brick-tagged blocks at x -3, 0 and 3, height 3, worth 100, 200 and 300.
        for (int i = 0; i < 3; i++)
        {
            GameObject brick = Solid("Block" + (i + 1), 3 * i - 3, 3);
            brick.tag = "Brick";
            Block block = brick.AddComponent<Block>();
            block.scoreClass = score;
            block.score = 100 * (i + 1);
        }

        // The bottom is given the prefab and the spawn point rather than the live paddle, along
        // with the lives label and the shared Score.
        GameOverDetector_script bottom = Solid("Bottom", 0, -5).AddComponent<GameOverDetector_script>();
        bottom.stage = stage;
        bottom.uiText = Label("Lives");
        bottom.prefabToSpawn = prefab;
        bottom.targetObject = spawn;
        bottom.targetCanvas = canvas;
        bottom.ecstacy = score;
        if (stage == 1) MainGame(); else Bonus(score);
    }

    static void MainGame()
    {
        Make("GameManager").AddComponent<GameManager_script>().mainMenuPanel = Label("Menu", "Press Space").gameObject;
        Stopper stopper = Solid("Stopper", 0, 1).AddComponent<Stopper>();
        stopper.minX = -3;
        stopper.maxX = 3;
        Best(1);
        StageJump back = Make("Back").AddComponent<StageJump>();
        // sceneName is not public, so reflection sets it to Select. If the field were not found,
        // GetField would return null and SetValue would throw.
        typeof(StageJump).GetField("sceneName", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(back, "Select");
        back.gameObject.AddComponent<Button>().onClick.AddListener(back.jump);
    }

    static void Bonus(Score score)
    {
        // The gauge, heart and master refer to one another, so each is created first and the links
        // are set afterwards.
        Ecstasy ecstasy = Make("Ecstasy").AddComponent<Ecstasy>();
        ecstasy.animator = ecstasy.gameObject.AddComponent<Animator>();
        ecstasy.uiText = Label("GaugeNumber");
        ecstasy.heartFillImage = Make("Gauge").AddComponent<Image>();
        GameObject shioObject = Make("Shio");
        shioObject.AddComponent<Animator>();
        ecstasy.shio = shioObject.AddComponent<shio>();
        ecstasy.serihu = Label("Serihu").gameObject.AddComponent<Serihu>();
        ecstasy.serihu.dialogueText = ecstasy.serihu.GetComponent<Text>();
        ecstasy.serihu.dialogues = Enumerable.Range(1, 8).Select(i => "Line " + i + ".").ToArray();

        Heart heart = Solid("Heart", 0, 1).AddComponent<Heart>();
        heart.scoreClass = score;
        heart.ecstasy = ecstasy;
        ecstasy.heart = heart;

        Master master = Make("Master").AddComponent<Master>();
        master.heart = heart;
        // Side targets at x 4 and -4, each with an AudioSource, an Animator and a score of 50.
        master.animeR = Side("SideR", 4, score, ecstasy);
        master.animeL = Side("SideL", -4, score, ecstasy);
        // Only the right side's SetBoolTrue2 is wired to LoopButton.
        Make("LoopButton").AddComponent<Button>().onClick.AddListener(master.animeR.SetBoolTrue2);

        // Stars 0 to 5 are named Star0 to Star5 and stars 6 and 7 are HighStar6 and HighStar7.
        // They sit one unit apart from x -3.5 to 3.5 at height 2, each worth 10 and clickable.
        // Master is handed only the first six.
        Star[] stars = new Star[8];
        for (int i = 0; i < 8; i++)
        {
            stars[i] = Solid(i < 6 ? "Star" + i : "HighStar" + i, i - 3.5f, 2).AddComponent<Star>();
            stars[i].master = master;
            stars[i].animator = stars[i].gameObject.AddComponent<Animator>();
            stars[i].myNumber = i;
            stars[i].high = i >= 6;
            stars[i].scoreClass = score;
            stars[i].score = 10;
            stars[i].gameObject.AddComponent<Button>().onClick.AddListener(stars[i].buttonStar);
        }
        (master.star1, master.star2, master.star3, master.star4, master.star5, master.star6) = (stars[0], stars[1], stars[2], stars[3], stars[4], stars[5]);
    }

    static anime Side(string name, float x, Score score, Ecstasy ecstasy)
    {
        GameObject side = Solid(name, x, 0);
        side.AddComponent<AudioSource>();
        anime target = side.AddComponent<anime>();
        target.animator = side.AddComponent<Animator>();
        target.score = 50;
        target.scoreClass = score;
        target.ecstasy = ecstasy;
        return target;
    }

    static void GameOver()
    {
        Result result = Make("Result").AddComponent<Result>();
        result.uiText = Label("ResultScore");
        result.uiText2 = Label("ResultBest");
        ResultSerihu comment = Label("ResultSerihu").gameObject.AddComponent<ResultSerihu>();
        comment.textField = comment.GetComponent<Text>();
        // Five comments, Comment 0. to Comment 4.
        comment.sentences = Enumerable.Range(0, 5).Select(i => "Comment " + i + ".").ToArray();
        Make("Return").AddComponent<Return>();

        // Clicking Retry runs talk.load. The OverSerihu label is itself a button whose click runs
        // eventstart, and its ev field points back at Retry.
        Eveon retry = Make("Retry").AddComponent<Eveon>();
        retry.targetButton = retry.gameObject.AddComponent<Button>();
        OverSerihu talk = Label("OverSerihu").gameObject.AddComponent<OverSerihu>();
        talk.textField = talk.GetComponent<Text>();
        talk.animator = talk.gameObject.AddComponent<Animator>();
        talk.ev = retry;
        talk.sentences = new[] { "One.", "Two.", "Three." };
        talk.gameObject.AddComponent<Button>().onClick.AddListener(talk.eventstart);
        retry.targetButton.onClick.AddListener(talk.load);
    }
}
