// Plays the engine's part: builds each screen as its scene would hold it, runs its frames and taps its
// buttons. What happens is printed by the scripts and the stand-ins.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

// Each section builds its screen through a Screens method that first calls Engine.NewScene, so the
// previous screen's objects and pending delayed calls are gone before the next one exists.
Console.WriteLine("== Loading screen");
Screens.Loading();
// 150 frames of 0.02 s are 3 seconds of game time at timeScale 1, past the 2 seconds the tests
// expect the loading bar to take. Here LoadLevel only prints and empties the scene, so the frames
// after it run nothing.
Engine.Frames(150);

Console.WriteLine("== Main menu");
Screens.MainMenu();
// Start runs only inside Engine.Frame, on each script's first frame, so one frame comes before any
// tap.
Engine.Frame();
Engine.Tap(GameObject.Find("Rate"));
Engine.Tap(GameObject.Find("MoreApps"));
Engine.Tap(GameObject.Find("Play"));

Console.WriteLine("== Mode menu");
Screens.ModeMenu();
Engine.Frame();
Engine.Tap(GameObject.Find("Challenge"));

Console.WriteLine("== Level selection, 3 levels unlocked");
// Set before the screen is built and framed, so its first frame already sees three unlocked
// levels.
PlayerPrefs.SetInt("UnlockedLevels", 3);
LevelSelection lSelection = Screens.LevelMenu();
Engine.Frame();
Console.WriteLine("Tap level four (locked)");
// Index 3 is level four. Engine.Tap skips a disabled Button, and the tests expect buttons from the
// fourth on to be disabled, so nothing should happen.
Engine.Tap(lSelection.LevelButtons[3]);
Console.WriteLine("Tap level two");
Engine.Tap(lSelection.LevelButtons[1]);
// 250 frames are 5 seconds; the tests expect the Levels scene to load about 4 seconds after the
// tap.
Engine.Frames(250);
Console.WriteLine("SelectedLevel " + PlayerPrefs.GetInt("SelectedLevel") + ", LevelCounter " + StaticVariables.LevelCounter);

Console.WriteLine("== Level screen, 3 levels unlocked");
LevelClickListeners lLevels = Screens.LevelScreen();
Engine.Frame();
Console.WriteLine("Touch level four (locked)");
// Engine.Touch sends OnMouseDown and OnMouseUp only while the object's collider is enabled, which
// the tests expect for the first three levels only.
Engine.Touch(lLevels.Level4);
Console.WriteLine("Touch level three");
Engine.Touch(lLevels.Level3);

Console.WriteLine("== Hunt");
LionBehaviour lLion = Screens.Hunt();
Screens.Report(lLion, 10);
lLion.Source.transform.position = new Vector3(0, 0, 10);
Screens.Report(lLion, 100);
Screens.Report(lLion, 100);
lLion.Source.transform.position = new Vector3(0, 0, 27);
lLion.Source.animation.Play("Attack Right Paw");
// Find skips destroyed objects, so the loop ends once the lion's delayed Destroy has fired. Each
// round spaces hits more than 2 seconds apart, as the tests do.
while (GameObject.Find("Lion") != null) {
	Screens.Report(lLion, 10);
	// Stands in for the engine's trigger callback: Call passes the player's collider as the single
	// argument when OnTriggerStay takes one.
	lLion.gameObject.SendMessage("OnTriggerStay", lLion.Source.GetComponent<Collider>());
	Engine.Frames(100);
}
Console.WriteLine("Lion is gone; NoofAnimalsDied " + StaticVariables.NoofAnimalsDied);

/// <summary>Builds each screen's objects; tests build their screens through these too.</summary>
public static class Screens {

	/// <summary>
	/// The Image sits on the same object as LoadingScene, so GetComponent&lt;Image&gt; from the
	/// script or a test finds the bar.
	/// </summary>
	public static LoadingScene Loading() {
		Engine.NewScene("LoadingScene");
		GameObject lBar = new GameObject("LoadingBar");
		lBar.AddComponent<Image>();
		return lBar.AddComponent<LoadingScene>();
	}

	public static MainMenuClickListeners MainMenu() {
		Engine.NewScene("MainMenuScene");
		MainMenuClickListeners lMenu = Camera("Main Camera").AddComponent<MainMenuClickListeners>();
		MakeButton("Play", lMenu.Play);
		MakeButton("Rate", lMenu.Rate);
		MakeButton("MoreApps", lMenu.MoreApps);
		return lMenu;
	}

	public static ModeSelection ModeMenu() {
		Engine.NewScene("ModeSelection");
		ModeSelection lMenu = new GameObject("ModeMenu").AddComponent<ModeSelection>();
		MakeButton("Challenge", lMenu.ChallangeButton);
		MakeButton("FreeMode", lMenu.FreeModeButton);
		MakeButton("Back", lMenu.BackButton);
		return lMenu;
	}

	public static LevelSelection LevelMenu() {
		Engine.NewScene("LevelSelection");
		LevelSelection lMenu = Camera("Main Camera").AddComponent<LevelSelection>();
		// Method groups in level order, so index i becomes button i and lock i, both named for
		// level i + 1.
		Action[] lLevels = { lMenu.LevelOne, lMenu.LevelTwo, lMenu.LevelThree, lMenu.LevelFour, lMenu.LevelFive,
			lMenu.LevelSix, lMenu.LevelSeven, lMenu.LevelEight, lMenu.LevelNine, lMenu.LevelTen };
		lMenu.LevelButtons = lLevels.Select((l, i) => MakeButton("Level" + (i + 1), l)).ToArray();
		lMenu.Locks = lLevels.Select((l, i) => new GameObject("Lock" + (i + 1))).ToArray();
		lMenu.loadingIMG = new GameObject("LoadingImage");
		// Progress is parented below this inactive object, so it is inactive in the hierarchy too,
		// and Find skips both until the image is activated.
		lMenu.loadingIMG.SetActive(false);
		GameObject lBar = new GameObject("Progress");
		lBar.transform.parent = lMenu.loadingIMG.transform;
		lMenu.progress = lBar.AddComponent<Image>();
		MakeButton("Back", lMenu.backbtnfun);
		return lMenu;
	}

	public static LevelClickListeners LevelScreen() {
		Engine.NewScene("Levels");
		Camera("HudCamera");
		Transform lDark = new GameObject("DarkButtons").transform;
		Transform lBright = new GameObject("BrightButtons").transform;
		// Each row gets MaxLevels objects, but only the first five are handed to the screen script
		// below.
		GameObject[] lLevels = new GameObject[StaticVariables.MaxLevels];
		for (int i = 0; i < lLevels.Length; ++i) {
			new GameObject("Dark" + (i + 1)).transform.parent = lDark;
			lLevels[i] = Touchable("Level" + (i + 1));
			// Children are appended in creation order, so GetChild(i) under either parent is level
			// i + 1.
			lLevels[i].transform.parent = lBright;
		}
		LevelClickListeners lScreen = new GameObject("LevelScreen").AddComponent<LevelClickListeners>();
		lScreen.Level1 = lLevels[0];
		lScreen.Level2 = lLevels[1];
		lScreen.Level3 = lLevels[2];
		lScreen.Level4 = lLevels[3];
		lScreen.Level5 = lLevels[4];
		lScreen.Back = Touchable("Back");
		return lScreen;
	}

	// The player stands at the origin, the lion 20 away, and HuntPos 30 away.
	public static LionBehaviour Hunt() {
		Engine.NewScene("Level3");
		Camera("HudCamera");
		GameObject lPlayer = new GameObject("Player");
		lPlayer.tag = "Player";
		lPlayer.AddComponent<Animation>();
		lPlayer.AddComponent<BoxCollider>();
		GameObject lLionObject = new GameObject("Lion");
		lLionObject.transform.position = new Vector3(0, 0, 20);
		lLionObject.AddComponent<Animation>();
		lLionObject.AddComponent<BoxCollider>();
		LionBehaviour lLion = lLionObject.AddComponent<LionBehaviour>();
		lLion.mNavMeshAgent = lLionObject.AddComponent<NavMeshAgent>();
		lLion.Source = lPlayer;
		lLion.HealthBar = new GameObject("HealthBar");
		lLion.HealthBar.transform.parent = lLionObject.transform;
		// The tests see the bar's x scale fall from 1 to 0.75 on one hit and reach 0 after three
		// more, steps of this size.
		lLion.newWidth = 0.25f;
		lLion.MainCamera = new GameObject("Main Camera");
		lLion.HuntPos = new GameObject("HuntPos").transform;
		lLion.HuntPos.position = new Vector3(0, 0, 30);
		return lLion;
	}

	/// <summary>Runs that many frames, then prints where the lion is and what it plays.</summary>
	public static void Report(LionBehaviour lion, int frames) {
		Engine.Frames(frames);
		// Yields null when the lion's single clip name matches none of the four, and concatenating
		// null prints nothing.
		string lClip = new[] { "Idle", "run", "Attack", "death" }.FirstOrDefault(lion.gameObject.animation.IsPlaying);
		Console.WriteLine("Player at " + lion.Source.transform.position.z + ", lion at " + lion.transform.position.z + ", plays " + lClip);
	}

	// A camera with the screen's AudioScript and placeholder clips.
	static GameObject Camera(string name) {
		GameObject lCamera = new GameObject(name);
		lCamera.AddComponent<AudioSource>();
		AudioScript lAudio = lCamera.AddComponent<AudioScript>();
		lAudio.BackgroundMusic = new AudioClip { name = "music" };
		lAudio.ButtonClickSound = new AudioClip { name = "click" };
		lAudio.Sounds = Enumerable.Range(0, 5).Select(i => new AudioClip { name = "sound " + i }).ToArray();
		return lCamera;
	}

	static GameObject MakeButton(string name, Action onClick) {
		GameObject lButton = new GameObject(name);
		lButton.AddComponent<Button>().onClick.AddListener(onClick);
		return lButton;
	}

	static GameObject Touchable(string name) {
		GameObject lButton = new GameObject(name);
		// Engine.Touch looks for a Collider and accepts this subclass; without one, a touch does
		// nothing.
		lButton.AddComponent<BoxCollider>();
		lButton.AddComponent<DialogButton>();
		return lButton;
	}
}
