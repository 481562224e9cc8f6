/*
 * Ends the magnet after countdown seconds, or at once on forcedStop, clearing the player's
 * magnetized flag and hiding itself.
 */
using UnityEngine;

public class magnetScript : MonoBehaviour {

	public float countdown = 5f;

	public void clockToDown () {
		Invoke("timeIsUp", countdown);
	}

	public void forcedStop () {
		CancelInvoke("timeIsUp");
		timeIsUp();
	}

	void timeIsUp () {
		GameObject.FindGameObjectWithTag("Player").GetComponent<playerScript>().magnetized = false;
		gameObject.SetActive(false);
	}
}
