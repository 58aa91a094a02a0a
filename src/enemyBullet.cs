using UnityEngine;

[System.Serializable]
public class enemyBullet : MonoBehaviour {
	public int lifetime =1;
	void Start () {
		Destroy(gameObject ,lifetime);
	}
	
	void Update () {
		// Moves along the aimed forward at 5 units per second regardless of frame rate.
		transform.Translate(Vector3.forward*(Time.deltaTime*5),Space.Self);
		
		if(transform.position.z <-13){
			
			Destroy(gameObject);
		}		
	}
	void OnCollisionEnter (Collision collision) 
	{
	}
}
