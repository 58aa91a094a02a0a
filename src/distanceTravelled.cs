/*
 * While the player's health is positive, shows the seconds since the level loaded as the distance
 * every 0.1 seconds, so the value freezes once the player dies.
 */
using UnityEngine;

[System.Serializable]
public class distanceTravelled : MonoBehaviour {
	public GameObject playerPlaneObject;
	public healthScript health;
	void Start () {
		
		if(playerPlaneObject == null)
			playerPlaneObject = GameObject.FindGameObjectWithTag("Player");
		
		health = playerPlaneObject.GetComponent("healthScript") as healthScript;
	}
	
	public virtual void update () {
		if(health.health > 0)
		guiText.text = ("  |DISTANCE| :: " + Mathf.RoundToInt(Time.timeSinceLevelLoad));
	}
	void Awake () {
		InvokeRepeating("update",0,0.1f);
	}
}
