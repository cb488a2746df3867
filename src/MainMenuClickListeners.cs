/*
 * Main menu controller that shows the banner and main-menu ads, resets the time scale and starts
 * music. It exposes Play, Rate and MoreApps for buttons; each plays a click sound first, and Rate
 * and MoreApps open external store pages.
 */
using UnityEngine;

public class MainMenuClickListeners : MonoBehaviour {
	
	AudioScript mAudioScript;



	// Use this for initialization
	void Start () {
		AdmobAddsCalling.InitBannerTopLeft();
		AdsControllerScript.instance.SwitchMainmenuAds();
		Time.timeScale = 1;
		mAudioScript = GameObject.Find ("Main Camera").GetComponent<AudioScript>();
		
		
		mAudioScript.playMusic (-1);
		
	}

	public  void Play () {
		mAudioScript.playButtonClickSound();
		Application.LoadLevel("animalSelection");
	}

	public void Rate(){
		mAudioScript.playButtonClickSound();
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.garlavo.hungry.black.panther");

	}
	
	public void MoreApps(){
		mAudioScript.playButtonClickSound();
		Application.OpenURL("https://play.google.com/store/apps/developer?id=Garlavo");

	}
}
