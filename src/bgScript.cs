using UnityEngine;

/// <summary>
/// The stage, parent of the player.
/// </summary>
public class bgScript : MonoBehaviour {

	public GameObject gameOverScreen;

	// Shows the game-over screen with the score just kept and the best one, kept in "best".
	public void prepareGO () {
		gameOverScreen.SetActive(true);
		gameOver gO = gameOverScreen.GetComponent<gameOver>();
		gO.randoGO();
		int recent = GetComponentInChildren<playerScript>().parseScore;
		if (recent > PlayerPrefs.GetInt("best")) {
			PlayerPrefs.SetInt("best", recent);
		}
		gO.scoreRecent.text = recent.ToString();
		gO.scoreBest.text = PlayerPrefs.GetInt("best").ToString();
	}

	public void buyStage () {
		GetComponent<Animator>().SetInteger("stage", GetComponentInChildren<playerScript>().levelIs());
	}
}
