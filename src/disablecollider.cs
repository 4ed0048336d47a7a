/*
 * Turns this object's BoxCollider into a trigger on its first collision with an object tagged
 * police1 to police6. After that, those cars pass through it instead of being blocked.
 */
using UnityEngine;

public class disablecollider : MonoBehaviour {

	// Use this for initialization
	void Start () {

	}
	

	void Update () {

	}

	/// <summary>
	/// Once the collider is a trigger, Unity no longer calls this method for it.
	/// </summary>
	void OnCollisionEnter(Collision col)
	{
		if (col.gameObject.tag == "police1") {
			print ("triger");
			gameObject.GetComponent<BoxCollider>().isTrigger=true ;
		}
		if (col.gameObject.tag == "police6") {
			gameObject.GetComponent<BoxCollider>().isTrigger=true ;
		}
		if (col.gameObject.tag == "police2") {
			gameObject.GetComponent<BoxCollider>().isTrigger=true ;
		}
		if (col.gameObject.tag == "police3") {
			gameObject.GetComponent<BoxCollider>().isTrigger=true ;
		}
		if (col.gameObject.tag == "police4") {
			gameObject.GetComponent<BoxCollider>().isTrigger=true ;
		}
		if (col.gameObject.tag == "police5") {
			gameObject.GetComponent<BoxCollider>().isTrigger=true ;
		}

	}
}
