/*
 * Runs an enemy soldier that aims its MuzzlePoint child at the player every frame and, while the
 * RAIN AI working memory holds isAttack as true, fires one bulletEnemy prefab per cycle of roughly
 * one second. A countdown from 2 to 1 and the adInt latch together allow one shot per cycle.
 * HitBulletSoldier2 records a hit and credits the GameMaster's health bar and kill count. The next
 * Update then replaces the soldier with a ragdoll.
 */
using UnityEngine;

public class Soldier2Script : MonoBehaviour {

	private GameObject muzzlePoint;
	public GameObject bullet;
	public GameObject player;

	public GameObject playerRagdol;

	
	public int isDead;
	public float totalTime;

	public RAIN.Core.AIRig ai;

	public float totalTimeForBullet;

	public int adInt;

	public AudioClip fireSound;
	
	
	void Start () 
	{
		adInt = 1;
		
		
		player = GameObject.Find("Player");
		
		ai = gameObject.transform.root.GetComponentInChildren<RAIN.Core.AIRig>();
		
		
		isDead = 0;
		
		totalTime = 2.5f;
		
		totalTimeForBullet =2;
		
		
		bullet = (GameObject)Resources.Load("bulletEnemy",typeof(GameObject));
		
		playerRagdol = (GameObject)Resources.Load("Soldier2Ragdol",typeof(GameObject));
		
	}
		
	
	void Update () 
	{
		
		muzzlePoint = gameObject.transform.FindChild("MuzzlePoint").gameObject;
		
		
		totalTimeForBullet -= Time.deltaTime;
		
		// The countdown runs from 2 down to 1, so a cycle lasts about one second; wrapping also
		// sets adInt back to 1 so the next cycle can fire.
		if(totalTimeForBullet <1)
		{
			
			totalTimeForBullet = 2;
			
			adInt = 1;
			
			
		}
		
		
		muzzlePoint.transform.LookAt(player.transform.position);
		
		
		if(ai.AI.WorkingMemory.GetItem<bool>("isAttack") == true)
		{
			
			Debug.Log("Atackkkkkkkkkkkkkkkkkkkkkkkkkkkkkkkk");
			
			// A shot fires on the first attacking frame of a cycle; for example, at 60 fps the
			// timer reads about 1.983 right after a reset, and adInt then stays at 2 until the
			// timer wraps.
			if(totalTimeForBullet > 1 && totalTimeForBullet < 2 && adInt == 1)
			{
				
				adInt = 2;
				
				Debug.Log("Anima");
				
					
				// PlayerPrefs.GetInt returns 0 for a missing key, so the shot sound also plays
				// when Sound was never saved.
				if(PlayerPrefs.GetInt("Sound") == 0)
				{
					GetComponent<AudioSource>().PlayOneShot(fireSound);

				}	
			
				
				Instantiate(bullet,muzzlePoint.transform.position, muzzlePoint.transform.rotation);
				
				
				
			}
			
			
		}
		
		player = GameObject.FindGameObjectWithTag("Player");

		
		
	totalTime = totalTime - Time.deltaTime;
		
		if(totalTime < 1)
		{
			totalTime = 2.5f;
		
			
		}
		
		// isDead starts at 0, so any hit triggers this. Destroy with a delay of 0 still lets the
		// lines below run this frame, and the ragdoll spawns at the soldier's pose and is removed
		// after 5 seconds.
		if(isDead > 0)
		{
			
			Destroy(gameObject,0);
			
			GameObject soldierRagdol = (GameObject)Instantiate(playerRagdol,transform.position,transform.rotation);
			
			Destroy(soldierRagdol,5);

		
		}

		
	}
	
	
	

	public void HitBulletSoldier2()
	{
		
		isDead +=1;
		// Each call widens the progress rect by addingProgress and counts one kill, even when two
		// calls arrive before the next Update.
		GameObject.Find("GameMaster").GetComponent<HealthManager>().currentProgressR.width += GameObject.Find("GameMaster").GetComponent<HealthManager>().addingProgress;
		GameObject.Find("GameMaster").GetComponent<GameOverOrLevelCompleted>().totalDead +=1;
		
	}
	
	
	
}
