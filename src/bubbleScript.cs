/*
 * Ends the player's shield after countdown seconds, or at once on forcedStop, clearing shielded
 * and hiding the bubble.
 */
using UnityEngine;

public class bubbleScript : MonoBehaviour {

	public float countdown = 5f;

	public void clockToDown () {
		Invoke("timeIsUp", countdown);
	}

	public void forcedStop () {
		CancelInvoke("timeIsUp");
		timeIsUp();
	}

	void timeIsUp () {
		GameObject.FindGameObjectWithTag("Player").GetComponent<playerScript>().shielded = false;
		gameObject.SetActive(false);
	}
}
