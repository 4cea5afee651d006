/*
 * Creates the next stage piece for the current level and links it to the piece that asked for it.
 */
using UnityEngine;

public class StagePieceSpawnPoint : MonoBehaviour
{
    public StagePiecePrefabs[] stagePiecePrefabs;
    public Transform scoreCoinPoint;
    public GameScore score;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
    }

    public void Spawn(Transform rootTransform)
    {
        int level = Global.gameScore.CurrentLevel();
        // Level N reads entry N-1, so the array needs one entry for each level reached, up to 14.
        // A random prefab is then picked from that entry.
        GameObject[] prefabs = stagePiecePrefabs[level - 1].stagePiecePrefab;
        GameObject pieceObject = Instantiate(prefabs[Random.Range(0, prefabs.Length)]) as GameObject;
        Vector3 position = rootTransform.position;
        position.x = position.x + 20F;
        pieceObject.transform.position = position;

        StagePiece piece = pieceObject.GetComponent<StagePiece>();
        piece.spawnPoint = this;
        // Integer division makes speed rise every two levels. For example, level 3 gives 4 + 1 =
        // 5.
        piece.speed = 4 + level / 2;
        // The new piece follows rootTransform 20 units to its right, and it gets this spawn point
        // so it can spawn the next piece itself.
        piece.parentTransform = rootTransform;
        piece.scoreCointPoint = scoreCoinPoint;
        piece.score = score;
    }
}
