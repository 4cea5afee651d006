/*
 * Builds an endless row of wall segments spaced 20 units apart. Each segment spawns the next one
 * once it is left of x = 60. In the Start phase the head segment scrolls left and each child stays
 * 20 units to the right of its parent.
 */
using UnityEngine;

public class Wall : MonoBehaviour
{
	
	public GameObject wallPrefab;
	public Transform parentTransform;
	
	public bool isAlreadySpawned;
	public float speed = 5f;

	
	void Start (){
		
	}

	void Update (){
		// Before the Start phase nothing moves, but spawning fills the row. A wall at 0 adds walls
		// at 20, 40 and 60.
		if(Global.gameStatus <= GameStatus.ZoomOut){
			var pos = transform.position;

			if( pos.x < 60f && !isAlreadySpawned){
				CreateNewWall();
			}
		}else{
			
			// When a parent is destroyed, the reference tests false, and the child then scrolls by
			// itself.
			if(parentTransform){
				var parentPos = parentTransform.position; 
				parentPos.x += 20;
				transform.position = parentPos;
			}else{
				transform.Translate(new Vector3(-1, 0, 0)*speed*Time.deltaTime );
			}

			var pos = transform.position;
			
			if( pos.x < 60f && !isAlreadySpawned){
				CreateNewWall();
			
			}else if(transform.position.x < -30){
				Destroy(gameObject);
			}
		}
	}

	void CreateNewWall(){
		GameObject newWall = Instantiate(wallPrefab) as GameObject;
		var pos = transform.position;
		pos.x += 20;
		newWall.transform.position = pos;
		Wall wall = newWall.GetComponent<Wall>();
		wall.parentTransform = transform;
		isAlreadySpawned = true;
	}
}
