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
		tempPosition.x += Random.Range(-0.1f,0.1f);
		enemy.transform.position =  tempPosition;

	}
	void Awake () {
		// The interval is drawn once, between 3 and 4 seconds, and enemies spawn at it after 7.
		InvokeRepeating("generateNewEnemy",7,Random.Range (3f,4f)); // Funtion, delay, time between
	}
}
