/*
 * Runs the player: it keeps life, the current form (model), the level and fall counters and the
 * flags of timed power-ups, and each frame copies the ship shell's health into its own life. Other
 * scripts drive it mostly through public flags such as reset, updateModel and shield, which Update
 * consumes once, and through calls such as touchInfluence, releaseFall and fallMan. A fall needs
 * gravityInfluence charged to 4 and waitFall cleared; fallMan then moves the player down and hands
 * the rest of the drop to a step loop shared between Invoke and Update. At zero health changeLife
 * stops the timed effects, stores the score and calls the parent bgScript's prepareGO.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Text;
using System;

public class playerScript : MonoBehaviour {

	/// <summary>
	/// Mirrors shellScript.health; Update calls changeLife whenever the two differ, so code that
	/// changes life without counting it as damage sets both, as shapeTransform does.
	/// </summary>
	public int life = 3;
	public int model = 1;
	public int playerModel = 1;
	public int gravityInfluence;
	public float UniversalSpeed = 1.0f;
	public Text starsCount;
	public bool paused;
    public bool reset;
	public bool shakeScreen;
	bool smooth;
	public bool monsterReset;

	public GameObject indicator;
	public GameObject shipShell;
	public GameObject bubble;
	public GameObject clock;
	public GameObject magnet;
	public shipShellScript shellScript;
	public GameObject coupeLeBurst;
	public bool magnetized;
	public GameObject zAxisRot;
	public Animator screenEffect;
	public GameObject chargedP;
	public GameObject burstP;
	public Animator rCharge;
	public Animator playerDirection;
	GameObject recycleCharge;
	public GameObject shipShellBoom;
	public GameObject cowboyBoom;

	public Animator pilotCabinet;

	/// <summary>
	/// Drop per full step. One fall moves 0.2 in fallMan and then 0.2, 0.2, 0.1, 0.1, 0.1, 0.1 in
	/// Update, 1.0 in all.
	/// </summary>
	float gravityWeigh = 0.2f;
	int counterGrav = 1;
	/// <summary>
	/// While true, fallMan re-invokes itself after gravSensTime seconds instead of falling;
	/// releaseFall is what clears it.
	/// </summary>
	public bool waitFall = true;


	viewDicScript vDS;

	public int zone = 1;
	int falls = 1; 	//initialized at stage1 always
	int runs = 0;
	public int level = 1;
	public bool updateModel;
	public GameObject score;

	public bool fallFaster;
	public bool noBullets;
	public bool shield;
	public bool shielded;

	float gravSensTime = 3f;
	float gravShipTime = 3f;
	float gravCowboyTime = 2f;

	public int parseScore;

	public AudioClip gHit;
	public AudioClip gFall;
	public AudioClip gFull;
	public AudioClip gEmpty;
	public AudioClip eHit;
	public AudioClip bHit;

	public Color pinkColor;

	void Start () {
		vDS = GetComponentInChildren<viewDicScript>();
		level = PlayerPrefs.GetInt("stage");
		shellScript = shipShell.GetComponent<shipShellScript>();
		playerModel = PlayerPrefs.GetInt("model");
		model = playerModel;
		shapeTransform();
		economyTalks();
	}

	//synchronize from store changes
	public void storeChange (bool expressChange) {
		playerModel = PlayerPrefs.GetInt("model");
		model = playerModel;
		if (expressChange) {shapeTransform();}
	}

	void regularIt () {
		UniversalSpeed = 1.0f;
	}

	public void updateBaseLevel () {
		level = PlayerPrefs.GetInt("stage");
		transform.parent.GetComponent<bgScript>().buyStage();
	}


	public void slowIt() {
		shipShell.GetComponent<SpriteRenderer>().color = clock.GetComponent<clockScript>().one;
		clock.GetComponent<clockScript>().clockToDown();
		UniversalSpeed = 0.3f;
	}

	public void magTize() {
		magnet.SetActive(true);
		magnet.GetComponent<magnetScript>().clockToDown();
		magnetized = true;
	}
	void monsterResetOff () {
		monsterReset = false;
	}
	public void startLevel () {
		// monsterReset stays true for 0.2 s only. The counters return to their first-stage values,
		// the score shows 0 because updateText prints only its third argument, and shapeTransform
		// restores the store form's full life and health.
		monsterReset = true;
		Invoke("monsterResetOff", .2f);
		runs = 0;
		level = PlayerPrefs.GetInt("stage");
		falls = 1;
		zone = 1;
		updateText(0,1,0);
		model = playerModel;
		gravityInfluence = 0;
		shellScript.energyFiller.GetComponent<fillerScript>().emptyItWith();
		shapeTransform();
	}

	public void touchInfluence () {
		gravityInfluence = 4;
		if (life > 1 && indicator.activeSelf) {
			indicator.GetComponent<Animator>().SetInteger("color", 1);
		}
		soundSetToPlay(gFull);
	}

    void Update () {
        // updateModel is handled before the health check below, so a form change that set shell
        // health and model together is applied by shapeTransform before the two are compared.
        if (updateModel) {
            updateModel = false;
            shapeTransform();
        }


		//Reset
        if (reset) {
            reset = false;
           
            noBullets = false;
            shipShell.SetActive(true);
            transform.position = new Vector3(0, 0, 0);
	        startLevel();
	       	
        }

		// A bullet lowers shell health and the player notices it here: e.g. 3 to 2 calls
		// changeLife(2), which shakes the screen and spawns shipShellBoom.
		if (shellScript.health != life) {changeLife(shellScript.health);}

		if (life == 1) {
			if (gravSensTime != gravCowboyTime) {gravSensTime = gravCowboyTime;}
		} else {
			if (gravSensTime != gravShipTime) {gravSensTime = gravShipTime;}
		}

		if(shield) {
			shield = false;
			itemShield();
		}

		// smooth is set by smoothMover, scheduled from fallMan and from here. Trace from
		// counterGrav 1: steps 1 and 2 move 0.2, steps 3 to 6 move 0.1, then counterGrav reaches
		// 7, stops rescheduling and returns to 1.
		if (smooth) {
			smooth = false;
			float fallFactor = 1f;
			if (counterGrav > 2) {
				fallFactor = .5f;
			}

			transform.position = new Vector3(transform.position.x, transform.position.y - (gravityWeigh * fallFactor), transform.position.z);
			counterGrav++;
			if (counterGrav < 7) {
				Invoke("smoothMover", 0.01f);
			} else {
				counterGrav = 1;
			}
		}
	}

	/// <summary>
	/// Nothing happens after death or during a pending reset. Uncharged, it only plays the empty
	/// sound and tells the filler; charged but waiting, it polls itself every gravSensTime seconds.
	/// </summary>
	public void fallMan () {

		if (life == 0 || reset) {return;}
		if (gravityInfluence == 4) {
			if (waitFall) {Invoke("fallMan", gravSensTime);} else {
				if (coupeLeBurst.activeSelf) {
					coupeLeBurst.SetActive(false);
				}
				coupeLeBurst.SetActive(true);
				soundSetToPlay(gFall);
				shellScript.emptyBar();
				
				transform.position = new Vector3(transform.position.x, transform.position.y - gravityWeigh, transform.position.z);
				counterGrav = 1;
				Invoke ("smoothMover", 0.005f);
			
				// Post-increment: the shown count is falls before this fall is added, so the first
				// fall of a level shows 1 and leaves falls at 2.
				updateText (runs, level, falls++);
				zone--;
				if (indicator.activeSelf) {
					indicator.GetComponent<Animator>().SetInteger("color", 0);
				}
				gravityInfluence = 0;
			}
		} else {
			soundSetToPlay(gEmpty);
			shellScript.energyFiller.GetComponent<fillerScript>().discoManager(false, false);
		}
	}

	void soundSetToPlay (AudioClip c) {
		GameObject.FindGameObjectWithTag("dj").GetComponent<djScript>().playSoundNow(c);
	}


	void setPilot (int pLife, bool pHide) {
		pilotCabinet.SetInteger("life", pLife);
		pilotCabinet.SetBool("hide", pHide);
	}

	public void vdsActivateView() {
		vDS.viewActivate();
	}
	public void vdsDesactivateView() {
		vDS.viewDesactivate();
	}

	/// <summary>
	/// Sets the shell animator's model, then life together with shell health, the indicator, pilot,
	/// roaming and whether the view is inside the ship. Forms 1 to 4 start at 3 life, 11 to 14 at
	/// 2, 99 at 1; any other number only changes the animator's model.
	/// </summary>
	void shapeTransform () {
		shipShell.GetComponent<Animator>().SetInteger("model", model);
		if (model == 1) {//kinpon
			shellScript.health = 3;
			life = 3;
			shipShell.GetComponent<Animator>().SetInteger("life", life);
			transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);

			indicator.SetActive(true);
			indicator.GetComponent<Animator>().SetInteger("color", 0);
			indicator.GetComponent<Animator>().SetBool("noShip", false);
			indicator.transform.localPosition = new Vector3(0.005f, -0.138f, indicator.transform.position.z);
			playerDirection.SetBool("noRoam", false);
			setPilot (life, false);
			vDS.insideShip(true);

		} else if (model == 2) {//cop
			shellScript.health = 3;
			life = 3;
			shipShell.GetComponent<Animator>().SetInteger("life", life);
			transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
			
			indicator.SetActive(true);
			indicator.GetComponent<Animator>().SetInteger("color", 0);
			indicator.GetComponent<Animator>().SetBool("noShip", false);
			indicator.transform.localPosition = new Vector3(0.005f, -0.138f, indicator.transform.position.z);
			playerDirection.SetBool("noRoam", false);

			setPilot (life, false);
			vDS.insideShip(true);


		} else if (model == 3) {
			shellScript.health = 3;
			life = 3;
			shipShell.GetComponent<Animator>().SetInteger("life", life);
			transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
			
			indicator.SetActive(true);
			indicator.GetComponent<Animator>().SetInteger("color", 0);
			indicator.GetComponent<Animator>().SetBool("noShip", false);
			indicator.transform.localPosition = new Vector3(0.005f, -0.138f, indicator.transform.position.z);
			setPilot (life, false);
			playerDirection.SetBool("noRoam", false);
			vDS.insideShip(true);
		} else if (model == 4) {//puni
			indicator.SetActive(false);
			setPilot (life, true);
			transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
			shellScript.health = 3;
			life = 3;
			vDS.insideShip(false);
			playerDirection.SetBool("noRoam", false);
			shipShell.GetComponent<Animator>().SetInteger("life", life);
		} else if (model == 11) {//cowmonster
			indicator.SetActive(false);
			setPilot (life, true);
			
			shellScript.health = 2;
			life = 2;
			playerDirection.SetBool("noRoam", false);
			vDS.insideShip(false);
		} else if (model == 12) {//skullMonster
			indicator.SetActive(false);
			setPilot (life, true);

			shellScript.health = 2;
			life = 2;
			playerDirection.SetBool("noRoam", true);
			vDS.insideShip(false);
		} else if (model == 13) {//health monster
			indicator.SetActive(false);
			setPilot (life, true);
			shellScript.health = 2;
			life = 2;
			playerDirection.SetBool("noRoam", true);
			vDS.insideShip(false);
		} 
		else if (model == 14)
		{//zeplin
			indicator.SetActive(false);
			setPilot (life, true);
			
			shellScript.health = 2;
			life = 2;
			playerDirection.SetBool("noRoam", true);
			vDS.insideShip(false);
		} else if (model == 99) {
			indicator.SetActive(false);
			setPilot (life, true);
			shellScript.health = 1;
			life = 1;
			playerDirection.SetBool("noRoam", false);
			vDS.insideShip(false);
		}
	}


	float lockValue() {
		if (Camera.main.pixelWidth > 700) {
			return 3.5f;
		} else if (Camera.main.pixelWidth > 600) {
			return 3.0f;
		} else {
			return 2.5f;
		}
	}

	public void itemShield () {
		if (life == 0) {return;}
		bubble.SetActive(true);
		bubble.GetComponent<bubbleScript>().clockToDown();
		shielded = true;
	}

	public void nextRun() {
		updateText (runs++, level, falls);
	}
	public void nextLevel() {
		zone = 1;
		level++;
		if (level > 9) {level = 1;}
	}

	public int levelIs() {
		return level;
	}

	 void updateText (int r, int l, int f) {
		// Only f is written to the screen. The font grows by one and scoreEffect shrinks it 0.1 s
		// later, so overlapping calls still cancel out.
		score.GetComponent<Text>().text = f.ToString();
		score.GetComponent<Text>().fontSize = score.GetComponent<Text>().fontSize + 1;
		Invoke("scoreEffect", 0.1f);
	}

	void scoreEffect() {
		score.GetComponent<Text>().fontSize = score.GetComponent<Text>().fontSize - 1;
	}

	public int scoreIS() {
		return int.Parse(score.GetComponent<Text>().text);
	}

	void smoothMover () {
		smooth = true;
	}

	public void releaseFall () {
		waitFall = false;
	}

	public void economyTalks () {
		// Runs only when the stored star total differs from the shown one; padding to three digits
		// still parses back, e.g. 7 shows as "007", 42 as "042", 150 as "150", and the text
		// flashes pink for 0.1 s.
		if (int.Parse(starsCount.text) != PlayerPrefs.GetInt("star")) {
			
			string dozen = string.Empty;
			if (PlayerPrefs.GetInt("star") < 10) {
				dozen = "00";
			} else if (PlayerPrefs.GetInt("star") >= 10 && PlayerPrefs.GetInt("star") < 100) {
				dozen = "0";
			} else {
			}
			StringBuilder tequila = new StringBuilder();
			tequila.Append(dozen);
			tequila.Append(PlayerPrefs.GetInt("star"));
			starsCount.text = tequila.ToString();
			starsCount.color = pinkColor;
			Invoke("economyEffect", 0.1f);
		}
	}

	void economyEffect () {
		starsCount.color = Color.white;
	}
	public void enemyKilled (bool isBoss) {
		if (PlayerPrefs.GetInt("soundOff") == 0) {
			if (isBoss) {
				soundSetToPlay(bHit);
			} else {
				soundSetToPlay(eHit);
			}
		}
	}
	public void changeModel (int toModel) {
		// Only the look changes: life, shell health, indicator and pilot are left as they are,
		// unlike shapeTransform.
		model = toModel;
		shipShell.GetComponent<Animator>().SetInteger("model", model);
	}


	public void changeLife(int toLife) {
		// Any loss shakes the screen. Dropping to 1 switches to form 99 through updateModel,
		// applied on the next Update; dropping to 0 spawns the cowboy explosion instead of the
		// shell one. A gain only stores the new value.
		if (toLife < life) {
			shakeScreen = true;
			if (toLife == 0) {
				Instantiate(cowboyBoom, shipShell.transform.position, shipShell.transform.rotation);
			} else {
				if (toLife == 1) {model = 99; updateModel = true;}
				Instantiate(shipShellBoom, shipShell.transform.position, shipShell.transform.rotation);
			}
		} else if (toLife > life) {
		}
		life = toLife;
	    // Death: each running timed effect is stopped, the score is read into parseScore, bullets
	    // stop, the shell, indicator and pilot are hidden, and level is reloaded from the stored
	    // stage before prepareGO is called.
	    if (life == 0) {
			soundSetToPlay(gHit);
			

			if (shielded) {bubble.GetComponent<bubbleScript>().forcedStop();}
			if (UniversalSpeed < 1.0f) {clock.GetComponent<clockScript>().forcedStop();}
			if (magnetized) {magnet.GetComponent<magnetScript>().forcedStop();}
			parseScore = scoreIS();
			if (coupeLeBurst.activeSelf) {coupeLeBurst.GetComponent<burstScript>().cleanMe();}
			noBullets = true;
			shipShell.SetActive(false);

			indicator.SetActive(false);
			setPilot (life, true);

			level = PlayerPrefs.GetInt("stage");
			transform.parent.GetComponent<bgScript>().prepareGO();
		} else {
			if (pilotCabinet.gameObject.activeSelf) {
				pilotCabinet.SetInteger("life", life);
			}
			if (shipShell.activeSelf) {
				shipShell.GetComponent<Animator>().SetInteger("life", life);
			}
		}
	}

	void cleaner () {
		GC.Collect();
	}

}
