/*
 * Moves an item every frame by a fixed step per axis, flipping the horizontal step on a timer so
 * the item zigzags. itemSettings sets the type, which picks the animation, the speeds and the flip
 * delay; Update then reacts to the player script's bullets, shield, speed, life, magnet and pause
 * state by triggering "boom", disabling the collider or steering. Leaving the vertical band, or
 * killMe, deactivates and parks the object for reuse through resetItem.
 */
using UnityEngine;

public class itemScript : MonoBehaviour
{
		public int itemType;
		private Animator myAnimator;

		public bool killMe;
		private float xInference = 0.1f;
		public float yInference = 0.15f;
		private GameObject trackPlayer;
		public int status;
		private playerScript pS;
		private BoxCollider2D myBoxCollider;
		public int rotatinPos;
		public Vector3 upPos;
		public Vector3 locPos;
		public Color c1;
		public Color c2;
		float xInfeDelay = 1;
		public bool activatedMove = true;

		public void resetItem ()
		{
				killMe = false;
				status = 0;
				gameObject.transform.localScale = new Vector3 (1, 1, 1);
				gameObject.transform.localRotation = new Quaternion (0, 0, 0, 1);
				GetComponent<SpriteRenderer> ().color = c1;
		}
	
		// Use this for initialization
		void Start ()
		{
				trackPlayer = GameObject.FindGameObjectWithTag ("Player");
				pS = trackPlayer.GetComponent<playerScript> ();
				
		}

		/// <summary>
		/// Components are cached in Awake, not Start, so itemSettings can drive the animator before
		/// Start has run.
		/// </summary>
		void Awake ()
		{
				myAnimator = GetComponent<Animator> ();

				myBoxCollider = GetComponent<BoxCollider2D> ();

		}

		void inverter ()
		{
				if (!gameObject.activeSelf)
						return;
		
				// Each call schedules the next through Invoke, so with delay 0.6 the x step
				// changes sign every 0.6 s until the object is found inactive.
				xInference = -1 * xInference;
				Invoke ("inverter", xInfeDelay);
		}

		public void itemSettings (int typeOfitem)
		{
				itemType = typeOfitem;
				myAnimator.SetInteger ("itemType", itemType);
				if (itemType == 1) {
						xInfeDelay = 0.7f;
						xInference = 0.01f;
						yInference = -0.038f;
				} else {
						xInfeDelay = 0.6f;
						xInference = 0.02f;
						yInference = 0.04f;
				}
				Invoke ("inverter", xInfeDelay);
		}

		void FixedUpdate ()
		{
	
		}

		bool lowerThenPlayer ()
		{
				// True when the item is at least 0.2 below a point 2 above the player: with the
				// player at y -3, an item at y -1.2 gives -1.2 - (-1) = -0.2 and counts as lower.
				if (transform.position.y - (trackPlayer.transform.position.y + 2) <= -0.2f)
						return true;
				return false;
		}

		public void forcedClean ()
		{
				print ("FORCED CLEAN ENERGY");
				desactiveMaster ();
		}

		void Update ()
		{
				if (pS.noBullets && itemType == 1 && status == 0) {
						myAnimator.SetTrigger ("boom");
						// status 1 records that the end reaction has fired, so every check guarded
						// by status 0 runs at most once.
						status = 1;
				}

				if (itemType == 1 && status == 0)
						if (lowerThenPlayer ()) {
								myAnimator.SetTrigger ("boom");
								status = 1;
						}
					
			
				if (pS.shielded && itemType == 3) {
						if (myBoxCollider.enabled)
								myBoxCollider.enabled = false;
				}

				if (pS.UniversalSpeed < 1 && itemType == 2) {
						if (myBoxCollider.enabled) {
								myBoxCollider.enabled = false;
						}
				}

				if (itemType == 4 || itemType == 5) {
						if (pS.life > 1 && myBoxCollider.enabled) {
								myBoxCollider.enabled = false;
						}
		
				}

				if (pS.life == 0 && status == 0) {
						if (itemType == 1) {
								myAnimator.SetTrigger ("boom");
								status = 1;
						} else {
								// Steps are per frame, not time-scaled; 0.04 becomes 0.28 per
								// frame here.
								yInference = yInference * 7;
								myBoxCollider.enabled = false;
								status = 1;
						}
				}

				if (transform.position.y > 5.5f || killMe || transform.position.y < -5.6f) {
						desactiveMaster ();
						return;
				}

				if (pS.paused)
						return;
				if (itemType == 1 && pS.magnetized) {
						if (transform.position.x > trackPlayer.transform.position.x) {
								xInference = -0.06f;					
						} else {
								xInference = 0.06f;
						}

						if (transform.position.y > (trackPlayer.transform.position.y + 4)) {
								yInference = -0.055f;
						} else {
								yInference = 0.055f;
						}
				} 

				if (activatedMove)
						transform.position = new Vector3 (transform.position.x + xInference, transform.position.y + yInference, transform.position.z);

		}

		void desactiveMaster ()
		{
				gameObject.SetActive (false);
				// y 5.5 is not above the 5.5 limit, so a reactivated item is not removed on its
				// first frame.
				transform.position = new Vector3 (0, 5.5f, 0);
		}
	
}
