using UnityEngine;

public class box : MonoBehaviour {
	Vector3 pos0;
	public float speed = 5f;

	// Use this for initialization
	void Start () {
		pos0=transform.position;
	}
	
	// Update is called once per frame
	void Update () {
		transform.Translate(new Vector3(-1, 0, 0)*speed*Time.deltaTime );
		// Wraps to the start when it reaches the mirror of its starting x, for example from 30
		// back to -30.
		if(transform.position.x<-pos0.x){
			transform.position=pos0;
		}
	}
}
