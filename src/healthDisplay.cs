/*
 * Polls the player's healthScript every 0.1 seconds and shows its health. At zero or below, it
 * slows time to a tenth and invokes startAfter1second after 0.3 seconds. That sets displayRestart,
 * which makes OnGUI create the high-score object.
 */
using UnityEngine;

[System.Serializable]
public class healthDisplay : MonoBehaviour {
	public GameObject playerPlaneObject;
	public healthScript health;

	public bool displayRestart ;
	public GUISkin s1;
	GameObject pause;

	void Start () {

		displayRestart = false;
		// Restores the normal time scale, which this script drops to 0.1 on death, when the scene
		// starts again.
		Time.timeScale= 1.0f;
		if(playerPlaneObject == null)
			playerPlaneObject = GameObject.FindGameObjectWithTag("Player");
		
		health = playerPlaneObject.GetComponent("healthScript") as healthScript;
	}
	
	public virtual void update () {
	
		if(health.health <= 0){
			guiText.text = "  |Health| :: 0 ";
			Invoke("startAfter1second",0.3f);
			Time.timeScale = 0.1f;
	} 
		
		else{
			guiText.text = ("   |Health| :: " + health.health);
		}
		
		
		
	}

	public virtual void startAfter1second () {

		displayRestart = true;
	}
	public virtual void OnGUI () {
		GUI.skin = s1;
		
		// Instantiates the high-score prefab once restart is shown.
		if(displayRestart && pause == null){
			pause = (GameObject) Instantiate(Resources.Load("Hscores"));


		}
	}
	void Awake () {
		InvokeRepeating("update",0,0.1f);
	}
}
