/*
 * Destroys any object that Unity reports colliding with this one.
 */
using UnityEngine;

[System.Serializable]
public class DestroyObjects : MonoBehaviour {
	void OnCollisionEnter (Collision collision) {
			Destroy (collision.gameObject);
	}
}
