using UnityEngine;

[System.Serializable]
public class enemyGenerator : MonoBehaviour {
	public GameObject enemyprefab;
	
	// Use this for initialization
	void Start () {
		// Needs a Renderer on the same object.
		renderer.enabled = false; // This will hide the Enemy generator object
	}

	public virtual void generateNewEnemy () {

		GameObject enemy =(GameObject) Instantiate(enemyprefab , transform.position , transform.rotation);
		Vector3 tempPosition = enemy.transform.position;
		float xPosition = enemy.transform.position.x + Random.Range(-0.1f,0.1f);
	 	
		tempPosition.x = xPosition; 
		enemy.transform.position =  tempPosition;

	}
	void Awake () {
		// The interval is drawn once: an integer Range(3,4) always gives 3, so enemies spawn every
		// 3 seconds after 7.
		InvokeRepeating("generateNewEnemy",7,Random.Range (3,4)); // Funtion, delay, time between
	}
}
