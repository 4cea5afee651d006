using UnityEngine;

public class ResultCoin : MonoBehaviour
{
    public AudioClip coinSound;

    private bool isPlayed;

	// Use this for initialization
	void Start ()
    {
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    /// <summary>
    /// Plays the sound on the first collision only, so bouncing coins stay quiet.
    /// </summary>
    void OnCollisionEnter(Collision collision)
    {
        if (isPlayed)
        {
            return;
        }

        AudioSource audioSource = GetComponent<AudioSource>();
        audioSource.PlayOneShot(coinSound);
        isPlayed = true;
    }
}
