using UnityEngine;

/// <summary>
/// On each patrol car. Catching the player's car busts the run: kinemetic makes gameplay lock the
/// car, and fail makes failcomplete show the fail panel.
/// </summary>
public class AIcollision : MonoBehaviour {
	public static bool fail;
	public static bool kinemetic;

	// Cleared as a patrol car starts, as gameplay.Awake clears kinemetic, so one busted run does
	// not fail the next run's result.
	void Start () {
		fail = false;
	}

	void OnCollisionEnter(Collision col)
	{
		if (col.gameObject.tag == "Player") {
			kinemetic = true;
			fail = true;
			Application.LoadLevel ("failcomplete");
		}
	}
}
