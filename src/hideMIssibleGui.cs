/*
 * Every 0.1 seconds from the fifth second, places this icon at firstPos while
 * playerPlaneControl.seekerTime is zero or less, and at x 22.05 otherwise.
 */
using UnityEngine;

[System.Serializable]
public class hideMIssibleGui : MonoBehaviour {
	public float firstPos;
	public virtual void missileUpdate () {
	
		if(playerPlaneControl.seekerTime <= 0){
			
			Vector3 temp = transform.position;
			temp.x = firstPos;
			transform.position = temp;
		}

		else{
			Vector3 temp = transform.position;
			temp.x = 22.05f;
			transform.position = temp;
		}

	}
	void Awake () {
		InvokeRepeating("missileUpdate",5,0.1f);
	}
}
