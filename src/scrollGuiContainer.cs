/*
 * Starts the object at a random offset, slides it to the origin, then disables itself.
 */
using UnityEngine;

[System.Serializable]
public class scrollGuiContainer : MonoBehaviour {
	float startTime;
	void Start () {
		startTime = Time.time;

		// The height is between 1 and 2, and x lies within plus or minus that height.
		float initPosition = Random.Range(1f,2f)	;
		float rand = initPosition * Random.Range(-1f,1f);


		Vector3 position = transform.position;
		position.x = rand;
		transform.position = position;

		position = transform.position;
		position.y = initPosition;
		transform.position = position;
	}
	
	void Update () {

		// Each step interpolates from the current position rather than the start, so the motion
		// eases and finishes before the factor reaches 1.
		if(transform.position != Vector3.zero){
			// The factor reaches 1 two seconds after the container starts, after which the position
			// snaps to zero.
			float x = Mathf.Lerp(transform.position.x,0, (Time.time - startTime)/2);

			Vector3 position = transform.position;
			position.x = x;
			transform.position = position;

			float y = Mathf.Lerp(transform.position.y,0, (Time.time - startTime)/2);


			position = transform.position;
			position.y = y;
			transform.position = position;
		}
		else this.enabled = false;
	}

}
