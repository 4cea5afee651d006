// The host's part, in place of the Unity play scene: the course, the stickman, the pads and the pause window, made from
// the scripts' own components with sizes that make a typed run playable. The ground's top is at y 0.
using UnityEngine;

public static partial class Scenes
{
    /// <summary>
    /// The Global and GameScene objects are made before anything that reads from them, and the
    /// ScoreCoinPoint child is made before the spawn point looks it up by path.
    /// </summary>
    static void Game()
    {
        Engine.Add<Global>(Engine.Make("Global"));
        Engine.Add<GameScene>(Engine.Make("GameScene"));
        GameObject fps = Text("FPS", "", null, 0.05F, 0.95F).gameObject;
        Engine.Add<FPS>(fps);
        Engine.Add<GUITextResizer>(fps);

        GameObject camera = Engine.Make("CameraBox", null, 0, 3, -10);
        Engine.View(camera, 60, 40, 40);
        Engine.Add<CameraBox>(camera).zoomPoint = Engine.Make("ZoomPoint", null, 0, 2, -5).transform;
        // The spawn point finds this object by the path "CameraBox/ScoreCoinPoint", so its name
        // and its parent must stay as they are.
        Engine.Make("ScoreCoinPoint", camera, -10, 8, 10);
        Engine.Clips(Engine.Make("ReferenceCoin", null, 0, 30), 1, "Default Take");

        GameObject scoreText = Text("Score", "00000", null, 0.1F).gameObject;
        GameScore score = Engine.Add<GameScore>(scoreText);
        score.scoreCoin = Image("ScoreCoin", true, scoreText);
        // This puts the icon in the top-left corner of the 1136x640 layout: 60 px square, with its
        // top edge at 560 + 60 = 620, 20 px below the top.
        score.scoreCoin.pixelInset = new Rect(20, 560, 60, 60);
        score.exCoinTime = 0.1F;
        score.levelUpSound = Sound("levelup");
        Engine.Add<AudioSource>(scoreText);
        Engine.Add<LevelUP>(Image("LevelUP", false).gameObject);

        Coin(Engine.Prefab("coinPrefab", true), Engine.Add<Coin>);
        Coin(Engine.Prefab("superCoinPrefab", true), Engine.Add<SuperCoin>);
        GameObject spikes = Engine.Prefab("Spikes", true);
        Engine.Add<Spike>(spikes);
        Engine.Box<Collider>(spikes, 1, 1, 1, true);

        // The stickman starts at y 4, above the ground top at y 0, and drops onto the first piece.
        GameObject man = Engine.Make("Stickman", null, 0, 4);
        Engine.Box<CharacterController>(man, 1, 2, 1);
        Engine.Add<AudioSource>(man);
        Engine.Add<Renderer>(man);
        Engine.Clips(man, 1, "Stand", "Ready", "Run", "Jump");
        Stickman stickman = Engine.Add<Stickman>(man);
        stickman.cameraBox = camera.transform;
        (stickman.jumpSound, stickman.coinSound, stickman.deadSound, stickman.superCoinSound, stickman.damageSound) =
            (Sound("jump"), Sound("coin"), Sound("dead"), Sound("supercoin"), Sound("damage"));
        Engine.Particles(Engine.Make("SuperCoinParticle", man), 30);
        // There are three hearts, Heart1 to Heart3, and each is a child of the stickman.
        stickman.lifes = new GUITexture[3];
        for (int i = 0; i < 3; i++)
        {
            stickman.lifes[i] = Image("Heart" + (i + 1), true, man);
        }
        stickman.deadParticle = Engine.Particles(Engine.Make("DeadParticle", man), 1);

        StagePieceSpawnPoint spawnPoint = Engine.Add<StagePieceSpawnPoint>(Engine.Make("StagePieceSpawnPoint"));
        spawnPoint.scoreCoinPoint = GameObject.Find("CameraBox/ScoreCoinPoint").transform;
        spawnPoint.score = score;
        GameObject gap = Piece(Engine.Prefab("GapPiece"), true);
        GameObject superCoin = Piece(Engine.Prefab("SuperCoinPiece"), false);
        Coin(Engine.Make("SuperCoin", superCoin, 0, 1), Engine.Add<SuperCoin>);
        // There is one entry for each of Level's 14 levels, at index level - 1. Every level offers
        // its own piece, the shared gap piece and the super coin piece.
        spawnPoint.stagePiecePrefabs = new StagePiecePrefabs[14];
        for (int level = 1; level <= 14; level++)
        {
            GameObject piece = Piece(Engine.Prefab("Level" + level + "Piece"), false);
            spawnPoint.stagePiecePrefabs[level - 1] = new StagePiecePrefabs { stagePiecePrefab = new[] { piece, gap, superCoin } };
        }

        // The first piece: three coins ahead of the stickman, then a spike that is always there.
        GameObject first = Engine.Make("StagePiece");
        // The ground is 20 wide and 1 high and is centred at y -0.5, so its top is at y 0. The
        // width matches the 20-unit spacing that StagePiece keeps between pieces.
        Engine.Box<Collider>(Engine.Make("Ground", first, 0, -0.5F), 20, 1, 6);
        StagePiece firstPiece = Engine.Add<StagePiece>(first);
        (firstPiece.spawnPoint, firstPiece.speed, firstPiece.score) = (spawnPoint, 4, score);
        foreach (float x in new[] { 4F, 6F, 8F })
        {
            Engine.Add<Coin>(Engine.Make("Coin", first, x, 1));
        }
        Engine.Add<Spike>(Engine.Make("Spike", first, 16, 0.5F)).required = true;

        GameObject wallPrefab = Engine.Prefab("WallPrefab");
        Engine.Add<Wall>(wallPrefab).wallPrefab = wallPrefab;
        Engine.Add<Wall>(Engine.Make("Wall", null, 0, 5, 8)).wallPrefab = wallPrefab;
        // The spike wall sits at x -9, behind the stickman's start at x 0, as a trigger 6 high and
        // 6 deep.
        GameObject spikeWall = Engine.Make("SpikeWall", null, -9, 1);
        Engine.Add<SpikeWall>(spikeWall);
        Engine.Box<Collider>(spikeWall, 1, 6, 6, true);
        // This is a trigger 400 wide at y -8, well below the ground top, under the course.
        Engine.Box<Collider>(Engine.Add<DeadLine>(Engine.Make("DeadLine", null, 0, -8)).gameObject, 400, 1, 20, true);
        GameObject invisibleWall = Engine.Make("InvisibleWall", null, 0, 1);
        Engine.Add<InvisibleWall>(invisibleWall);
        // This box is solid, not a trigger, and is 20 high.
        Engine.Box<Collider>(invisibleWall, 1, 20, 6);

        // Slot 4 puts the jump pad's inset at x 20 + 4 * 220 = 900 px.
        GameObject jump = Pad<JumpPad>("JumpPad", 4);
        jump.GetComponent<JumpPad>().stickman = man;
        Engine.Add<GUITextureResizer>(jump).resizeBase = GUITextureResizer.RESIZE_BASE.AUTO;
        foreach ((string name, int slot, Stickman.MOVE direction) in new[] { ("LeftPad", 0, Stickman.MOVE.LEFT), ("RightPad", 1, Stickman.MOVE.RIGHT) })
        {
            MovePad pad = Pad<MovePad>(name, slot).GetComponent<MovePad>();
            (pad.stickman, pad.direction) = (man, direction);
        }
        // The four pads made from here on are children of this window, in row 2. The pause pad
        // itself is in row 3, at inset (900, 470).
        GameObject window = Engine.Make("PauseWindow", null, 0, 0, 0, false);
        Pad<PausePad>("PausePad", 4, 3).GetComponent<PausePad>().pauseWindow = window;
        Pad<PauseCancelPad>("PauseCancelPad", 1, 2, window);
        Pad<RetryPad>("RetryPad", 2, 2, window);
        Pad<TitlePad>("TitlePad", 3, 2, window);
    }

    /// <summary>
    /// The coin script is added before the collider, renderer and clips.
    /// </summary>
    static void Coin(GameObject coin, System.Func<GameObject, MonoBehaviour> script)
    {
        script(coin);
        Engine.Box<Collider>(coin, 1, 1, 1, true);
        Engine.Add<Renderer>(coin);
        Engine.Clips(coin, 1, "Default Take");
    }

    /// <summary>A piece 20 wide with coin and spike placeholders; a gap piece has a hole 4 wide in its middle.</summary>
    static GameObject Piece(GameObject piece, bool gap)
    {
        Engine.Add<StagePiece>(piece);
        // A gap piece has two grounds, each 8 wide, at x -6 and 6. They cover -10 to -2 and 2 to
        // 10, which leaves the hole from -2 to 2.
        foreach (float x in gap ? new[] { -6F, 6F } : new[] { 0F })
        {
            Engine.Box<Collider>(Engine.Make("Ground", piece, x, -0.5F), gap ? 8 : 20, 1, 6);
        }
        // These are placeholders. Coin.Awake swaps each one for a prefab copy under the same
        // parent.
        foreach (float x in new[] { -6F, -3F, 3F, 6F })
        {
            Engine.Add<Coin>(Engine.Make("Coin", piece, x, 1));
        }
        foreach (float x in new[] { -8F, 8F })
        {
            Engine.Add<Spike>(Engine.Make("Spike", piece, x, 0.5F));
        }
        return piece;
    }
}
