/*
 * Clears the Animator bool "rT" when stop is called.
 */
using UnityEngine;

public class readyGaugeScript : MonoBehaviour {

	void Start () {
	
	}
	

	void Update () {
	
	}

	public void stop () {
		GetComponent<Animator>().SetBool("rT", false);
	}
}
