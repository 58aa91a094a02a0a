/*
 * Homes a missile on the enemy nearest at launch, turning to face it each frame and moving forward
 * a fixed step. It expires after its lifetime and is destroyed on hitting an enemy, and any hit
 * spawns smoke aligned to the contact normal.
 */
using UnityEngine;

[System.Serializable]
public class seeker : MonoBehaviour {
	public float speed = 0.05f;
	public int lifetime = 2; 
	public Transform smoke;
	public GameObject targetPlane;

	void Start () {
		Destroy(gameObject ,lifetime);
		targetPlane = FindClosestEnemy ();
	}
	
	void Update () {
		if(targetPlane != null)
			transform.LookAt(targetPlane.transform);
		else
		Debug.Log ("No enemy found ");

		transform.Translate (Vector3.forward * speed ,Space.Self ); 
		transform.Rotate (0, 0, 90);
	}

	public virtual GameObject FindClosestEnemy () {
		GameObject[] gos = GameObject.FindGameObjectsWithTag("enemy");
		GameObject closest = null; 
		var distance = Mathf.Infinity; 
		// Distance is measured from 1.5 units ahead in z, and squared lengths keep the same order
		// without a square root.
		var position = transform.position +  new Vector3(0,0,1.5f);
		
	 

		foreach (GameObject go in gos) 
		{ 
			var diff = go.transform.position - position; 
			var curDistance = diff.sqrMagnitude;
			
			if (curDistance < distance) { 
				
				closest = go; 
				distance = curDistance;
			}
		}
return closest;
	}
	
 

	void OnCollisionEnter (Collision collision) 
	{
		ContactPoint contact =collision.contacts[0];
		Quaternion rotation = Quaternion.FromToRotation( Vector3.up,contact.normal);
		Vector3 position = contact.point;
		
		if(smoke != null){
			Instantiate(smoke,position,rotation);
		}
	
		
		if(collision.gameObject.tag =="enemy")
			Destroy(gameObject);

	}
}
