/*
 * Spawns scenery and vehicles from Resources prefabs at tagged points, using three countdowns that
 * start at 10 seconds. The main timer runs once at start: drums and a container appear about 0.6 s
 * in, and a tank and a helicopter about 0.7 s in. Timers 1 and 2 stay idle until their start flags
 * are set from outside. Each then repeats one of those spawns about 8 seconds later and stops
 * itself. The once1 and once2 latches are shared across all three timers.
 */
using UnityEngine;


public class SpawnResources : MonoBehaviour {

	
    public GameObject drumPoint1;
	public GameObject drumPoint2;
	
	public GameObject drums;
	
	
	public GameObject container;
	public GameObject container_Point;
	
	
	public GameObject heliCopter_Point1;
	public GameObject tanki;
	
	
	
	
	public GameObject HeliCopter_Prefab;
	public GameObject tanki_prefab;
	
	

	
	public float totalTime;
	
	/// <summary>
	/// A value of 1 allows a spawn and 2 blocks it until some timer sets it back to 1; once1 guards
	/// the drums and container, and once2 guards the tank and helicopter.
	/// </summary>
	public int once1;
	public int once2;
	
	
	public bool timerStart;
	
	
	
	
	public bool timerStart1;
	public float totalTime1;
	
	public bool timerStart2;
	public float totalTime2;
	
	
	
	
	
	void Start () {
		
		timerStart1 = false;
		
		timerStart2 = false;
		
		totalTime1 = 10;
		
		totalTime2 = 10;
		
		
		
		// Only the main timer starts running; timerStart1 and timerStart2 stay false until
		// something sets them.
		timerStart = true;
		
		once1 = 1;
		
		once2 = 1;
		
		totalTime = 10;
	
		drumPoint1 = GameObject.FindGameObjectWithTag("Drums1_Point");
		
		drumPoint2 = GameObject.FindGameObjectWithTag("Drums2_Point");
		
		container_Point = GameObject.FindGameObjectWithTag("Container_Point");
		
		heliCopter_Point1 = GameObject.FindGameObjectWithTag("HeliCopter_Point1");
		
		
		tanki = GameObject.FindGameObjectWithTag("Tanki_Point");
		
		drums = (GameObject)Resources.Load("Drums",typeof(GameObject));
		
		container = (GameObject)Resources.Load("Container_Prefab",typeof(GameObject));
		
		
		
		tanki_prefab = (GameObject)Resources.Load("Tanki_Prefab",typeof(GameObject));
		
		HeliCopter_Prefab = (GameObject)Resources.Load("HeliCopter_Prefab",typeof(GameObject));
		
		
	}
	
	
	void Update () {
		
		
		
		
		if(timerStart == true)
		{
			
			
			totalTime = totalTime - Time.deltaTime;
			
			// After 10 s the main timer stops and rearms once1. It only runs again if timerStart
			// is set.
			if(totalTime < 0)
			{
				timerStart = false;
				
				totalTime = 10;
		
				once1 = 1;
				
			}
			
			
			
			// This window covers 9.3 down to 9 s remaining, which is 0.7 to 1 s after the start.
			if(totalTime < 9.3f && totalTime > 9 && once2 == 1)
			{
				
				once2 = 2;
				
				Instantiate(tanki_prefab,tanki.transform.position,tanki.transform.rotation);
				Instantiate(HeliCopter_Prefab,heliCopter_Point1.transform.position,heliCopter_Point1.transform.rotation);
				
				
			}
			
			
			
			
			
			
			// About 8.1 s in, once2 is rearmed so timer 2 can spawn the tank and helicopter later.
			if(totalTime > 1.8f && totalTime < 1.9f )
			{
				
				once2 = 1;
				
				
			}
			
			
			
			// This window covers 9.4 down to 9.3 s remaining and comes before the tank window, so
			// the drums and container spawn first.
			if(totalTime < 9.4f && totalTime > 9.3f && once1 == 1)
			{
				
				
				once1 = 2;
				
				Instantiate(drums,drumPoint1.transform.position,drumPoint1.transform.rotation);
				Instantiate(container,container_Point.transform.position,container_Point.transform.rotation);
				
				
				
			}
			
			
			
			
			
			
		}
		
		if(timerStart1 == true)
		{
			
			totalTime1 = totalTime1 - Time.deltaTime;
			
			// The reset check runs before the spawn check. A frame that lands in (1.9, 2) spawns
			// first, and a later frame under 1.8 stops the timer. Counting from 10 to 2 takes 8
			// seconds.
			if(totalTime1 < 1.8f)
			{
				
				totalTime1 = 10;
				once1 = 1;
				timerStart1 = false;
				
				
			}
			
			if(totalTime1 > 1.9f && totalTime1 < 2 && once1 == 1)
			{
				
				
				once1 = 2;
				Instantiate(drums,drumPoint1.transform.position,drumPoint1.transform.rotation);
				Instantiate(container,container_Point.transform.position,container_Point.transform.rotation);
				
			}
			
		}
		
		
		
		
		
		if(timerStart2 == true)
		{
			
			totalTime2 = totalTime2 - Time.deltaTime;
			
			if(totalTime2 < 1.8f)
			{
				
				totalTime2 = 10;
				once2 = 1;
				timerStart2 = false;
				
				
			}
			
			// This repeats the tank and helicopter spawn about 8 s after timer 2 starts; the block
			// above then stops the timer and rearms once2.
			if(totalTime2 > 1.8f && totalTime2 < 2 && once2 == 1)
			{
				
				
				once2 = 2;
				
            	Instantiate(tanki_prefab,tanki.transform.position,tanki.transform.rotation);
				Instantiate(HeliCopter_Prefab,heliCopter_Point1.transform.position,heliCopter_Point1.transform.rotation);
				
				
			}
			
			
		}
		
		
	}
}
