using UnityEngine;

/// <summary>
/// The energy bar of four parts; the fourth makes it full and tells the player.
/// </summary>
public class fillerScript : MonoBehaviour {

	public int parts;

	public void fillItWith () {
		if (parts == 4) {return;}
		parts++;
		GetComponent<Animator>().SetInteger("parts", parts);
		if (parts == 4) {
			GameObject.FindGameObjectWithTag("Player").GetComponent<playerScript>().touchInfluence();
		}
	}

	public void emptyItWith () {
		parts = 0;
		GetComponent<Animator>().SetInteger("parts", parts);
	}

	public void discoManager (bool on, bool full) {
		GetComponent<Animator>().SetTrigger("disco");
	}
}
