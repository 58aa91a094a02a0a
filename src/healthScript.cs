/*
 * Tracks health for both the player and enemies, choosing collision rules by the object's own tag.
 * Bullet hits cost 10 and spawn smoke. Missiles kill enemies, and enemy contact kills the player,
 * which also sets the static finals flag that score reads to stop counting. Update handles death
 * by removing the object, spawning effects and shaking the camera.
 */
using UnityEngine;

[System.Serializable]
public class healthScript : MonoBehaviour {
	public int health = 100;
	public GameObject explosionPrefab;
	public GameObject shockwave;
	public GameObject smoke;
	[System.NonSerialized]
	public static int finals;
	 
	void OnCollisionEnter (Collision collision) 
	{
		if(gameObject.tag == "enemy"){
			if(collision.gameObject.tag=="seeker"){
				//Lethal
				health = -1;
				cameraScript.shakeAmount = 8;
			}
			if(collision.gameObject.tag=="PlayerBullet"){
				health -=10;
				Createsmoke();


			}
			if(collision.gameObject.tag=="Player"){
				//Lethal
				Destroy(gameObject);
			}
		}

		if(gameObject.tag == "Player"){
			if(collision.gameObject.tag=="enemy"){
				
				//Lethal
				health = -1;
				finals = 1;
			}
			if(collision.gameObject.tag=="EnemyBullet"){
				health -=10;
				Createsmoke();

			}
		}
	}


	public virtual void Createsmoke () {
		if(smoke != null){
			Instantiate(smoke,transform.position,transform.rotation);
		}
	}



	void Update () {
	
	if(health <= 0)
		{
			DestroyObject (gameObject);
			
			if(explosionPrefab != null)
			{
				Instantiate(explosionPrefab,transform.position,transform.rotation);
			}
			if(shockwave != null)
			{
				Instantiate(shockwave,transform.position,transform.rotation);
			}
			// Only an enemy's death adds 50 to the score.
			if(gameObject.tag == "enemy")
			score.points+= 50;
			// This overrides the smaller shake of 8 set when a missile hits.
			cameraScript.shakeAmount = 20;
		}
	
	}
}
