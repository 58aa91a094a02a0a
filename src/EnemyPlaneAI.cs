/*
 * Flies one enemy plane forward, eases its height toward the player, and sets its roll and yaw
 * from the player's x. It reads the player through the static playerPlaneControl.playerTransform.
 * A repeating invoke fires pairs of bullets aimed at the player, and the plane destroys itself
 * after eight seconds or once it passes z -13.
 */
using UnityEngine;

[System.Serializable]
public class EnemyPlaneAI : MonoBehaviour {
	public GameObject bullet;
	public Transform playerTrans;
	public Transform leftGunPosition,rightGunPosition;
	public int numberOfBullectRounds = 1;

	private float yVelocity = 0.0f;	
	void Start () {


		Destroy(gameObject,8);
	}

	void Update () {
		transform.Translate(Vector3.forward*(Time.deltaTime*2.5f),Space.Self);	


		if(playerPlaneControl.playerTransform!=null){
			playerTrans = playerPlaneControl.playerTransform;
			// yVelocity keeps the damping speed between frames, so it must stay a field.
			float yPosition = Mathf.SmoothDamp(transform.position.y,playerTrans.position.y,ref yVelocity,1);
			Vector3 tempPosition = transform.position;
			tempPosition.y = yPosition;
			transform.position = tempPosition;


			// A player at x 0.4 gives a roll of 8 degrees.
			float zRotation =(playerTrans.position.x)*20;
			Quaternion tempRotation = transform.rotation;
			Vector3 tempRotationEuler = tempRotation.eulerAngles;
			tempRotationEuler.z = zRotation;
			tempRotation.eulerAngles = tempRotationEuler;
			transform.rotation = tempRotation;		
		
		
			// This is added on top of the current yaw, so with the player at x 0.4 the heading
			// drifts 0.06 degrees each frame.
			float yRotation = (transform.rotation.eulerAngles.y - (playerTrans.position.x)*0.15f);
			tempRotation = transform.rotation;
			
			tempRotationEuler = tempRotation.eulerAngles;
			tempRotationEuler.y = yRotation;
			tempRotation.eulerAngles = tempRotationEuler;
			transform.rotation = tempRotation;
		}		
		if(transform.position.z < -13){

			Destroy(gameObject);
		}		
	}
	
	void shoot () {
		Debug.Log ("enemy is firing bullets");
		// The loop runs numberOfBullectRounds times, so the default of 1 fires one pair per volley.
		for (var i = 0; i < numberOfBullectRounds; i++) {
			GameObject instantiatedBulletLeft = (GameObject) Instantiate(bullet);
			
			instantiatedBulletLeft.transform.position = leftGunPosition.transform.position;
			instantiatedBulletLeft.transform.rotation = transform.rotation;
			
			GameObject instantiatedBulletRight = (GameObject) Instantiate(bullet);
			
			instantiatedBulletRight.transform.position = rightGunPosition.transform.position;
			instantiatedBulletRight.transform.rotation = transform.rotation;
			
			instantiatedBulletRight.transform.LookAt(playerPlaneControl.playerTransform);
			instantiatedBulletLeft.transform.LookAt(playerPlaneControl.playerTransform);		
		}
	}
			
	void Awake () {
		// Fires at once, then every 0.7 seconds until the plane is destroyed.
		InvokeRepeating("shoot",0,0.7f); // Funtion, delay, time between
	}
}
