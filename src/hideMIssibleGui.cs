using UnityEngine;

[System.Serializable]
public class hideMIssibleGui : MonoBehaviour {
	public float firstPos;
	public virtual void missileUpdate () {
	
		// While the missile is cooling down the icon is moved to x = 22.05, off screen; when ready
		// it returns to firstPos.
		if(playerPlaneControl.seekerTime <= 0){
			
			float xT = firstPos;
			Vector3 temp = transform.position;
			temp.x = xT;
			transform.position = temp;
		}

		else{
			float xT = 22.05f;
			Vector3 temp = transform.position;
			temp.x = xT;
			transform.position = temp;
		}

	}
	void Awake () {
		InvokeRepeating("missileUpdate",5,0.1f);
	}
}
