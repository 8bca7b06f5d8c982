/*
 * Plays small scenes built by Example's builders and checks what each game script does over timed
 * frames: positions, headings, spawned and destroyed objects found by name, sounds and counters.
 * SceneTest's constructor empties the static scene, input axes and PlayerPrefs before each test.
 * Its Play runs whole frames of Example.FrameTime, so every time in a test is a multiple of 0.02 s
 * counted from a clock that Scene.Clear reset to zero. All tests share that static state, which is
 * why the assembly turns off parallel test runs.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test lays out a scene of its own with the example's builders and plays it through Scene.Play.</summary>
public abstract class SceneTest
{
	/// <summary>
	/// xUnit makes a new instance for each test, so this runs before every test; without it,
	/// objects, pending destroys, axes and saved ints left by the previous test would carry over.
	/// </summary>
	protected SceneTest()
	{
		Scene.Clear();
		Input.axes.Clear();
		PlayerPrefs.DeleteAll();
	}

	protected static void Play(float seconds)
	{
		// Rounding keeps float error in the quotient from adding a frame: Play(1.04f) runs exactly
		// 52 frames, and Play(1) runs 50.
		for (int frame = 0; frame < Math.Round(seconds / Example.FrameTime); frame++) Scene.Play(Example.FrameTime);
	}

	/// <summary>
	/// Matches the exact name and counts inactive objects too, but only objects still in the scene
	/// list, so destroyed objects and assets from Resources.Load are not counted.
	/// </summary>
	protected static int Count(string name) => Scene.objects.Count(o => o.name == name);
}

public class JobTests : SceneTest
{
	/// <summary>
	/// The spinner starts rolled 90 degrees about Z; after 50 frames it must head 10 degrees with
	/// its forward still level, which holds only if it turns about the world up axis rather than
	/// its own.
	/// </summary>
	[Fact]
	public void SpinnerTurnsTenDegreesASecondAboutTheWorldUp()
	{
		Transform spinner = Example.Make("Spinner").AddComponent<rotate>().transform;
		spinner.rotation = Quaternion.Euler(0, 0, 90);
		Play(1);
		Assert.Equal(10, Example.Heading(spinner), 1);
		Assert.Equal(0, (spinner.rotation * Vector3.forward).y, 3);
	}

	[Fact]
	public void SpawnerPutsOneMarineAtItsPlace()
	{
		Transform spawner = Example.Make("Spawner", position: new Vector3(1, 2, 3)).AddComponent<spawn>().transform;
		Play(1);
		GameObject marine = GameObject.Find("Marine(Clone)");
		Assert.Equal(1, Count("Marine(Clone)"));
		Assert.Equal(spawner.position, marine.transform.position);
	}

	/// <summary>
	/// The player at (10, 5, 0) lies 90 degrees from +Z. One frame may turn the tank only 5 to 15
	/// degrees of that. After the player moves to (-10, 0, 0), at -90 degrees, the tank still ends
	/// at 90 degrees and level, despite the player's height of 5.
	/// </summary>
	[Fact]
	public void EnemyTankTurnsFlatTowardWhereThePlayerStoodAtStart()
	{
		GameObject player = Example.Make("Player", "Player", position: new Vector3(10, 5, 0));
		Transform tank = Example.Make("Tank").AddComponent<TankScript>().transform;
		Play(0.02f);
		Assert.InRange(Example.Heading(tank), 5, 15);
		player.transform.position = new Vector3(-10, 0, 0);
		Play(2);
		Assert.Equal(90, Example.Heading(tank), 1);
		Assert.Equal(0, (tank.rotation * Vector3.forward).y, 3);
	}

	/// <summary>
	/// Play(1) first lets the resources spawn. Counting from the frame that reads the six fires: by
	/// 1.82 s the tank is gone but the helicopter is not, by 2.22 s both are gone, and by 4.02 s
	/// both explosions are gone.
	/// </summary>
	[Fact]
	public void SixFiresBlowUpTheTankAndTheHelicopter()
	{
		Tanki tanki = Example.GameMaster().GetComponent<Tanki>();
		Play(1);
		tanki.totalFires = 6;
		Play(0.02f);
		Assert.Equal(2, Count("Explosion(Clone)"));
		Assert.Equal(0, tanki.totalFires);
		Assert.True(tanki.timerStart);
		Play(1.8f);
		Assert.Null(GameObject.FindGameObjectWithTag("Tanki"));
		Assert.NotNull(GameObject.FindGameObjectWithTag("HeliCopter"));
		Play(0.4f);
		Assert.Null(GameObject.FindGameObjectWithTag("HeliCopter"));
		Play(1.8f);
		Assert.Equal(0, Count("Explosion(Clone)"));
	}

	[Fact]
	public void SceneStartSpawnsEachResourceOnceAtItsPoint()
	{
		Example.GameMaster();
		Play(2);
		foreach (var (name, point) in new[] { ("Drums", "Drums1_Point"), ("Container_Prefab", "Container_Point"), ("Tanki_Prefab", "Tanki_Point"), ("HeliCopter_Prefab", "HeliCopter_Point1") })
		{
			Assert.Equal(1, Count(name + "(Clone)"));
			Assert.Equal(GameObject.Find(point).transform.position, GameObject.Find(name + "(Clone)").transform.position);
		}
	}

	/// <summary>
	/// One second at full Vertical moves 10 units, that is 0.2 per frame. One second of Horizontal
	/// alone then turns 50 degrees without moving, with the sound and both smoke emitters still on.
	/// </summary>
	[Fact]
	public void PlayerTankDrivesAndTurnsWithSoundAndSmoke()
	{
		TankControl tank = Example.Player();
		Input.axes["Vertical"] = 1;
		Play(1);
		Assert.Equal(10, tank.transform.position.z, 3);
		Input.axes["Vertical"] = 0;
		Input.axes["Horizontal"] = 1;
		Play(1);
		Assert.Equal(10, tank.transform.position.z, 3);
		Assert.Equal(50, Example.Heading(tank.transform), 1);
		Assert.True(tank.GetComponent<AudioSource>().isPlaying);
		Assert.True(tank.smokeL.GetComponent<ParticleEmitter>().emit && tank.smokeR.GetComponent<ParticleEmitter>().emit);
	}

	/// <summary>
	/// Two frames must give 12 reads, six per frame from the sampler that has a controller. The one
	/// with no controller adds none, and an exception in its Update would escape Scene.Play and
	/// fail the test.
	/// </summary>
	[Fact]
	public void TouchSampleReadsTheStickAndFiveZonesEachFrame()
	{
		TouchController touch = Example.Make("TouchController").AddComponent<TouchController>();
		Example.Make("TouchInput").AddComponent<testdamage>().ctrl = touch;
		Example.Make("NoTouch").AddComponent<testdamage>();
		touch.sticks[0].pressed = true;
		foreach (TouchZone zone in touch.zones) zone.pressed = true;
		Play(0.04f);
		Assert.Equal(12, touch.reads);
	}

	/// <summary>
	/// The soldier stands at z = 20 and the player at the origin, so the muzzle must face -Z, a
	/// heading of 180 or -180, hence Math.Abs.
	/// </summary>
	[Fact]
	public void SoldierFiresOnAttackAndTurnsIntoARagdollWhenHit()
	{
		GameObject master = Example.GameMaster();
		Example.Player();
		SoldierScript soldier = Example.Soldier<SoldierScript>("Soldier", new Vector3(0, 0, 20));
		Example.Attack(soldier, true);
		Play(0.04f);
		Transform muzzle = soldier.transform.FindChild("MuzzlePoint");
		Assert.Equal(1, Count("bulletEnemy(Clone)"));
		Assert.Equal(muzzle.position, GameObject.Find("bulletEnemy(Clone)").transform.position);
		Assert.Equal(180, Math.Abs(Example.Heading(muzzle)), 1);
		Assert.Equal(1, soldier.GetComponent<AudioSource>().oneShots);
		Play(1);
		Assert.Equal(2, Count("bulletEnemy(Clone)"));

		soldier.HitBullet();
		AssertRagdollReplaces("Soldier", "SoldierRagdol(Clone)", 4, master);
	}

	[Fact]
	public void Soldier2FiresOnAttackAndDiesOnOneHit()
	{
		GameObject master = Example.GameMaster();
		Example.Player();
		Soldier2Script soldier = Example.Soldier<Soldier2Script>("Soldier2", new Vector3(0, 0, 20));
		Example.Attack(soldier, true);
		Play(1.04f);
		Assert.Equal(2, Count("bulletEnemy(Clone)"));

		soldier.HitBulletSoldier2();
		AssertRagdollReplaces("Soldier2", "Soldier2Ragdol(Clone)", 5, master);
	}

	/// <summary>After one hit: the next frame puts the ragdoll in the soldier's place, counts the kill and widens the bar.</summary>
	static void AssertRagdollReplaces(string soldier, string ragdoll, float ragdollLife, GameObject master)
	{
		// The ragdoll appears in the frame after the hit and is checked at ragdollLife - 0.04 s
		// and at ragdollLife s after that frame: for 4 it is still there at 3.96 and gone by 4.00.
		Play(0.02f);
		Assert.Null(GameObject.Find(soldier));
		Assert.Equal(1, Count(ragdoll));
		Assert.Equal(1, master.GetComponent<GameOverOrLevelCompleted>().totalDead);
		Assert.Equal(25, master.GetComponent<HealthManager>().currentProgressR.width);
		Play(ragdollLife - 0.04f);
		Assert.Equal(1, Count(ragdoll));
		Play(0.04f);
		Assert.Equal(0, Count(ragdoll));
	}
}
