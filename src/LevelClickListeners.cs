/*
 * Drives a level-select screen built from pairs of dark and bright buttons. On start it reads the
 * saved unlock count, hides the dark button over each unlocked level and turns on touch colliders
 * only for unlocked bright buttons. It then wires each level button and the back button to a press
 * handler and a release handler. Presses only play a click sound. Releases re-check the saved
 * count, store the chosen level under SelectedLevel and load that level's scene, so the unlock
 * count in PlayerPrefs is the shared state that every step reads.
 */
using UnityEngine;


public class LevelClickListeners : MonoBehaviour {

	/// <summary>
	/// Level buttons one to five, matched by order to the handlers Level1 through Level5. Each must
	/// carry a DialogButton component, or the GetComponent call in Start returns null and wiring
	/// the event throws.
	/// </summary>
	public GameObject Level1;
	
	public GameObject Level2;
	
	public GameObject Level3;
	
	public  GameObject Level4;
	
	public GameObject Level5;
	
	public GameObject Back;
	
	private AudioScript mAudioScript;

	private void Start () {
		// Resets the time scale to 1 so the menu runs normally even if the previous scene left
		// time paused or slowed.
		Time.timeScale = 1;

		// GetInt returns 0 when the key was never saved, so a first run is stored as one unlocked
		// level, keeping level 1 playable.
		int lUnlockedLevels = PlayerPrefs.GetInt("UnlockedLevels");
		if (lUnlockedLevels == 0){
			lUnlockedLevels = 1;
			PlayerPrefs.SetInt("UnlockedLevels", lUnlockedLevels);
		}
		
		// The dark buttons are children of DarkButtons in level order; deactivating the first
		// lUnlockedLevels of them uncovers those levels, e.g. a count of 3 hides children 0, 1 and
		// 2.
		GameObject lDarkButtonParent = GameObject.Find("DarkButtons");
		for(int i = 0; i < lUnlockedLevels; ++i){
			GameObject lButton = lDarkButtonParent.transform.GetChild (i).gameObject;
			if(i < lUnlockedLevels) {
				lButton.SetActive(false);
			}
		}
		
		GameObject lBrightButtonParent = GameObject.Find("BrightButtons");
		// Every bright button up to StaticVariables.MaxLevels gets its BoxCollider set, so only
		// indices below the unlock count receive touches; the child order must match level order.
		for(int i = 0; i <StaticVariables.MaxLevels; ++i){
			GameObject lButton = lBrightButtonParent.transform.GetChild (i).gameObject;
			if(i < lUnlockedLevels) {
				lButton.GetComponent<BoxCollider>().enabled = true;
			}
			else {
				lButton.GetComponent<BoxCollider>().enabled = false;
			}
		}
		
		// Needs an object named HudCamera carrying AudioScript, since every press handler uses
		// this reference for its click sound.
		mAudioScript = GameObject.Find ("HudCamera").GetComponent<AudioScript>();
		
		Level1.GetComponent<DialogButton>().TouchDown_Click_Event += Level1ClickListener;
		Level1.GetComponent<DialogButton>().TouchUp_Click_Event += Level1UpClickListener;
		
		Level2.GetComponent<DialogButton>().TouchDown_Click_Event += Level2ClickListener;
		Level2.GetComponent<DialogButton>().TouchUp_Click_Event += Level2UpClickListener;
		
		Level3.GetComponent<DialogButton>().TouchDown_Click_Event += Level3ClickListener;
		Level3.GetComponent<DialogButton>().TouchUp_Click_Event += Level3UpClickListener;
		
		Level4.GetComponent<DialogButton>().TouchDown_Click_Event += Level4ClickListener;
		Level4.GetComponent<DialogButton>().TouchUp_Click_Event += Level4UpClickListener;
		
		Level5.GetComponent<DialogButton>().TouchDown_Click_Event += Level5ClickListener;
		Level5.GetComponent<DialogButton>().TouchUp_Click_Event += Level5UpClickListener;
		
		Back.GetComponent<DialogButton>().TouchDown_Click_Event += BackClickListener;
		Back.GetComponent<DialogButton>().TouchUp_Click_Event += BackUpClickListener;


		mAudioScript.playMusic(-1);
	}
	
	private void AddClickListerToButton(GameObject button) {
		int lUnlockedLevels = PlayerPrefs.GetInt("UnlockedLevels");
		
	}
	
	/// <summary>
	/// Unlike the other press handlers, this one also saves currentLevel as 1.
	/// </summary>
	private void Level1ClickListener(GameObject sender) {
		PlayerPrefs.SetInt("currentLevel", 1);
		mAudioScript.playButtonClickSound();
	}
	
	/// <summary>
	/// The release handler re-reads the count rather than relying on collider state, and it
	/// persists SelectedLevel before the scene change.
	/// </summary>
	private void Level1UpClickListener(GameObject sender) {
		int lUnlockedLevels = PlayerPrefs.GetInt("UnlockedLevels");
		if(lUnlockedLevels < 1) {
			return;
		}
		PlayerPrefs.SetInt("SelectedLevel", 1);
		Application.LoadLevel("Level1");
	}

	private void Level2ClickListener(GameObject sender) {
		mAudioScript.playButtonClickSound();
	}
	
	/// <summary>
	/// Same gate with a threshold of 2: with two or more unlocked levels it saves 2 and loads
	/// Level2, otherwise the release does nothing.
	/// </summary>
	private void Level2UpClickListener(GameObject sender) {
		int lUnlockedLevels = PlayerPrefs.GetInt("UnlockedLevels");
		if(lUnlockedLevels < 2) {
			return;
		}
		PlayerPrefs.SetInt("SelectedLevel", 2);
		Application.LoadLevel("Level2");
	}
	
	private void Level3ClickListener(GameObject sender) {
		mAudioScript.playButtonClickSound();
	}
	
	private void Level3UpClickListener(GameObject sender) {
		int lUnlockedLevels = PlayerPrefs.GetInt("UnlockedLevels");
		if(lUnlockedLevels < 3) {
			return;
		}
		PlayerPrefs.SetInt("SelectedLevel", 3);
		Application.LoadLevel("Level3");
	}
	
	private void Level4ClickListener(GameObject sender) {
		mAudioScript.playButtonClickSound();
	}
	
	private void Level4UpClickListener(GameObject sender) {
		int lUnlockedLevels = PlayerPrefs.GetInt("UnlockedLevels");
		if(lUnlockedLevels < 4) {
			return;
		}
		PlayerPrefs.SetInt("SelectedLevel", 4);
		Application.LoadLevel("Level4");
	}
	
	private void Level5ClickListener(GameObject sender) {
		mAudioScript.playButtonClickSound();
	}
	
	/// <summary>
	/// Level 5 needs at least five unlocked levels; with four it returns without saving or loading.
	/// </summary>
	private void Level5UpClickListener(GameObject sender) {
		int lUnlockedLevels = PlayerPrefs.GetInt("UnlockedLevels");
		if(lUnlockedLevels < 5) {
			return;
		}
		PlayerPrefs.SetInt("SelectedLevel", 5);
		Application.LoadLevel("Level5");
	}
	
	private void BackClickListener(GameObject sender) {
		mAudioScript.playButtonClickSound();
	}
	
	/// <summary>
	/// Back acts on release only and has no unlock check.
	/// </summary>
	private void BackUpClickListener(GameObject sender) {
		Application.LoadLevel("CheetahSelection");
	}
}
