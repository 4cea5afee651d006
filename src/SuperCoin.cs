/*
 * A pickup that turns on the player's super coin mode and removes itself.
 */
using UnityEngine;

public class SuperCoin : MonoBehaviour
{
	void Start (){
		// Matches the reference coin's animation time so this coin spins in step with it.
		animation["Default Take"].time = Global.referenceCoin.animation["Default Take"].time;
	}

	void Update (){
	}
	
	void OnTriggerEnter(Collider other) {
 		Stickman stickman = other.GetComponent<Stickman>();
 		stickman.superCoin();
		
		Destroy(gameObject);
	}	
}
