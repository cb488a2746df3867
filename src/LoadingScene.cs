using UnityEngine;

public class LoadingScene : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
		gameObject.GetComponent<UnityEngine.UI.Image> ().fillAmount = 0.0f;
	}
	
	// Update is called once per frame
	void Update () {

		// Adds 0.01 per frame, about 100 frames; clamping at 1 lets the equality test pass.
		gameObject.GetComponent<UnityEngine.UI.Image> ().fillAmount+=0.01f;

		if (gameObject.GetComponent<UnityEngine.UI.Image> ().fillAmount == 1) {
			Application.LoadLevel("MainMenuScene");
		}
	
	}
}
