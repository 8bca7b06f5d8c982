using UnityEngine;

/// <summary>
/// The progress bar that each kill widens by addingProgress.
/// </summary>
public class HealthManager : MonoBehaviour {

	public Rect currentProgressR;

	public float addingProgress;
}
