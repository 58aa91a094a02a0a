/*
 * Removes the object after six seconds, jittering its position every 0.1 seconds from the third
 * second on.
 */
using UnityEngine;

[System.Serializable]
public class destroyObjectafterxseconds : MonoBehaviour {
	void Start () {
	
		Destroy(gameObject,6);
	}
	
	public virtual void shake()
	{
			Vector3 newVector = new Vector3(Random.Range(-0.5f,0.5f),Random.Range(-0.5f,0.5f),Random.Range(-0.5f,0.5f))*0.002f*25;
			transform.position = transform.position - newVector;
	}
	void Awake () {
		InvokeRepeating("shake",3,0.1f);
	}
}
