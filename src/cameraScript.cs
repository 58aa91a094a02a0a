/*
 * Moves the camera forward until z -12.3, then shakes it and the GUI container by a random offset
 * while the static shakeAmount counts down. Both snap back when the shake ends. Other scripts set
 * shakeAmount to start a shake, and Escape returns to level 0.
 */
using UnityEngine;

[System.Serializable]
public class cameraScript : MonoBehaviour {
	[System.NonSerialized]
	 public static int shakeAmount = 0;
	private Vector3 originalPosition;
	public float speed = 0.01f ;
	public GameObject guiContainer;
	
	void Start () {

		originalPosition = new Vector3(0,1.668984f,-12.3f);
		shakeAmount = 0;
		if(guiContainer == null)
			guiContainer = GameObject.FindGameObjectWithTag("GUI");
	}
	public virtual void animateCamera (){
		if((transform.position.z <= -12.3f)){
			Vector3 temp = transform.position;
			temp.z += speed;
			transform.position = temp;}
	}
		
	void Update () {
	
		animateCamera();
		
		if(shakeAmount > 0)
		{
			// The offset scales with the remaining count: at 25, each axis moves at most 0.025.
			Vector3 newVector = new Vector3(Random.Range(-0.5f,0.5f),Random.Range(-0.5f,0.5f),Random.Range(-0.5f,0.5f))*0.002f*shakeAmount;
			transform.position = transform.position - newVector;
			guiContainer.transform.position =guiContainer.transform.position - newVector;
			shakeAmount--;
		}
		else
		{
			if(transform.position.z >= -12.3f)
			{
			transform.position = originalPosition ;
			guiContainer.transform.position = Vector3.zero;
			}
		}
		if (Input.GetKey(KeyCode.Escape)) {
			Application.LoadLevel(0);
			Time.timeScale = 1;
		}
		if(Input.GetKeyDown(KeyCode.S)){
			shakeAmount = 25;
		}
	}
}
