using UnityEngine;

/// <summary>
/// Mode menu: challenge goes to level selection, free mode to its own scene.
/// </summary>
public class ModeSelection : MonoBehaviour {
	
	
	// Use this for initialization
	void Start () {
		AdmobAddsCalling.InitBannerTopLeft();
	
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	public void ChallangeButton(){
		Application.LoadLevel("LevelSelection");
	}
	public void FreeModeButton(){
		Application.LoadLevel("FreeModeScene");
	}
	public void BackButton(){
		Application.LoadLevel("AnimalSelection");
	}
}
