using UnityEngine;

[System.Serializable]
public class scrollGuiContainer : MonoBehaviour {
	float startTime;
	void Start () {
		startTime = Time.time;

		float initPosition = Random.Range(1f,2f)	;
		float rand = initPosition * Random.Range(-1f,1f);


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
			// The factor reaches 1 two seconds after the container starts, after which the position
			// snaps to zero.
			float x = Mathf.Lerp(transform.position.x,0, (Time.time - startTime)/2);

			Vector3 position = transform.position;
			float xRand = x;
			position.x = xRand;
			transform.position = position;

			float y = Mathf.Lerp(transform.position.y,0, (Time.time - startTime)/2);


			position = transform.position;
			float yRand = y;
			position.y = yRand;
			transform.position = position;
		}
		else this.enabled = false;
	}

}
