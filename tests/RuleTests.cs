/*
 * Checks edge cases that the jobs depend on: two hits in one frame, the saved Sound setting,
 * soldiers with no attack flag, a tank that leaves the ground or gets no input, and the respawn
 * timers once no tank is left. Each test starts from the empty scene that SceneTest's constructor
 * leaves and times its steps in whole frames of 0.02 s.
 */
using UnityEngine;
using Xunit;

/// <summary>The rules and branches that the jobs rest on, beyond each job's own test.</summary>
public class RuleTests : SceneTest
{
	[Fact]
	public void TwoHitsInOneFrameStillKillTheSoldier()
	{
		Example.GameMaster();
		Example.Player();
		SoldierScript soldier = Example.Soldier<SoldierScript>("Soldier", new Vector3(0, 0, 20));
		// One frame first, so that Start has run before the two hits.
		Play(0.02f);
		soldier.HitBullet();
		soldier.HitBullet();
		Play(0.02f);
		Assert.Null(GameObject.Find("Soldier"));
		Assert.Equal(1, Count("SoldierRagdol(Clone)"));
	}

	[Fact]
	public void SoldiersShootSilentlyWithSoundOffAndNotAtAllWithoutAttack()
	{
		PlayerPrefs.SetInt("Sound", 1);
		Example.Player();
		SoldierScript quiet = Example.Soldier<SoldierScript>("Quiet", new Vector3(0, 0, 20));
		Example.Attack(quiet, true);
		// These two never get isAttack set, so GetItem gives false for them; only the soldier
		// named Quiet may fire in the 0.5 s.
		Example.Soldier<SoldierScript>("Idle", new Vector3(10, 0, 20));
		Example.Soldier<Soldier2Script>("Idle2", new Vector3(20, 0, 20));
		Play(0.5f);
		Assert.Equal(1, Count("bulletEnemy(Clone)"));
		Assert.Equal(quiet.transform.FindChild("MuzzlePoint").position, GameObject.Find("bulletEnemy(Clone)").transform.position);
		Assert.Equal(0, quiet.GetComponent<AudioSource>().oneShots);
	}

	[Fact]
	public void AirborneTankKeepsItsLastSpeedForAThousandFramesWithoutSoundOrSmoke()
	{
		TankControl tank = Example.Player();
		Input.axes["Vertical"] = 1;
		Play(0.02f);
		foreach (WheelCollider wheel in new[] { tank.wheel1, tank.wheel2, tank.wheel3, tank.wheel4, tank.wheelmid1, tank.wheelmid2 })
			wheel.isGrounded = false;
		Input.axes["Vertical"] = 0;
		// The single grounded frame moved 0.2, and the tank must keep 10 units a second in the air
		// with no input. After 1050 airborne frames it reads 200.2 rather than 210.2, so the
		// motion stops after a thousand of them.
		Play(1);
		Assert.Equal(10.2f, tank.transform.position.z, 2);
		Assert.False(tank.GetComponent<AudioSource>().isPlaying);
		Assert.False(tank.smokeL.GetComponent<ParticleEmitter>().emit || tank.smokeR.GetComponent<ParticleEmitter>().emit);
		Play(20);
		Assert.Equal(200.2f, tank.transform.position.z, 1);
	}

	[Fact]
	public void GroundedTankWithNoInputStopsSoundAndSmoke()
	{
		TankControl tank = Example.Player();
		Input.axes["Vertical"] = 1;
		Play(0.02f);
		Input.axes["Vertical"] = 0;
		Play(0.02f);
		// The single frame with input moved 0.2 and the frame without added nothing, so a grounded
		// tank does not coast.
		Assert.Equal(0.2f, tank.transform.position.z, 3);
		Assert.False(tank.GetComponent<AudioSource>().isPlaying);
		Assert.False(tank.smokeL.GetComponent<ParticleEmitter>().emit || tank.smokeR.GetComponent<ParticleEmitter>().emit);
	}

	[Fact]
	public void WithNoTankLeftTankiAsksForARespawnAndEachTimerRespawnsOnce()
	{
		SpawnResources spawner = Example.GameMaster().GetComponent<SpawnResources>();
		Play(10.5f);
		Assert.False(spawner.timerStart2);
		int tanks = Count("Tanki_Prefab(Clone)"), helicopters = Count("HeliCopter_Prefab(Clone)");
		// Destroy queues these tanks, and they leave the scene only at the end of the next frame;
		// Play(0.04f) therefore gives the scripts a second frame in which no tank is left.
		foreach (GameObject tank in Scene.objects.FindAll(o => o.tag == "Tanki")) Object.Destroy(tank);
		spawner.timerStart1 = true;
		Play(0.04f);
		Assert.True(spawner.timerStart2);
		Play(8.3f);
		Assert.Equal(1, Count("Tanki_Prefab(Clone)"));
		Assert.Equal(helicopters + 1, Count("HeliCopter_Prefab(Clone)"));
		Assert.Equal(2, Count("Drums(Clone)"));
		Assert.Equal(2, Count("Container_Prefab(Clone)"));
		Assert.False(spawner.timerStart1 || spawner.timerStart2);
	}
}
