using UnityEngine;

[System.Serializable]
public class scrollGuiContainer : MonoBehaviour {
	void Start () {

		float initPosition = Random.Range(1f,2f)	;
		// An integer Range(-1,1) returns only -1 or 0, so the start x is negative or zero.
		float rand = initPosition * Random.Range(-1,1);


		Vector3 position = transform.position;
		float xPat = rand;
		position.x = xPat;
		transform.position = position;

		float yPat = initPosition;
		position = transform.position;
		position.y = yPat;
		transform.position = position;
	}
	
	void Update () {

		if(transform.position != Vector3.zero){
			// Time.time/2 reaches 1 after two seconds of play, after which the position snaps to
			// zero.
			float x = Mathf.Lerp(transform.position.x,0, Time.time/2);

			Vector3 position = transform.position;
			float xRand = x;
			position.x = xRand;
			transform.position = position;

			float y = Mathf.Lerp(transform.position.y,0, Time.time/2);


			position = transform.position;
			float yRand = y;
			position.y = yRand;
			transform.position = position;
		}
		else this.enabled = false;
	}

}
