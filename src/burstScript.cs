using UnityEngine;

/// <summary>
/// Shown on each fall; hides itself a moment later.
/// </summary>
public class burstScript : MonoBehaviour {

	public float showTime = 0.5f;

	void OnEnable () {
		CancelInvoke("cleanMe");
		Invoke("cleanMe", showTime);
	}

	public void cleanMe () {
		gameObject.SetActive(false);
	}
}
