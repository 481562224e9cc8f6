/*
 * Shows or hides the view's sprite and tells its Animator whether the pilot is inside the ship.
 */
using UnityEngine;

/// <summary>
/// The pilot's view.
/// </summary>
public class viewDicScript : MonoBehaviour {

	public void viewActivate () {
		GetComponent<SpriteRenderer>().enabled = true;
	}

	public void viewDesactivate () {
		GetComponent<SpriteRenderer>().enabled = false;
	}

	public void insideShip (bool inside) {
		GetComponent<Animator>().SetBool("insideShip", inside);
	}
}
