using UnityEngine;

public class clockScript : MonoBehaviour {

	public Color one;
	public float countdown = 5f;

	public void clockToDown () {
		Invoke("timeIsUp", countdown);
	}

	public void forcedStop () {
		CancelInvoke("timeIsUp");
		timeIsUp();
	}

	// The ship's tint goes back to white and the speed back to normal.
	void timeIsUp () {
		playerScript pS = GameObject.FindGameObjectWithTag("Player").GetComponent<playerScript>();
		pS.shipShell.GetComponent<SpriteRenderer>().color = Color.white;
		pS.gameObject.SendMessage("regularIt");
	}
}
