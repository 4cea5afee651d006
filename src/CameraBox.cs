/*
 * Holds the camera at the zoom point when the scene starts. While the shared game status is
 * ZoomOut, it glides the camera back to the pose it had in the scene and then sets the status to
 * Start.
 */
using UnityEngine;

public class CameraBox : MonoBehaviour
{
    public Transform zoomPoint;
    private Vector3 defaultPosition;
    private Quaternion defaultRotation;
    private float distance;
    private float speed = 10F;

    void Awake()
    {
        // The scene pose is saved in Awake because Start moves the camera to the zoom point right
        // after.
        defaultPosition = transform.position;
        defaultRotation = transform.rotation;
    }

    // Use this for initialization
    void Start ()
    {
        transform.position = zoomPoint.position;
        transform.rotation = zoomPoint.rotation;
    }
	
    // Update is called once per frame
    void Update ()
    {
        if (Global.gameStatus == GameStatus.ZoomOut)
        {
            distance = Vector3.Distance(transform.position, defaultPosition);
            // The distance is re-measured just above, so the first two terms cancel and t becomes
            // speed*dt/distance. For example, 10*0.02/20 gives 0.01. t reaches 1 once the
            // remaining gap is no more than one frame's step.
            float t = (distance - Vector3.Distance(transform.position, defaultPosition) + speed * Time.deltaTime) / distance;
            transform.position = Vector3.Lerp(transform.position, defaultPosition, t);
            transform.rotation = Quaternion.Euler(Vector3.Lerp(transform.rotation.eulerAngles, defaultRotation.eulerAngles, t));

            if (t >= 1F)
            {
                Global.gameStatus = GameStatus.Start;
            }
        }
    }
}
