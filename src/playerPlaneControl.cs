/*
 * Steers the player plane from keys, the Joystick or the mouse, clamps it to a small box, tilts it
 * and the camera, and fires. Each frame it publishes its transform through the static
 * playerTransform that enemies read. Frame counters pace firing: bulletTime spaces gun pairs, and
 * the static seekerTime, also read by the missile icon, gates missiles.
 */
using UnityEngine;

[System.Serializable]
public class playerPlaneControl : MonoBehaviour {
	public float movement =0;
	public float movementUp = 0;
	public GameObject bullet;
	public GameObject seeker;
	public int bulletWaitTime = 10;
	private int bulletTime = 0;
	public int seekerWaitTime = 50;
	[System.NonSerialized]
	public static int seekerTime = 0;
	public bool isMouse;
	public bool isMobile;
	public AudioSource shootaudio;
	public Transform leftGunPos,rightGunPos;
	public GUITexture missile;
	public GUITexture machine;
	[System.NonSerialized]
	public static Transform playerTransform;
	private float smoothVelocity = 0.0f;
	
	void Start () {
		seekerTime = 0;
		Screen.orientation = ScreenOrientation.LandscapeRight;
		if(missile==null)
		{
			missile = GameObject.Find("GuiObjects/missileGUi").guiTexture;
		}
		if(machine == null)
		{
			machine = GameObject.Find("GuiObjects/MACHINEgUN").guiTexture;
		}
	}
	

	void Update () {
			playerTransform = transform;
		// Keys or the joystick nudge the position by 0.01 per frame, so holding one for 40 frames
		// moves from the centre to the 0.4 limit.
		if(Input.GetKey(KeyCode.LeftArrow) ||Input.GetKey(KeyCode.A) ||Joystick.position.x <= -0.1f)
			movement-=	0.01f;
		if(Input.GetKey(KeyCode.RightArrow) ||Input.GetKey(KeyCode.D) ||Joystick.position.x >= 0.1f )
			movement+= 0.01f;
		if(Input.GetKey(KeyCode.UpArrow)||Joystick.position.y >= 0.1f )
			movementUp+= 0.01f;
		if(Input.GetKey(KeyCode.DownArrow)||Joystick.position.y <= -0.1f)
			movementUp-= 0.01f;

	 
		if(isMouse)
			movement = Input.mousePosition.x /Screen.width -0.5f;

		if(isMobile){
			isMouse = false;
		}

		movement = Mathf.Clamp(movement,-0.4f,0.4f);
		movementUp = Mathf.Clamp(movementUp,1.462245f,1.61f);

		transform.position = new Vector3(movement,transform.position.y,transform.position.z);
		transform.position = new Vector3(transform.position.x,movementUp,transform.position.z);
		// Smooths toward the clamped offset plus a small random jitter, which gives a slight
		// wobble.
		float zAngle = Mathf.SmoothDampAngle(transform.rotation.z,movement+Random.Range(-0.015f,0.015f),ref smoothVelocity, 0.2f); 
		transform.rotation = Quaternion.Euler(transform.rotation.x, transform.rotation.y, zAngle);
		Camera.main.transform.rotation = Quaternion.Euler(Camera.main.transform.rotation.x, Camera.main.transform.rotation.y, transform.rotation.z*-0.2f);
		shoot();
	}

	void shoot () {


		bool missileBool = false;
		bool machineGun = false;

		// Each touch sets only the flag of the icon it hits.
		foreach (Touch touch in Input.touches) {
			if (missile.HitTest(touch.position))
			{
				missileBool= true;
			}
			else if (machine.HitTest(touch.position))
			{
				machineGun = true;
			}

		}




		if(Input.GetKey(KeyCode.Space)|| machineGun){

			if(!shootaudio.isPlaying)
			shootaudio.Play();

		// With the default wait of 10, a pair fires on every eleventh frame the gun is held.
		if(bulletTime >=bulletWaitTime){
			GameObject bulletLeft  =(GameObject) Instantiate(bullet);
			bulletLeft.transform.position = leftGunPos.position;
			GameObject bulletRight  =(GameObject) Instantiate(bullet);
			bulletRight.transform.position = rightGunPos.position;
			bulletTime = 0;
		}
		else bulletTime++;
		} 

		else shootaudio.Pause();

		if(Input.GetKey(KeyCode.W)|| missileBool){

			// Firing resets the count to seekerWaitTime, and it then drops by one on each frame
			// without a fire request, so with 50 a missile is ready 50 idle frames later.
			if(seekerTime <= 0){
				GameObject seek = (GameObject) Instantiate(seeker);
				seek.transform.position = transform.position + new Vector3(0,-0.02f,0.1f);
				seekerTime = seekerWaitTime;
			}
		} else seekerTime--;
	}
}
