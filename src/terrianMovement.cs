/*
 * While the player lives, slides this terrain tile toward -z by 0.1 per frame. Past -45 it jumps
 * back to 35 and turns by a random 180 to 199 degrees, so tiles recycle.
 */
using UnityEngine;

[System.Serializable]
public class terrianMovement : MonoBehaviour {
	public GameObject playerPlaneObject;
	public healthScript health;
	
	void Start () {

		if(playerPlaneObject == null)
			playerPlaneObject = GameObject.FindGameObjectWithTag("Player");
		
		health = playerPlaneObject.GetComponent("healthScript") as healthScript;
	}
	void Update () {
		if(health.health > 0){

			Vector3 position = transform.position;
			position.z -= 0.1f;
			transform.position = position;
		
		if(transform.position.z < -45){
			position = transform.position;
			position.z = 35;
			transform.position = position;
			transform.Rotate(0,Random.Range(180,200) ,0);
		}
		}
	}
}
