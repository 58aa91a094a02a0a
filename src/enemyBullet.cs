using UnityEngine;

[System.Serializable]
public class enemyBullet : MonoBehaviour {
	public int lifetime =1;
	void Start () {
		Destroy(gameObject ,lifetime);
	}
	
	void Update () {
		// Uses Time.deltaTime, so enemy bullets move 5 units per second regardless of frame rate.
		transform.position = new Vector3(transform.position.x ,transform.position.y, transform.position.z - Time.deltaTime*5);
		
		if(transform.position.z <-13){
			
			Destroy(gameObject);
		}		
	}
	void OnCollisionEnter (Collision collision) 
	{
	}
}
