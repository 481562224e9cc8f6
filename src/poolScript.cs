/*
 * Keeps fixed sets of pre-built objects and hands them out instead of instantiating during play.
 * Start builds 15 energy items, 5 enemies, 35 and 21 shots of two kinds, 6 items and 6 stars, all
 * inactive. Each release method scans its array from index 0 for the first inactive object, places
 * and configures it and turns it on; an object is free again as soon as anything deactivates it.
 * itemRelease also decides which item type appears, using the player's life and a bubble, clock,
 * magnet rotation.
 */
using UnityEngine;

public class poolScript : MonoBehaviour {

	public GameObject item;
	public GameObject star;
	public GameObject shot1;
	public GameObject shot2;
	public GameObject enemy;
	public Transform gameStageTransform;

	public itemScript[] itemArray;
	public itemScript[] energyArray;
	public GameObject[] starArray;
	public bulletsAndRayScript[] shotOneArray;
	public bulletsAndRayScript[] shotTwoArray;
	public enemyScript[] enemyArray;

	/// <summary>
	/// Player script, found by the "Player" tag; itemRelease reads its life.
	/// </summary>
	playerScript pS;

	/// <summary>
	/// Last monster item type given in survival mode, so the same one is not handed out twice in a
	/// row.
	/// </summary>
	int preventLastOne;
    /// <summary>
    /// Rotation position for non-survival items: 0 gives bubble, 1 clock, 2 magnet.
    /// </summary>
    int itemTypeTurn;
    /// <summary>
    /// Count of items released so far; the first non-survival item is always a bubble.
    /// </summary>
    public int itemRound;

	void Start () {

		pS = GameObject.FindGameObjectWithTag("Player").GetComponent<playerScript>();

		energyArray = new itemScript[15];
		for (int i = 0; i < 15; i++) {
			GameObject theItem = Instantiate(item, new Vector3(0, 5.44f, transform.position.z), transform.rotation) as GameObject;
			theItem.transform.parent = transform;
			// Type 1 is set at creation and again on each release by energyRelease.
			theItem.GetComponent<itemScript>().itemSettings(1);
			theItem.SetActive(false);
			energyArray[i] = theItem.GetComponent<itemScript>();
		}


		enemyArray = new enemyScript[5];
		for (int ene = 0; ene < 5; ene++) {
			
			GameObject theEnemy = Instantiate(enemy, new Vector3(-6.0f, -8.0f,0), new Quaternion(0,0,0,1)) as GameObject;
			theEnemy.GetComponentInChildren<enemyScript>().enemyConfig (false, false, false, 0);
			theEnemy.transform.parent = gameStageTransform;
			theEnemy.SetActive(false);
			enemyArray[ene] = theEnemy.GetComponent<enemyScript>();	
		}


		// Every slot is filled, so the release loop drops the request once all 35 are active.
		shotOneArray = new bulletsAndRayScript[35];
		for (int so = 0; so < 35; so++) {
			GameObject theSO = Instantiate(shot1, new Vector3(0, 5.44f, transform.position.z), transform.rotation) as GameObject;
			theSO.transform.parent = transform;
			theSO.SetActive(false);
			shotOneArray[so] = theSO.GetComponent<bulletsAndRayScript>();
		}

		// The same for the 21 slots here.
		shotTwoArray = new bulletsAndRayScript[21];
		for (int s = 0; s < 21; s++) {
			GameObject theS = Instantiate(shot2, new Vector3(0, 5.44f, transform.position.z), transform.rotation) as GameObject;
			theS.transform.parent = transform;
			theS.SetActive(false);
			shotTwoArray[s] = theS.GetComponent<bulletsAndRayScript>();
		}

		itemArray = new itemScript[6];
		for (int im = 0; im < 6; im++) {
			GameObject theIM = Instantiate(item, new Vector3(0, 5.44f, transform.position.z), transform.rotation) as GameObject;
			theIM.transform.parent = transform;
			theIM.SetActive(false);
			itemArray[im] = theIM.GetComponent<itemScript>();
		}

		starArray = new GameObject[6];
		for (int sta = 0; sta < 6; sta++) {
			GameObject theSta = Instantiate(star, new Vector3(0, 5.44f, transform.position.z), transform.rotation) as GameObject;
			theSta.transform.parent = transform;
			theSta.SetActive(false);
			starArray[sta] = theSta;
		}
	}

	/// <summary>
	/// Places the first inactive enemy at thePos, activates it, then configures it with the given
	/// flags and type before conjureMe; with all 5 in use no enemy appears.
	/// </summary>
	public void enemyRelease (Vector3 thePos, bool z, bool zR, bool m, int eType) {
		bool beakReleasing = false;
		int count = 0;

		
		
		
		do {

			if (!enemyArray[count].gameObject.activeSelf) {
				enemyArray[count].gameObject.transform.position = thePos;
				enemyArray[count].gameObject.SetActive(true);
				enemyArray[count].enemyConfig (z, zR, m, eType);
				enemyArray[count].conjureMe();

				beakReleasing = true;
			}
			count++;
			// Checked after every slot, found or not, so the loop ends at the end of the array
			// either way; a slot found at the last index ends it through both paths.
			if(count == enemyArray.Length) {
				print ("enemy RESET LOOP");
				beakReleasing = true;
			}
		} while (!beakReleasing);
	}


	public void starRelease (Vector3 ePos) {
		bool beakReleasing = false;
		int count = 0;
		
		do {
			
			if (!starArray[count].activeSelf) {
				starArray[count].transform.position = ePos;
				starArray[count].SetActive(true);
				starArray[count].GetComponent<starKiller>().enableAgain();
				beakReleasing = true;
			}
			count++;
			if(count == starArray.Length) {
				print ("star RESET LOOP");
				beakReleasing = true;
			}
		} while (!beakReleasing);
	}

	public void shotTwoRelease(Vector3 ePos, int sideToShoot) {
		bool beakReleasing = false;
		int count = 0;
		
		do {
			
			if (!shotTwoArray[count].gameObject.activeSelf) {
				shotTwoArray[count].gameObject.transform.position = ePos;
				// The shot is not activated here; enableShotTwo gets the position already set and
				// the side to fire toward.
				shotTwoArray[count].enableShotTwo(sideToShoot);
				beakReleasing = true;
			}
			count++;
			if(count == shotTwoArray.Length) {
				print ("shotTwo RESET LOOP");
				beakReleasing = true;
			}
		} while (!beakReleasing);
	}

	public void shotOneRelease(Vector3 ePos) {
		bool beakReleasing = false;
		int count = 0;

		do {
			
			if (!shotOneArray[count].gameObject.activeSelf) {
				shotOneArray[count].gameObject.transform.position = ePos;
				shotOneArray[count].enableShotOne();
				beakReleasing = true;
			}
			count++;
			if(count == shotOneArray.Length) {
				print ("shotOne RESET LOOP");
				beakReleasing = true;
			}
		} while (!beakReleasing);
	}

	public void energyRelease () {
		bool beakReleasing = false;
		int count = 0;
		
		do {
			
			if (!energyArray[count].gameObject.activeSelf) {
				// Energy appears at a random x in -2.45..2.5 and y in 5.33..5.44; resetItem runs
				// before activation and the collider is re-enabled after settings.
				energyArray[count].gameObject.transform.position = new Vector3(valueX(true), valueY(), transform.position.z);
				energyArray[count].resetItem();
				energyArray[count].gameObject.SetActive(true);
				energyArray[count].itemSettings(1);
				energyArray[count].GetComponent<BoxCollider2D>().enabled = true;
				beakReleasing = true;
			}
			count++;
			if(count == energyArray.Length) {
				print ("energy RESET LOOP");
				beakReleasing = true;
			}
		} while (!beakReleasing);
	}


	public void itemSpecificRelease (int iT, Vector3 pPos) {
		bool beakReleasing = false;
		int count = 0;
		
		do {
			
			if (!itemArray[count].gameObject.activeSelf) {
				// shipShellScript re-parents a picked-up shield item under the ship shell, so
				// items are put back under the pool before reuse.
				itemArray[count].gameObject.transform.parent = transform;
				itemArray[count].gameObject.transform.position = pPos;
				itemArray[count].resetItem();
				itemArray[count].gameObject.SetActive(true);
				itemArray[count].itemSettings(iT);
				itemArray[count].GetComponent<BoxCollider2D>().enabled = true;
				beakReleasing = true;
			}
			count++;
			if(count == itemArray.Length) {
				print ("item specific RESET LOOP");
				beakReleasing = true;
			}
		} while (!beakReleasing);
	}

	public void itemRelease (bool survivalItem) {

		bool beakReleasing = false;
		int count = 0;

		do {
			
			if (!itemArray[count].gameObject.activeSelf) {
				itemArray[count].gameObject.transform.parent = transform;
				// Items start with y negated, in -5.44..-5.33; energy is moved to the positive
				// band by flipping y again.
				itemArray[count].gameObject.transform.position = new Vector3(valueX(true), -1.0f * valueY(), transform.position.z);
				itemArray[count].resetItem();
				itemArray[count].gameObject.SetActive(true);

				if (survivalItem) {
					// Survival mode: at one life a monster item of type 4 to 7 is picked (the int
					// Random.Range excludes 8); if it repeats the previous one, energy is given
					// instead. With more life, always energy.
					if (pS.life == 1) {
						int reRandom = Random.Range(4,8);
						if (reRandom == preventLastOne) {
							itemArray[count].gameObject.transform.position = new Vector3(itemArray[count].gameObject.transform.position.x, -1.0f * itemArray[count].gameObject.transform.position.y, itemArray[count].gameObject.transform.position.z);
							itemArray[count].itemSettings(1);
						} else {
							preventLastOne = reRandom;
							itemArray[count].itemSettings(preventLastOne);
						}
					} else {
						itemArray[count].gameObject.transform.position = new Vector3(itemArray[count].gameObject.transform.position.x, -1.0f * itemArray[count].gameObject.transform.position.y, itemArray[count].gameObject.transform.position.z);
						itemArray[count].itemSettings(1);
					}

				} else {


					if (itemRound == 0) {						//for first item will be bubble
						itemArray[count].itemSettings(3);	//bubble
						itemTypeTurn = 1;
					} else {
						// Random.Range(1,4) gives 1, 2 or 3, so one time in three the turn's item
						// is replaced by energy while the turn still advances. Example: rounds 0
						// to 3 give bubble, clock, magnet, bubble when no energy comes up.
						int random = Random.Range(1,4);
						int itemType = 0;
						if (itemTypeTurn == 0) {
							itemTypeTurn = 1;
							itemType = 3;		//bubble
						} else if (itemTypeTurn == 1) {
							itemTypeTurn = 2;
							itemType = 2;		//clock
						} else if (itemTypeTurn == 2) {
							itemTypeTurn = 0;
							itemType = 9;		//magnet
						}
						if (random == 1) {
							itemType = 1;		//energy
							itemArray[count].gameObject.transform.position = new Vector3(itemArray[count].gameObject.transform.position.x, -1.0f * itemArray[count].gameObject.transform.position.y, itemArray[count].gameObject.transform.position.z);
						}	//item energy is at the bottom

						itemArray[count].itemSettings(itemType);
					}
				}

				itemArray[count].GetComponent<BoxCollider2D>().enabled = true;
				beakReleasing = true;
				itemRound++;
			}
			count++;
			if(count == itemArray.Length) {
				print ("item RESET LOOP");
				beakReleasing = true;
			}
		} while (!beakReleasing);
	}

	void Update () {

	}

	float valueY() {
		return Random.Range(5.33f, 5.44f);
	}

	float valueX(bool fullRange) {
		// fullRange covers x from -2.45 to 2.5; otherwise 0.4 to 2.4.
		if (fullRange) {
			return(Random.Range(-2.45f, 2.5f));
		} else {
			return(Random.Range(0.4f, 2.4f));
		}
	}
}
