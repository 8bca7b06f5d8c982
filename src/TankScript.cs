/*
 * Turns this object on the horizontal plane toward the player position captured in Start, blending
 * by Time.deltaTime*5 per frame. The height is flattened to this object's own, and the player's
 * later moves are not followed.
 */
using UnityEngine;

public class TankScript : MonoBehaviour {
	
	public GameObject player;
	
	public Vector3 targetPosition;
	
	
	void Start () {
	
		
		player =GameObject.FindGameObjectWithTag("Player");
		
		targetPosition = player.transform.position;
		
		
	}
	
	void Update () {
	
	
	
	targetPosition.y = transform.position.y;

     Quaternion targetRotation = Quaternion.LookRotation((targetPosition - transform.position).normalized);
		
     transform.rotation = Quaternion.Lerp(transform.rotation, targetRotation, Time.deltaTime *5);
	
	
	
	}
}
