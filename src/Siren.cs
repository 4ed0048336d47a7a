/*
 * Flashes a siren by swapping BlueLight and RedLight every 0.3 seconds, so one cycle takes 0.6
 * seconds. The loop never exits on its own.
 */
using UnityEngine;
using System.Collections;

public class Siren : MonoBehaviour {
	public GameObject RedLight;
	public GameObject BlueLight;
	// Use this for initialization
	void Start () {
		StartCoroutine (show ());
		
	}

	IEnumerator show(){
		while (true) {
			BlueLight.SetActive (true);
			RedLight.SetActive (false);
			yield return new WaitForSeconds (0.3f);
			BlueLight.SetActive (false);
			RedLight.SetActive (true);
			yield return new WaitForSeconds (0.3f);
		}

		
	}
}
