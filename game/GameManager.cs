using UnityEngine;

/// <summary>
/// Sits on the player. The animals raise cur_target on a kill, and the attacking one sets
/// is_Timeup when it reaches its last point.
/// </summary>
public class GameManager : MonoBehaviour {
	public static bool is_Timeup;
	public int cur_target;
}
