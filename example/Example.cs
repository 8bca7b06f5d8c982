// The start: does the engine's part. It lays out the scene that the scripts expect, as the editor
// would, with the stand-ins of stubs/, and plays it frame by frame for 12 seconds of game time,
// printing once a second what the scripts did.
using System;
using System.Collections.Generic;
using System.Linq;
using RAIN.Core;
using UnityEngine;

public static class Example
{
	public const float FrameTime = 0.02f;

	public static GameObject Make(string name, string tag = "Untagged", Transform parent = null, Vector3 position = default)
	{
		GameObject made = new GameObject(name) { tag = tag };
		made.transform.parent = parent;
		made.transform.position = position;
		return made;
	}

	/// <summary>The spawn points, and GameMaster with the respawns, the health bar, the kill count and Tanki.</summary>
	public static GameObject GameMaster()
	{
		string[] points = { "Drums1_Point", "Drums2_Point", "Container_Point", "HeliCopter_Point1", "Tanki_Point" };
		for (int i = 0; i < points.Length; i++)
			Make(points[i], points[i], null, new Vector3(20 * i, i == 3 ? 30 : 0, 60));
		GameObject master = Make("GameMaster", "GameMaster");
		master.AddComponent<SpawnResources>();
		HealthManager health = master.AddComponent<HealthManager>();
		health.currentProgressR = new Rect(10, 10, 0, 20);
		health.addingProgress = 25;
		master.AddComponent<GameOverOrLevelCompleted>();
		master.AddComponent<Tanki>();
		return master;
	}

	/// <summary>The player tank, on the ground, with its sound, six wheels and two smoke emitters.</summary>
	public static TankControl Player()
	{
		GameObject player = Make("Player", "Player");
		player.AddComponent<AudioSource>();
		TankControl tank = player.AddComponent<TankControl>();
		WheelCollider Wheel()
		{
			WheelCollider wheel = Make("Wheel", parent: player.transform).AddComponent<WheelCollider>();
			wheel.isGrounded = true;
			return wheel;
		}
		tank.wheel1 = Wheel(); tank.wheel2 = Wheel(); tank.wheel3 = Wheel();
		tank.wheel4 = Wheel(); tank.wheelmid1 = Wheel(); tank.wheelmid2 = Wheel();
		tank.smokeL = Make("SmokeL", parent: player.transform);
		tank.smokeL.AddComponent<ParticleEmitter>();
		tank.smokeR = Make("SmokeR", parent: player.transform);
		tank.smokeR.AddComponent<ParticleEmitter>();
		return tank;
	}

	/// <summary>A soldier with its sound, a MuzzlePoint and a RAIN AIRig on a child of the same root.</summary>
	public static T Soldier<T>(string name, Vector3 position) where T : MonoBehaviour, new()
	{
		GameObject soldier = Make(name, "Enemy", null, position);
		soldier.AddComponent<AudioSource>();
		Make("MuzzlePoint", parent: soldier.transform, position: position + Vector3.up);
		Make("AI", parent: soldier.transform).AddComponent<AIRig>();
		return soldier.AddComponent<T>();
	}

	/// <summary>Does what the soldier's behaviour tree would: puts isAttack into its AI's working memory.</summary>
	public static void Attack(Component soldier, bool attack) =>
		soldier.GetComponentInChildren<AIRig>().AI.WorkingMemory.SetItem("isAttack", attack);

	static void Main()
	{
		GameObject master = GameMaster();
		TankControl player = Player();
		Transform enemyTank = Make("EnemyTank", position: new Vector3(30, 0, 30)).AddComponent<TankScript>().transform;
		Transform spinner = Make("Spinner").AddComponent<rotate>().transform;
		Make("MarineSpawn", position: new Vector3(-10, 0, 20)).AddComponent<spawn>();
		SoldierScript soldier = Soldier<SoldierScript>("Soldier", new Vector3(-20, 0, 40));
		soldier.fireSound = new AudioClip { name = "fire" };
		Soldier2Script soldier2 = Soldier<Soldier2Script>("Soldier2", new Vector3(20, 0, 40));
		soldier2.fireSound = soldier.fireSound;
		TouchController touch = Make("TouchController").AddComponent<TouchController>();
		Make("TouchInput").AddComponent<testdamage>().ctrl = touch;
		touch.zones[0].pressed = true;
		touch.zones[0].startPos = touch.zones[0].fingerPos = touch.zones[0].lastFingerPos = new Vector2(100, 200);

		HashSet<GameObject> before = new HashSet<GameObject>(Scene.objects);
		for (int frame = 1; frame <= 600; frame++)
		{
			float time = frame * FrameTime;
			Input.axes["Vertical"] = time <= 5 ? 1 : 0;
			Input.axes["Horizontal"] = time > 4 && time <= 5 ? 1 : 0;
			if (frame == 50 || frame == 125)
			{
				Attack(soldier, frame == 50);
				Attack(soldier2, frame == 50);
			}
			// In place of the player's shots, which are not part of these scripts:
			if (frame == 125) master.GetComponent<SpawnResources>().timerStart1 = true;
			if (frame == 150) master.GetComponent<Tanki>().totalFires = 6;
			if (frame == 200)
			{
				soldier.HitBullet();
				soldier2.HitBulletSoldier2();
			}
			Scene.Play(FrameTime);
			touch.zones[0].duration += FrameTime;

			if (frame % 50 != 0) continue;
			HashSet<GameObject> now = new HashSet<GameObject>(Scene.objects);
			Console.WriteLine($"t={time:F0}s player {player.transform.position} engine sound {player.GetComponent<AudioSource>().isPlaying}, " +
				$"spinner heading {Heading(spinner):F0} deg, enemy tank heading {Heading(enemyTank):F0} deg, kills {master.GetComponent<GameOverOrLevelCompleted>().totalDead}, " +
				$"bar width {master.GetComponent<HealthManager>().currentProgressR.width}, touch reads {touch.reads}");
			Console.WriteLine($"  spawned: {Names(now.Except(before))}; destroyed: {Names(before.Except(now))}");
			before = now;
		}
	}

	/// <summary>Degrees from +Z toward +X of where the transform faces.</summary>
	public static double Heading(Transform t)
	{
		Vector3 forward = t.rotation * Vector3.forward;
		return Math.Atan2(forward.x, forward.z) * 180 / Math.PI;
	}

	static string Names(IEnumerable<GameObject> objects) =>
		string.Join(", ", objects.GroupBy(o => o.name).Select(g => g.Count() > 1 ? $"{g.Key} x{g.Count()}" : g.Key).DefaultIfEmpty("nothing"));
}
