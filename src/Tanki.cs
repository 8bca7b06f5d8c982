/*
 * Tracks hits in totalFires. Once the count passes 5, it spawns an explosion at the tank and at
 * the helicopter, found by tag, and destroys both shortly after. While no Tanki-tagged object
 * exists, it sets timerStart2 on the GameMaster's SpawnResources, which starts the countdown that
 * respawns them.
 */
using UnityEngine;

public class Tanki : MonoBehaviour {
	
	
	public int totalFires;
	
	public float totalTime;
	public  bool timerStart;
	
	
	public GameObject explosionPrefab;
	
	public GameObject helicopter1;
	
	public GameObject tanki;
	
	void Start () {
		
		
		totalFires = 1;
		totalTime = 10;
		
		timerStart = false;
		
		explosionPrefab = (GameObject)Resources.Load("Explosion",typeof(GameObject));
	}
	
	void Update () {
		
		
		
		
		// Both objects are looked up by tag every frame because they are destroyed and respawned;
		// the lookup returns null when none exists.
		helicopter1 = GameObject.FindGameObjectWithTag("HeliCopter");
		
		tanki = GameObject.FindGameObjectWithTag("Tanki");
		
		
			if(timerStart == true)
		{
			
			
			totalTime = totalTime - Time.deltaTime;
			
			if(totalTime < 0)
			{
				
				totalTime = 10;
				
				timerStart =false;
				
			}
			
		}
		
		
		if(totalFires > 5)
		{
			
			transform.Translate(Vector3.up * Time.deltaTime );
			helicopter1.transform.Translate(-Vector3.up * Time.deltaTime );
			
			
			// Resetting the count to 0 makes this block run once per pass of the threshold.
			totalFires = 0;
			
			GameObject explosion1 =(GameObject)Instantiate(explosionPrefab,tanki.transform.position,tanki.transform.rotation);
			Destroy(explosion1,4);
			
			
			GameObject explosion2 = (GameObject)Instantiate(explosionPrefab,helicopter1.transform.position,helicopter1.transform.rotation);
			Destroy(explosion2,4);
			
			
			// The tank is removed 1.8 s after its explosion appears, and the helicopter 2.2 s
			// after.
			Destroy(tanki,1.8f);
			
			Destroy(helicopter1,2.2f);
			
			
			timerStart = true;
			
			
		}
		
		
		
		// While no tank exists, this sets timerStart2 every frame, so SpawnResources keeps its
		// respawn countdown going.
		if(GameObject.FindGameObjectWithTag("Tanki") == null)
		{
		
			GameObject.FindGameObjectWithTag("GameMaster").GetComponent<SpawnResources>().timerStart2 = true;
			
			
		}
		
		
	}
}
