using UnityEngine;

/// <summary>
/// Counts the enemies killed.
/// </summary>
public class GameOverOrLevelCompleted : MonoBehaviour {

	public int totalDead;
}
