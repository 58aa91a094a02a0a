/*
 * Each frame sets the shared position to the offset, in radii from centre, of the last touch
 * inside the circle, or zero.
 */
using UnityEngine;

[System.Serializable]
public class Joystick : MonoBehaviour {
	public static Vector2 position;
	public Vector2 centre = new Vector2(100,100);
	public float radius = 80;

	void Update () {
		position = new Vector2(0,0);
		foreach (Touch touch in Input.touches) {
			Vector2 offset = new Vector2((touch.position.x - centre.x)/radius, (touch.position.y - centre.y)/radius);
			if(offset.x*offset.x + offset.y*offset.y <= 1)
				position = offset;
		}
	}
}
