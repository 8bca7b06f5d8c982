/*
 * On start, spawns one Marine prefab from Resources at this object's position and rotation.
 */
using UnityEngine;

public class spawn : MonoBehaviour {

	void Start () {
	
	Instantiate((GameObject)Resources.Load("_prefabs/Marine",typeof(GameObject)),this.transform.position,this.transform.rotation);
	}
	
	void Update () {
	
	}
}
