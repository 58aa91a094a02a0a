using UnityEngine;

[System.Serializable]
public class score : MonoBehaviour {
	[System.NonSerialized]
	public static int b =0;
	
	void Start () {
	
		b = 0;
		healthScript.finals = 0;
	}
	
	public virtual void update () {
	
			guiText.text = ("  |Score| :: " + b );
	}
	public virtual void puntuacion () {
	
		// Adds one point every half second until the player dies.
		if(healthScript.finals == 0) b +=1;
	}
	void Awake () {
		InvokeRepeating("update",0,0.1f);
		InvokeRepeating ("puntuacion",0.5f,0.5f);
	}
}
