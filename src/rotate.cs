/*
 * Spins its object about the world up axis at 10 degrees per second.
 */
using UnityEngine;

public class rotate : MonoBehaviour {

	void Start () {
	
	}
	
	void Update () {
	
		transform.Rotate(Vector3.up*Time.deltaTime*10.0f, Space.World);
	}
}
