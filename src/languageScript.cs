/*
 * Runs the language selection screen that leads into the scene named "Main". On a first run, when
 * the "model" preference is 0, it waits for a flag tap; otherwise, and after that first tap, it
 * starts a shrinking loading bar and a countdown that loads "Main" about six seconds later. Flag
 * taps store "lang" 0, 1 or 2 and recolour the flags and sign, while holding the thanks button
 * swaps the credits text and holds back the scene load until the touch ends.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class languageScript : MonoBehaviour
{
		public Color c0;
		public Color c1;
		public SpriteRenderer UK;
		public SpriteRenderer ES;
		public SpriteRenderer BR;
		public SpriteRenderer sign;
		public Sprite signNO;
		public Sprite signUK;
		public Sprite signES;
		public Sprite signBR;
		public GameObject loadingBar;
		bool thankful;
		public Text credithanks;
		public Animator signChanger;
		/// <summary>
		/// Countdown steps left; myTymer takes one at 0.1 s and then one per second, so 6 reaches 0
		/// at about 5.1 s and the load follows 0.8 s later.
		/// </summary>
		int timingStart = 6;
		int tIndex;
	
		// Use this for initialization
		void Start ()
		{
				if (PlayerPrefs.GetInt ("model") == 0) {
						sign.sprite = signNO;
						UK.color = c1;
						ES.color = c1;
						BR.color = c1;
						loadingBar.GetComponent<SpriteRenderer> ().enabled = false;
				} else {
						Invoke ("myTymer", 0.1f);
						updateScreen ();
						timeToStart ();
				}

				

		}

		void startTheGame ()
		{
				// While the thanks text is being held, the load is retried every second instead of
				// happening.
				if (thankful) {
						Invoke ("startTheGame", 1);

				} else {
						Application.LoadLevel ("Main");
				}
		
		}

		void myTymer ()
		{
				timingStart -= 1;
				if (timingStart == 0) {
						signChanger.enabled = false;
						GetComponentInChildren<Animator>().SetTrigger ("gone");
						// Flags lose collider and renderer so they can no longer be tapped once
						// the countdown has ended.
						nuleTheFlags (UK);
						nuleTheFlags (ES);
						nuleTheFlags (BR);
						Invoke ("startTheGame", 0.8f);
				} else {
						Invoke ("myTymer", 1);
				}
		
		}

		void nuleTheFlags (SpriteRenderer flagy)
		{
				flagy.gameObject.GetComponent<BoxCollider2D> ().enabled = false;
				flagy.enabled = false;
		}

		void timeToStart ()
		{
				tIndex++;
				// 39 steps of 0.025 every 0.1 s take 0.975 off the x scale, then step 40 snaps it
				// to 0, so a bar starting at scale 1 empties in about 4 s.
				if (tIndex == 40)
						loadingBar.transform.localScale = new Vector3 (0, loadingBar.transform.localScale.y, loadingBar.transform.localScale.z);
				else {
						loadingBar.transform.localScale = new Vector3 (loadingBar.transform.localScale.x - 0.025f, loadingBar.transform.localScale.y, loadingBar.transform.localScale.z);
						Invoke ("timeToStart", 0.1f);
				}
		}

		string creditThanks (bool isCredits)
		{
				if (isCredits)
						return "game: @dev_example\nmusic: @composer_example";
				else
						return "thanks: my Family, @friend_one,\nFriend A, Friend B, Friend C & Friend D,\n@friend_two, @friend_three";
		}

		void updateScreen ()
		{
				if (PlayerPrefs.GetInt ("lang") == 0) {
						sign.sprite = signUK;
						UK.color = c0;
						ES.color = c1;
						BR.color = c1;
				} else if (PlayerPrefs.GetInt ("lang") == 1) {
						sign.sprite = signES;
						UK.color = c1;
						ES.color = c0;
						BR.color = c1;
				} else if (PlayerPrefs.GetInt ("lang") == 2) {
						sign.sprite = signBR;
						UK.color = c1;
						ES.color = c1;
						BR.color = c0;
				}

				// Starts the countdown on the first pick when "model" is 0, and saves the first
				// ship (1) as "model", so this runs once and a later start counts down by itself.
				if (PlayerPrefs.GetInt ("model") == 0 && loadingBar.GetComponent<SpriteRenderer> ().enabled == false) {
						PlayerPrefs.SetInt ("model", 1);
						loadingBar.GetComponent<SpriteRenderer> ().enabled = true;
						Invoke ("myTymer", 0.1f);
						// This nested call sees "model" already set to 1, so it only redraws and
						// does not start the timers again.
						updateScreen ();
						timeToStart ();

				}

		}
	
		// Update is called once per frame
		void Update ()
		{
				for (int i = 0; i < Input.touchCount; i++) {
						if (Input.GetTouch (i).phase == TouchPhase.Began) {

								// A zero-direction raycast returns the collider under the touched
								// world point, and that object's name picks the action.
								RaycastHit2D hit = Physics2D.Raycast (Camera.main.ScreenToWorldPoint (Input.GetTouch (i).position), Vector2.zero);
								if (hit) {
										switch (hit.collider.name) {
										case "ENG":
												signChanger.SetTrigger ("change");
												playThis ();
												putTheX (hit.collider.gameObject);
												PlayerPrefs.SetInt ("lang", 0);
												updateScreen ();
												break;
										case "SPA":
												signChanger.SetTrigger ("change");
												playThis ();
												putTheX (hit.collider.gameObject);
												PlayerPrefs.SetInt ("lang", 1);
												updateScreen ();
												break;
										case "BRA":
												signChanger.SetTrigger ("change");
												playThis ();
												putTheX (hit.collider.gameObject);
												PlayerPrefs.SetInt ("lang", 2);
												updateScreen ();
												break;
										case "thanks":
												playThis ();
												putTheX (hit.collider.gameObject);
												break;
										}
								}
						}
						
						// Stationary is reported on each frame the finger rests, so the thankful
						// flag keeps the text from being rewritten every frame.
						if (Input.GetTouch (i).phase == TouchPhase.Stationary) {
								RaycastHit2D hit = Physics2D.Raycast (Camera.main.ScreenToWorldPoint (Input.GetTouch (i).position), Vector2.zero);
								if (hit && hit.collider.CompareTag ("bThanks")) {
										if (!thankful) {
												credithanks.text = creditThanks (false);
												thankful = true;
										}
								}
						}
						
						if (Input.GetTouch (i).phase == TouchPhase.Ended) {

								// Any touch ending, on the button or elsewhere, restores the
								// credits text and releases the held scene load.
								if (thankful) {
										credithanks.text = creditThanks (true);
										thankful = false;
								}
						}
				}
		}

		void playThis ()
		{
				if (PlayerPrefs.GetInt ("soundOff") == 0)
						GetComponent<AudioSource> ().Play ();
		}
	
		void putTheX (GameObject oBjColl)
		{
				// Pressed look: the button drops 0.04 and backTheX lifts it by the same amount 0.1
				// s later.
				oBjColl.transform.position = new Vector3 (oBjColl.transform.position.x, oBjColl.transform.position.y - 0.04f, oBjColl.transform.position.z);
				StartCoroutine (backTheX (oBjColl, 0.1f));
		
		}
	
		IEnumerator backTheX (GameObject oBjColl, float dTime)
		{
				yield return new WaitForSeconds (dTime);
				oBjColl.transform.position = new Vector3 (oBjColl.transform.position.x, oBjColl.transform.position.y + 0.04f, oBjColl.transform.position.z);

		}
}
