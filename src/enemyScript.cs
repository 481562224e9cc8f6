/*
 * Stores an enemy's movement flags and type, passes the type to its Animator, and fires the
 * conjure trigger on request.
 */
using UnityEngine;

public class enemyScript : MonoBehaviour {

	public bool zigZag;
	public bool zRotate;
	public bool moving;
	public int enemyType;

	public void enemyConfig (bool z, bool zR, bool m, int eType) {
		zigZag = z;
		zRotate = zR;
		moving = m;
		enemyType = eType;
		GetComponent<Animator>().SetInteger("enemyType", enemyType);
	}

	public void conjureMe () {
		GetComponent<Animator>().SetTrigger("conjure");
	}
}
