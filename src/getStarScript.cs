/*
 * Drives a floating star whose Rigidbody2D rises under negative gravity after a small random push
 * at start. Update freezes it while the player script reports a pause, restores gravity
 * afterwards, and flags it for removal once it climbs past y 8; resetMe parks it and blocks that
 * restore until aliveAgain clears the flag.
 */
using UnityEngine;

public class getStarScript : MonoBehaviour
{
		private playerScript pS;
		public bool killMe;
		private Rigidbody2D myRigidBody;

	
	 
		private float xRand;
		private bool desacMatic;

		// Use this for initialization
		void Start ()
		{
				myRigidBody = GetComponent<Rigidbody2D> ();
				pS = GameObject.FindGameObjectWithTag ("Player").GetComponent<playerScript> ();
				xRand = Random.Range (-0.01f, 0.01f);
				myRigidBody.gravityScale = Random.Range (-0.3f, -0.1f);
				sparkIt ();

	
		}


		void sparkIt ()
		{
				myRigidBody.AddRelativeForce (new Vector3 (xRand, -0.015f, 0));
		}

		public void aliveAgain ()
		{
				desacMatic = false;
				transform.position = transform.parent.position;
				GetComponent<CircleCollider2D> ().enabled = true;
		}

		public void resetMe ()
		{
				myRigidBody.isKinematic = true;
				desacMatic = true;
				transform.position = new Vector3 (0, 0, 0);
				killMe = false;
				myRigidBody.gravityScale = 0;
		}

		// Update is called once per frame
		void Update ()
		{
				if (pS.paused && !myRigidBody.isKinematic) {
						myRigidBody.isKinematic = true;
						myRigidBody.gravityScale = 0;
				} else if (myRigidBody.isKinematic && !desacMatic && !pS.paused) {
						myRigidBody.isKinematic = false;
						// Resuming uses a fixed -0.4, not the random scale chosen in Start.
						myRigidBody.gravityScale = -0.4f;
				}
				if (transform.position.y > 8)
						killMe = true;
		}

}
