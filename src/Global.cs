/*
 * Collects shared scene objects, prefabs and the game status into static fields in Awake. Other
 * scripts such as Coin, StagePiece and SpikeWall read these fields. Each game begins with the
 * status Enter.
 */
using UnityEngine;

public class Global : MonoBehaviour
{
    public static GameObject scoreCoinPoint;
    public static GameObject referenceCoin;
    public static GameObject coinPrefab;
    public static GameObject superCoinPrefab;
    public static GameObject spikePrefab;
    public static GameScore gameScore;
    public static Stickman stickman;
    public static GameStatus gameStatus;
    
    // Use this for initialization
    void Awake()
    {
        // Each lookup is by a fixed path or name, so renaming these scene objects or resource
        // files breaks every script that reads the fields.
        scoreCoinPoint = GameObject.Find("CameraBox/ScoreCoinPoint");
        referenceCoin = GameObject.Find("ReferenceCoin");
        coinPrefab = Resources.Load("coinPrefab", typeof(GameObject)) as GameObject;
        superCoinPrefab = Resources.Load("superCoinPrefab", typeof(GameObject)) as GameObject;
        spikePrefab = Resources.Load("Spikes", typeof(GameObject)) as GameObject;
        gameScore = GameObject.Find("Score").GetComponent<GameScore>();
        stickman = GameObject.Find("/Stickman").GetComponent<Stickman>();

        // CameraBox moves this to Start after zooming out, and SpikeWall and StagePiece compare
        // the status against ZoomOut.
        gameStatus = GameStatus.Enter;
    }
	
	// Use this for initialization
	void Start()
    {
	
    }
	
	// Update is called once per frame
	void Update()
    {
	
    }
}
