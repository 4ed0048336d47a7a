using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Countdown of a stage, in seconds, set by gameplay.Start and shown as minutes:seconds in the
/// Text on the same object. Reaching zero fails the run.
/// </summary>
public class timer : MonoBehaviour {
	public static float tmer;

	// Update is called once per frame
	void Update () {
		tmer -= Time.deltaTime;
		if (tmer <= 0) {
			tmer = 0;
			gameplay.fail = true;
		}
		GetComponent<Text> ().text = (int) tmer / 60 + ":" + ((int) tmer % 60).ToString ("00");
	}
}
