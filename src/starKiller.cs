using UnityEngine;

/// <summary>
/// The pool's star; once its sparkle is flagged killMe it is reset and the star goes back to the pool.
/// </summary>
public class starKiller : MonoBehaviour {

	getStarScript sparkle;

	void Awake () {
		sparkle = GetComponentInChildren<getStarScript>();
	}

	public void enableAgain () {
		sparkle.aliveAgain();
	}

	void Update () {
		if (sparkle.killMe) {
			sparkle.resetMe();
			gameObject.SetActive(false);
		}
	}
}
