// Stand-in for the touch-input library: a controller with sticks and zones. The touch screen is a
// device: the example or a test sets each stick's and zone's finger state, and the getters derive
// their values from it.
using System;
using UnityEngine;

public enum TouchCoordSys { SCREEN }

public class TouchController : MonoBehaviour
{
	public TouchStick[] sticks = { new TouchStick() };
	public TouchZone[] zones = { new TouchZone(), new TouchZone(), new TouchZone(), new TouchZone(), new TouchZone() };
	/// <summary>How many times a stick or a zone has been asked for.</summary>
	public int reads;

	public TouchStick GetStick(int id) { reads++; return sticks[id]; }
	public TouchZone GetZone(int id) { reads++; return zones[id]; }
}

public class TouchStick
{
	public enum StickDir { NEUTRAL, U, UR, R, DR, D, DL, L, UL }

	public bool pressed;
	public Vector2 center, fingerPos;
	public float radius = 50;

	public bool Pressed() => pressed;
	public Vector2 GetVec() => fingerPos - center;
	public float GetTilt() => Math.Min(GetVec().magnitude / radius, 1);
	/// <summary>Degrees clockwise from up.</summary>
	public float GetAngle() => (float)(Math.Atan2(GetVec().x, GetVec().y) * 180 / Math.PI + 360) % 360;

	public StickDir GetDigitalDir(bool includeDiagonals)
	{
		if (GetTilt() < 0.5f) return StickDir.NEUTRAL;
		int sector = includeDiagonals ? (int)Math.Round(GetAngle() / 45) % 8 : (int)Math.Round(GetAngle() / 90) % 4 * 2;
		return (StickDir)(sector + 1);
	}

	/// <summary>The stick's vector on the ground plane (x, z), turned by angle degrees about the up axis.</summary>
	public Vector3 GetVec3d(bool normalize, float angle)
	{
		Vector3 vec = Quaternion.Euler(0, angle, 0) * new Vector3(GetVec().x, 0, GetVec().y);
		return normalize ? vec.normalized : vec;
	}
}

public class TouchZone
{
	public bool pressed;
	public Vector2 startPos, fingerPos, lastFingerPos, tapPos;
	public float duration;
	/// <summary>Taps ended this frame: 1 for a tap, 2 for a double tap.</summary>
	public int taps;

	public bool UniPressed() => pressed;
	public bool JustUniPressed() => pressed && duration == 0;
	public bool JustTapped() => taps == 1;
	public bool JustDoubleTapped() => taps == 2;
	public float GetMultiTouchDuration() => duration;
	public Vector2 GetMultiPos() => fingerPos;
	public Vector2 GetMultiDragDelta(bool speed = false) => speed ? (fingerPos - lastFingerPos) / Time.deltaTime : fingerPos - lastFingerPos;
	public Vector2 GetUniStartPos(TouchCoordSys coordSys) => startPos;
	public Vector2 GetTapPos() => tapPos;
}
