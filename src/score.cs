/*
 * Adds a point each half second while healthScript.finals is 0 and shows the total every 0.1
 * seconds; Start resets both statics.
 */
using UnityEngine;

[System.Serializable]
public class score : MonoBehaviour {
	[System.NonSerialized]
	public static int points =0;
	
	void Start () {
	
		points = 0;
		healthScript.finals = 0;
	}
	
	public virtual void update () {
	
			guiText.text = ("  |Score| :: " + points );
	}
	public virtual void puntuacion () {
	
		if(healthScript.finals == 0) points +=1;
	}
	void Awake () {
		InvokeRepeating("update",0,0.1f);
		InvokeRepeating ("puntuacion",0.5f,0.5f);
	}
}
