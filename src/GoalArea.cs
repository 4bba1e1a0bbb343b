using UnityEngine;

public class GoalArea : MonoBehaviour {
	
	/// <summary>
	/// The car that the player is to fetch now.
	/// </summary>
	public static Transform car;
}
