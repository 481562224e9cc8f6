using UnityEngine;

/// <summary>
/// A shot going up, moving a fixed step a frame as the items do.
/// </summary>
public class bulletsAndRayScript : MonoBehaviour {

	public float step = 0.05f;
	float xStep;
	playerScript pS;

	void Start () {
		pS = GameObject.FindGameObjectWithTag("Player").GetComponent<playerScript>();
	}

	public void enableShotOne () {
		xStep = 0;
		gameObject.SetActive(true);
	}

	public void enableShotTwo (int side) {
		xStep = side * step / 2;
		gameObject.SetActive(true);
	}

	void Update () {
		// Leaving the items' band between -5.6 and 5.5 ends the shot.
		if (transform.position.y > 5.5f || transform.position.y < -5.6f) {
			explodeItself();
			return;
		}
		if (pS.paused) {return;}
		transform.position = new Vector3(transform.position.x + xStep, transform.position.y + step, transform.position.z);
	}

	public void explodeItself () {
		gameObject.SetActive(false);
	}
}
