/*
 * Placeholder coins swap themselves for a real or rare super coin instance. A coin flies to the
 * score point after a touch, or toward the stickman once it is on screen in super-coin mode. Each
 * arrival adds one to the score.
 */
using UnityEngine;

public class Coin : MonoBehaviour
{
    private Transform scoreCoinPoint;
    private bool isGot;
    private float distance;
    private bool visible;

    private float speed = 24F;
    private float superCoinSpeed = 30F;

    void Awake()
    {
        // Instantiated copies carry "Clone" in their name, so only scene placeholders get replaced
        // and the new instance does not replace itself again.
        if (name.IndexOf("Clone") != -1)
        {
            // if the object is already extended, return
            return;
        }

        GameObject prefab = Global.coinPrefab;

        // wanna be super coin!
        if ((int)(UnityEngine.Random.value * 600) == 0)
        {
            prefab = Global.superCoinPrefab;
        }

        GameObject newObject = Instantiate(prefab, transform.position, transform.rotation) as GameObject;

        // set parent of newObject is current coin gameobject's parent
        newObject.transform.parent = transform.parent;

        Destroy(gameObject);
    }

    // Use this for initialization
    void Start ()
    {
        // A coin with no parent returns here, so its score point target stays unset.
        if (!transform.parent)
        {
            return;
        }

        scoreCoinPoint = Global.scoreCoinPoint.transform;

        // sync with reference coin animation
        animation["Default Take"].time = Global.referenceCoin.animation["Default Take"].time;
    }
	
    // Update is called once per frame
    void Update ()
    {
        if (visible)
        {
            if (Global.stickman.isSuperCoin())
            {
                scoreCoinPoint = Global.stickman.transform;
                isGot = true;
                distance = Vector3.Distance(transform.position, scoreCoinPoint.position);
                speed = superCoinSpeed;
            }
        }

        if (!isGot)
        {
            return;
        }

        // distance is fixed at pickup, so t is the fraction already covered plus this frame's
        // step. With distance 12, speed 24 and dt 0.05, the first frame gives t = 1.2/12 = 0.1. t
        // reaches 1 when the remaining gap is no more than one step.
        float t = (distance - Vector3.Distance(transform.position, scoreCoinPoint.position) + speed * Time.deltaTime) / distance;
        transform.position = Vector3.Lerp(transform.position, scoreCoinPoint.position, t);

        if (t >= 1F)
        {
            Global.gameScore.Increment();

            // notify user that they got a super coin
            if (speed == superCoinSpeed)
            {
                Global.stickman.playCoinSound();
            }

            Destroy(gameObject);
        }
    }

    void OnTriggerEnter(Collider other)
    {
        Global.stickman.playCoinSound();

        isGot = true;
        // Records the start distance that the progress formula in Update divides by.
        distance = Vector3.Distance(transform.position, scoreCoinPoint.position);
    }

    void OnBecameVisible()
    {
        if (!visible)
        {
            visible = true;
        }
    }
}
