/*
 * Runs an enemy soldier that aims its MuzzlePoint child at the player and, while the RAIN AI
 * working memory flag isAttack is true, fires one bulletEnemy prefab per countdown cycle of about
 * one second, using adInt as a once-per-cycle latch. isDead starts at 1. HitBullet raises it and
 * credits the GameMaster's health bar and kill count. The next Update sees a value of 2 or more
 * and swaps the soldier for a SoldierRagdol instance that lasts 4 seconds.
 */
using UnityEngine;

public class SoldierScript : MonoBehaviour {

	public Transform firePoint;

	private GameObject muzzlePoint;
	public GameObject bullet;
	public GameObject player;
	
		public GameObject SoldierRagdol;

	

		
	public float totalTime;
	public int isDead;
	
	
	public RAIN.Core.AIRig ai;
	
	public float totalTimeForBullet;
	
	public int adInt;
	
	
	public  AudioClip fireSound;
	
	
	void Start () 
	{
		adInt = 1;
		
		
		player = GameObject.Find("Player");
		
	ai = gameObject.transform.root.GetComponentInChildren<RAIN.Core.AIRig>();
		
		
		isDead = 1;
		
		totalTime = 2.5f;
		
		totalTimeForBullet =2;
		
		
		bullet = (GameObject)Resources.Load("bulletEnemy",typeof(GameObject));
		
	}
		
	
	void Update () 
	{
		
		
		muzzlePoint = gameObject.transform.FindChild("MuzzlePoint").gameObject;
		
		
		totalTimeForBullet -= Time.deltaTime;
		
		// On each wrap the timer is reset to 2 and adInt is rearmed, so the fire window (1, 2)
		// opens again for one shot.
		if(totalTimeForBullet <1)
		{
			
			totalTimeForBullet = 2;
			
			adInt = 1;
			
			
		}
		
		
		muzzlePoint.transform.LookAt(player.transform.position);
		
		
		if(ai.AI.WorkingMemory.GetItem<bool>("isAttack") == true)
		{
			
			// Only the first attacking frame of a cycle fires, because adInt stays at 2 until the
			// next wrap.
			if(totalTimeForBullet > 1 && totalTimeForBullet < 2 && adInt == 1)
			{
				
				adInt = 2;
				
				Debug.Log("Anima");
				
					
				if(PlayerPrefs.GetInt("Sound") == 0)
				{
					GetComponent<AudioSource>().PlayOneShot(fireSound);

				}	
			
				
				Instantiate(bullet,muzzlePoint.transform.position, muzzlePoint.transform.rotation);
				
				
				
			}
			
			
		}
		
		player = GameObject.FindGameObjectWithTag("Player");
		
		
		// The ragdoll prefab is loaded every frame here rather than in Start, and the death branch
		// below depends on it being set before Instantiate.
		SoldierRagdol =  (GameObject)Resources.Load("SoldierRagdol",typeof(GameObject));
		
		
		totalTime = totalTime - Time.deltaTime;
		
		if(totalTime < 1)
		{
			totalTime = 2.5f;
		
			
		}
		
		// A value of 1 means alive; 2 or more (one hit or several before this Update) triggers death.
		if(isDead == 1)
		{
			
		}else if (isDead >= 2)
		{
			
			
			// The ragdoll copies the soldier's current position and rotation and is removed 4
			// seconds later.
			GameObject soldierRagdol =	(GameObject)Instantiate(SoldierRagdol,transform.position,transform.rotation);
			
			
			Destroy(soldierRagdol,4);
			// Destruction waits until the end of the frame, so muzzlePoint can still be
			// deactivated on the next line.
			Destroy(gameObject);
			
			
			muzzlePoint.SetActive(false);
			
			
		}
		
		
		
	}
	
	
	public void HitBullet()
	{
		
		// Hits only add to the count; the death swap happens in the next Update.
		isDead +=1;
		
		GameObject.Find("GameMaster").GetComponent<HealthManager>().currentProgressR.width += GameObject.Find("GameMaster").GetComponent<HealthManager>().addingProgress;
		GameObject.Find("GameMaster").GetComponent<GameOverOrLevelCompleted>().totalDead +=1;
		
	}
	
	
	
}
