/*
 * Sways this wall left and right once play is past ZoomOut, and kills the stickman on contact.
 */
using UnityEngine;

public class SpikeWall : MonoBehaviour
{
    private float initialX;
    private float speed = 2F;
    private float range = 0.5F;

    // Use this for initialization
    void Start ()
    {
        initialX = transform.position.x;
    }

    // Update is called once per frame
    void Update ()
    {
        // The wall stays still before play, while the status is at or below ZoomOut in the
        // GameStatus order.
        if (Global.gameStatus <= GameStatus.ZoomOut)
        {
            return;
        }

        Vector3 pos = transform.position;
        // The sine swings the wall 0.5 units either side of its start x, with a period of 2π/2,
        // about 3.14 s.
        pos.x = initialX + Mathf.Sin(Time.time * speed) * range;
        transform.position = pos;
    }

    void OnTriggerEnter(Collider other)
    {
        Stickman stickman = other.gameObject.GetComponent<Stickman>();
        stickman.die();
    }
}
