/*
 * Moves a chain of stage pieces left and asks the spawn point for the next piece once this one
 * gets close to the screen. The chain's root piece translates on its own. Each spawned piece
 * follows its parent 20 units to the right, and a piece is destroyed past x = -30.
 */
using UnityEngine;

public class StagePiece : MonoBehaviour
{
    public StagePieceSpawnPoint spawnPoint;
    public Transform parentTransform;
    public Transform scoreCointPoint;
    public GameScore score;
    public float speed = 10F;
    
    // Use this for initialization
    void Start ()
    {
    }

    // Update is called once per frame
    void Update ()
    {
        // Before play, pieces do not move, but the next piece is still spawned so the stage is
        // filled in while the camera zooms out.
        if (Global.gameStatus <= GameStatus.ZoomOut)
        {
            Vector3 position = transform.position;

            // create the new piece
            if (position.x < 10F && spawnPoint)
            {
                CreateNewPiece();
            }

            return;
        }

        // A spawned piece snaps to its parent's x + 20 each frame, so the whole chain moves with
        // the root and stays in step.
        if (parentTransform)
        {
            Vector3 parentPosition = parentTransform.position;
            parentPosition.x = parentPosition.x + 20F;
            transform.position = parentPosition;
        }
        else
        {
            transform.Translate(new Vector3(-1.0F, 0F, 0F) * speed * Time.deltaTime);
        }

        // create the new piece
        if (transform.position.x < 10F && spawnPoint)
        {
            CreateNewPiece();
        }
        else if (transform.position.x < -30F)
        {
            Destroy(gameObject);
        }
    }

    void CreateNewPiece()
    {
        spawnPoint.Spawn(transform);
        // Clearing the spawn point stops this piece from spawning a second successor.
        spawnPoint = null;
    }
}
