/*
 * Plays a clip once unless the soundOff preference is nonzero.
 */
using UnityEngine;

public class djScript : MonoBehaviour {

	public void playSoundNow (AudioClip c) {
		if (PlayerPrefs.GetInt("soundOff") == 0) {
			GetComponent<AudioSource>().PlayOneShot(c);
		}
	}
}
