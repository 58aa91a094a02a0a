/*
 * Moves a player bullet toward +z by a fixed step each frame. It is removed after its lifetime,
 * once past z -4, or on hitting anything not tagged Player, and it spawns smoke on such a hit.
 */
using UnityEngine;

[System.Serializable]
public class bulletScript : MonoBehaviour {
	public float speed = 0.05f;
	public int lifetime = 2; 
	public GameObject smoke; 
	void Start () {
	
		Destroy(gameObject ,lifetime);
	}
	
	void Update () {
		transform.position = new Vector3(transform.position.x ,transform.position.y, transform.position.z + speed);

		if(transform.position.z >-4){
			Destroy(gameObject);
		}
	}
	void OnCollisionEnter (Collision collision) 
	{
		if(collision.gameObject.tag!="Player"){
			if(smoke != null){
				Instantiate(smoke,transform.position,transform.rotation);
			}
			Destroy(gameObject);
		}

		
	}
}
