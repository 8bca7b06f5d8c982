/*
 * Drives the player's tank from the Vertical and Horizontal input axes while any of its six wheel
 * colliders touches ground. It moves forward up to 10 units per second and turns up to 50 degrees
 * per second. The looping engine sound and the two smoke emitters are on while there is input and
 * off when idle. In the air, steering is ignored and the last forward speed is kept, with smoke
 * and sound off.
 */
using UnityEngine;

public class TankControl : MonoBehaviour {

	float lastSpeed;
	/// <summary>
	/// The string "true" or "false" records whether the engine sound has been started, so Play is
	/// called once rather than restarting on every frame.
	/// </summary>
	private string playing = "false";
	
	public WheelCollider wheel1;
	public WheelCollider wheel2;
	public WheelCollider wheel3;
	public WheelCollider wheel4;
	public WheelCollider wheelmid1;
	public WheelCollider wheelmid2;
	

	
	private float speed = 10.0f;
	private float rotate = 50.0f;
	
	public GameObject smokeL;
	public GameObject smokeR;
	
	
	private float airborneFrames;
	
	public AudioClip runningSound;
	
	
	
	
	void Start () {
	
	
	
	}
	
	void Update () {
	
	
	// One grounded wheel out of the six is enough to count the tank as on the ground.
	if(wheel1.isGrounded == true || wheel2.isGrounded == true || wheel3.isGrounded == true || wheel4.isGrounded == true || wheelmid1.isGrounded == true || wheelmid2.isGrounded == true)
	{
		
		airborneFrames =0;
		
		// For example, a full forward axis of 1 gives 10 units per second, and a full horizontal
		// axis gives 50 degrees per second.
		float translation = (Input.GetAxis("Vertical") * speed);
		 transform.Translate(0,0,translation * Time.deltaTime);
		 
		 
		 float rotation = (Input.GetAxis("Horizontal") * rotate);
        transform.Rotate(0, rotation * Time.deltaTime, 0);
		
		
		
		
		
		if(Input.GetAxis("Vertical") != 0)
		{
			
			if(playing == "false")
			{
				
				GetComponent<AudioSource>().Play();
				playing = "true";
				
			}
			
			
			
			
			
			
			smokeL.GetComponent<ParticleEmitter>().emit = true;
			smokeR.GetComponent<ParticleEmitter>().emit = true;
			
			// The speed is kept in units per second so the airborne branch can keep translating at
			// it.
			lastSpeed = translation;
		}
		
		else
		{
			
			
			// Turning in place stores a speed of zero, so leaving the ground while only turning
			// carries no forward drift.
			lastSpeed = 0;
			
			
			if(Input.GetAxis("Horizontal") != 0)
			{
				
					if(playing == "false")
			{
				
				
				GetComponent<AudioSource>().Play();
				playing = "true";
				
			}
			
			
			
				
				
				smokeL.GetComponent<ParticleEmitter>().emit = true;
				smokeR.GetComponent<ParticleEmitter>().emit = true;
				
				
			}else
			{
				
			GetComponent<AudioSource>().Stop();
			playing = "false";
				
				
				smokeL.GetComponent<ParticleEmitter>().emit = false;
				smokeR.GetComponent<ParticleEmitter>().emit = false;
				
				
			}
			
			
			
			
			
		}
		
		
	}else
	{
		
		smokeL.GetComponent<ParticleEmitter>().emit = false;
				smokeR.GetComponent<ParticleEmitter>().emit = false;
		
	
	// In the air the tank keeps its last speed for up to 1000 frames.
	if(airborneFrames <1000)
	{
	transform.Translate(0,0,lastSpeed * Time.deltaTime);
	airborneFrames +=1;
	}
		// The sound stops and the playing flag resets on every airborne frame, so landing with
		// input starts the sound again.
		GetComponent<AudioSource>().Stop();
			playing = "false";
		
		
	}
	
	
	
	
	
	}
}
