using UnityEngine;

/// <summary>
/// Placeholder that becomes a real spike when required or by a one-in-ten chance, and otherwise
/// disappears.
/// </summary>
public class Spike : MonoBehaviour
{
    public bool required = false;

    void Awake()
    {
        // Spawned copies have "Clone" in the name and keep themselves.
        if (name.IndexOf("Clone") != -1)
        {
            // if the object is already extended, return
            return;
        }

        if (required || (int)(UnityEngine.Random.value * 10) == 0)
        {
            GameObject newObject = Instantiate(Global.spikePrefab, transform.position, transform.rotation) as GameObject;

            // set parent of newObject is current spike gameobject's parent
            newObject.transform.parent = transform.parent;
        }

        // The placeholder is always removed, and only the copy stays.
        Destroy(gameObject);
    }

    // Use this for initialization
    void Start ()
    {
	
    }
	
    // Update is called once per frame
    void Update () {
	
    }

    /// <summary>
    /// The entering collider is taken to carry a Stickman.
    /// </summary>
    void OnTriggerEnter(Collider other)
    {
        Stickman stickman = other.gameObject.GetComponent<Stickman>();
        stickman.damage();
    }
}
