/*
 * Handles the ship shell's trigger contacts and holds its health, which playerScript copies into
 * its life each frame. Bullets cost one health unless shielded; items act by itemType, starting a
 * timed effect that is not already running, filling energy, or changing form at one health. A star
 * adds one to PlayerPrefs "star" and refreshes the counter.
 */
using UnityEngine;

public class shipShellScript : MonoBehaviour {

	public int health = 3;
	public GameObject boom;
	public GameObject rayBoom;
	public GameObject energyFiller;
	djScript myDJ;

	public AudioClip gotHit;
	public AudioClip getStar;
	public AudioClip gotClock;
	public AudioClip gotEnergy;
	public AudioClip gotBubble;
	public AudioClip gotMagnet;
	
	string clockA;
	string magnetA;
	string bubbleA;

	playerScript pS;

	// Use this for initialization
	void Start () {
		myDJ = GameObject.FindGameObjectWithTag("dj").GetComponent<djScript>();
		// The playerScript sits on the shell's grandparent.
		pS = transform.parent.parent.GetComponent<playerScript>();
	
	clockA = string.Empty;
	magnetA = string.Empty;
	bubbleA = string.Empty;
	
	}
	
	public void emptyBar () {
		energyFiller.GetComponent<fillerScript>().emptyItWith();
	}
	
	void reportAchiev (string a) {
		// Nothing is reported for an empty id; otherwise 100 percent progress is sent and the
		// result logged.
		if (a == string.Empty) {return;}
		Social.ReportProgress(a, 100.0, (bool success) => {
        Debug.Log(success ? "Reported achiev successfully" : "Failed to report achiev");
	   });
	}

	// Update is called once per frame
	void Update () {
	
	}

	public void bubbleBugFixer () {
	}

	void OnTriggerEnter2D (Collider2D col) {
		if (health == 0 || pS.paused) {return;}		//if it is not spawned yet..
		if (col.CompareTag("item")) {
			// noLag marks an accepted pickup; only then is the item's "boom" trigger set, so a
			// refused clock, shield or magnet is left as it is.
			bool noLag = false;
			switch (col.GetComponent<itemScript>().itemType) {	//item or power up
				case 1:
					myDJ.playSoundNow(gotEnergy);
					noLag = true;
					col.GetComponent<itemScript>().yInference = -0.01f;
					energyFiller.GetComponent<fillerScript>().fillItWith();
					break;
				case 2:				//clock
					if (pS.UniversalSpeed < 1.0f) {
					} else {
						reportAchiev(clockA);
						myDJ.playSoundNow(gotClock);
						noLag = true;
						pS.slowIt();
					}
					break;
				case 3:				//shield
					if (pS.shielded) {
					} else {
						reportAchiev(bubbleA);
						myDJ.playSoundNow(gotBubble);
						noLag = true;
						// The shield item is moved onto the ship, and the shield starts 0.35 s
						// later through shieldDelay, unless health is 0 by then.
						col.gameObject.transform.parent = transform;
						col.transform.position = transform.position;
						Invoke("shieldDelay", .35f);
					}
					break;
				case 4:		//cowboy monster
					// Form items act only at one health: they set form and shell health together
					// and raise updateModel, and playerScript's Update applies the form, which
					// sets life to match.
					if (health == 1) {
						noLag = true;
						pS.model = 11;
						health = 2;
						pS.updateModel = true;
					}
					break;
				case 5:		//skull monster
					if (health == 1) {
						noLag = true;
						pS.model = 12;
						health = 2;
						pS.updateModel = true;
					}
					break;
				case 6:		//health monster
					if (health == 1) {
						noLag = true;
						pS.model = 13;
						health = 2;
						pS.updateModel = true;
					}
					break;
				case 7:		//zeplin monster
					if (health == 1) {
						noLag = true;
						pS.model = 14;
						health = 2;
						pS.updateModel = true;
					}
					break;
				case 8:		//liason monster
					break;
				case 9:		//magnet
					if (pS.magnetized) {
					} else {
						reportAchiev(magnetA);
						myDJ.playSoundNow(gotMagnet);
						noLag = true;
						pS.magTize();
					}
					break;
				case 10:		//back to cop
					if (health == 1) {
						noLag = true;
						pS.model = 2;
						health = 3;
						pS.updateModel = true;
					}
					break;
				case 11:		//back to ship
					if (health == 1) {
						noLag = true;
						pS.model = 3;
						health = 3;
						pS.updateModel = true;
					}
					break;
					default:

					print ("none collid "+col.name);
						break;
				}

				if (noLag) {

					col.GetComponent<Animator>().SetTrigger("boom");
				}
		} else if (col.CompareTag("bullet")) {		//ray and bullets
			if (pS.shielded) {
				myDJ.playSoundNow(gotHit);

				col.GetComponent<bulletsAndRayScript>().explodeItself();

			} else {
				// Without a shield each bullet costs one health; playerScript notices the drop on
				// its next Update.
				health--;
				myDJ.playSoundNow(gotHit);
				Instantiate (rayBoom, col.transform.position, col.transform.rotation);
				col.GetComponent<bulletsAndRayScript>().explodeItself();

			}
		} else if (col.CompareTag("star")) {
			PlayerPrefs.SetInt("star", PlayerPrefs.GetInt("star")+1);
			myDJ.playSoundNow(getStar);
			// The collider is turned off at once so the same star cannot trigger again.
			col.GetComponent<CircleCollider2D>().enabled = false;
			col.GetComponent<getStarScript>().killMe = true;
			pS.economyTalks();
		}
	}

	void shieldDelay () {
		if (health == 0) {return;}
		pS.itemShield();
	}
}
