/*
 * Runs a uGUI level-select screen for up to ten levels. Start shows the top-left banner and an
 * interstitial, starts the music, and uses the saved unlock count to hide lock icons and enable
 * only the unlocked level buttons. Each LevelN method checks the count, saves the choice in
 * PlayerPrefs and StaticVariables.LevelCounter, and shows loadingIMG. Update then fills the
 * progress image while loadingIMG is active and loads the Levels scene once it is full.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class LevelSelection : MonoBehaviour {
	
	AudioScript mAudioScript;

	/// <summary>
	/// Indexed by level minus one: LevelButtons needs at least StaticVariables.MaxLevels entries
	/// and Locks at least as many as the unlock count.
	/// </summary>
	public GameObject[] LevelButtons;
	public GameObject[] Locks;

	int LevelsUnlocked;

	public Image progress;

	public GameObject loadingIMG;
	
	void Start ()
	{
		AdmobAddsCalling.InitBannerTopLeft();

		AdmobAddsCalling.showInterstitail();

		// Starts the bar empty so each loading fill begins at zero.
		progress.GetComponent<Image>().fillAmount=0.0f;
		mAudioScript = GameObject.Find ("Main Camera").GetComponent<AudioScript>();
		mAudioScript.playMusic(-1);
		Time.timeScale = 1;

		// A missing key reads as 0 and is saved as 1, so level one starts unlocked; a count of 4
		// hides Locks[0] through Locks[3].
		int lUnlockedLevels = PlayerPrefs.GetInt("UnlockedLevels");
		if (lUnlockedLevels == 0){
			lUnlockedLevels = 1;
			PlayerPrefs.SetInt("UnlockedLevels", lUnlockedLevels);
		}
		for(int i = 0; i < lUnlockedLevels; ++i){
			if(i < lUnlockedLevels) {
				
				Locks[i].SetActive(false);
			}
		}
		
		// Disabling the Button component blocks clicks on locked levels; with 4 unlocked and
		// MaxLevels at 10, indices 4 to 9 stay inert.
		for(int i = 0; i <StaticVariables.MaxLevels; ++i){
			if(i < lUnlockedLevels) {
				LevelButtons[i].GetComponent<Button>().enabled=true;

			}
			else {
				LevelButtons[i].GetComponent<Button>().enabled=false;
			}
		}
	
	}

	void Update()
	{

		// fillAmount is clamped to the range 0 to 1, so adding 0.005 per frame reaches exactly 1
		// after about 200 frames, at which point the equality holds and the scene loads; the real
		// time depends on frame rate.
		if(loadingIMG.activeInHierarchy)
		{
			progress.GetComponent<Image>().fillAmount+=0.005f;

			if(progress.GetComponent<Image>().fillAmount==1)
			{
				Application.LoadLevel("Levels");
			}
		}
	}

	/// <summary>
	/// The unlock check guards against calls that bypass a disabled button. On success the level
	/// number is stored in two places, and showing loadingIMG starts the fill in Update.
	/// </summary>
	public void LevelOne()
	{
		mAudioScript.playButtonClickSound();
		int lUnlockedLevels = PlayerPrefs.GetInt("UnlockedLevels");
		if(lUnlockedLevels < 1) {
			return;
		}
		PlayerPrefs.SetInt("SelectedLevel", 1);
		StaticVariables.LevelCounter=1;
		loadingIMG.SetActive(true);
	}
	public void LevelTwo()
	{
		mAudioScript.playButtonClickSound();
		int lUnlockedLevels = PlayerPrefs.GetInt("UnlockedLevels");
		if(lUnlockedLevels < 2) {
			return;
		}
		PlayerPrefs.SetInt("SelectedLevel", 2);
		StaticVariables.LevelCounter=2;
		loadingIMG.SetActive(true);
	}
	public void LevelThree()
	{
		
		// Here and in LevelFour the click sound plays only after the check passes, so a tap on a
		// locked level is silent.
		int lUnlockedLevels = PlayerPrefs.GetInt("UnlockedLevels");
		if(lUnlockedLevels < 3) {
			return;
		}
		mAudioScript.playButtonClickSound();
		PlayerPrefs.SetInt("SelectedLevel", 3);
		StaticVariables.LevelCounter=3;

		loadingIMG.SetActive(true);
	}
	
	public void LevelFour()
	{
		
		int lUnlockedLevels = PlayerPrefs.GetInt("UnlockedLevels");
		if(lUnlockedLevels < 4) {
			return;
		}
		mAudioScript.playButtonClickSound();
		PlayerPrefs.SetInt("SelectedLevel", 4);
		StaticVariables.LevelCounter=4;
		
		loadingIMG.SetActive(true);
	}
	
	public void LevelFive()
	{
		mAudioScript.playButtonClickSound();
		int lUnlockedLevels = PlayerPrefs.GetInt("UnlockedLevels");
		if(lUnlockedLevels < 5) {
			return;
		}
		PlayerPrefs.SetInt("SelectedLevel", 5);
		StaticVariables.LevelCounter=5;

		loadingIMG.SetActive(true);
	}

	public void LevelSix()
	{
		mAudioScript.playButtonClickSound();
		int lUnlockedLevels = PlayerPrefs.GetInt("UnlockedLevels");
		if(lUnlockedLevels < 6) {
			return;
		}
		PlayerPrefs.SetInt("SelectedLevel", 6);
		StaticVariables.LevelCounter=6;
		
		loadingIMG.SetActive(true);
	}

	public void LevelSeven()
	{
		mAudioScript.playButtonClickSound();
		int lUnlockedLevels = PlayerPrefs.GetInt("UnlockedLevels");
		if(lUnlockedLevels < 7) {
			return;
		}
		PlayerPrefs.SetInt("SelectedLevel", 7);
		StaticVariables.LevelCounter=7;
		
		loadingIMG.SetActive(true);
	}

	public void LevelEight()
	{
		mAudioScript.playButtonClickSound();
		int lUnlockedLevels = PlayerPrefs.GetInt("UnlockedLevels");
		if(lUnlockedLevels < 8) {
			return;
		}
		PlayerPrefs.SetInt("SelectedLevel", 8);
		StaticVariables.LevelCounter=8;
		
		loadingIMG.SetActive(true);
	}

	public void LevelNine()
	{
		mAudioScript.playButtonClickSound();
		int lUnlockedLevels = PlayerPrefs.GetInt("UnlockedLevels");
		if(lUnlockedLevels < 9) {
			return;
		}
		PlayerPrefs.SetInt("SelectedLevel", 9);
		StaticVariables.LevelCounter=9;
		
		loadingIMG.SetActive(true);
	}

	public void LevelTen()
	{
		mAudioScript.playButtonClickSound();
		int lUnlockedLevels = PlayerPrefs.GetInt("UnlockedLevels");
		if(lUnlockedLevels < 10) {
			return;
		}
		PlayerPrefs.SetInt("SelectedLevel", 10);
		StaticVariables.LevelCounter=10;


		
		loadingIMG.SetActive(true);
	}

	IEnumerator LoadingBack()
	{
		yield return new WaitForSeconds (0.2f);
		Application.LoadLevel ("MainMenuScene");
	}


	/// <summary>
	/// Loads animalSelection straight after starting the click sound, with no loading bar.
	/// </summary>
	public void backbtnfun()
	{
		mAudioScript.playButtonClickSound();
		Application.LoadLevel("animalSelection");
	}
	

}
