using UnityEngine;

public class DeadLine : MonoBehaviour
{
    // Use this for initialization
    void Start ()
    {
	
    }
	
    // Update is called once per frame
    void Update ()
    {
	
    }

    /// <summary>
    /// Any collider entering is taken to carry a Stickman component.
    /// </summary>
    void OnTriggerEnter(Collider other)
    {
        Debug.Log("He is dead");
        Stickman stickman = other.GetComponent<Stickman>();
        stickman.die();
    }
}
