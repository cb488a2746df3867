using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// One test a screen, built and driven as the example does. The stand-in's state is shared, so the
// tests stay in this one class, which xunit runs one test at a time.
public class ScreenTests {

	[Fact]
	public void LoadingScreenLoadsMainMenuOnceTheBarIsFull() {
		Image lBar = Screens.Loading().GetComponent<Image>();
		// 99 frames are 1.98 s and two more make 2.02 s, so the main menu is expected to load
		// about 2 seconds in.
		Engine.Frames(99);
		Assert.True(lBar.fillAmount < 1);
		Assert.Equal("LoadingScene", Application.loadedLevelName);
		Engine.Frames(2);
		Assert.Equal("MainMenuScene", Application.loadedLevelName);
	}

	[Fact]
	public void MainMenuOpensItsPagesAndPlayLoadsAnimalSelection() {
		StringWriter lOutput = new StringWriter();
		Console.SetOut(lOutput);
		Screens.MainMenu();
		Engine.Frame();
		Engine.Tap(GameObject.Find("Rate"));
		Engine.Tap(GameObject.Find("MoreApps"));
		// Rate and MoreApps must each print an OpenURL line, with two different https addresses.
		Assert.Equal(2, lOutput.ToString().Split('\n').Where(l => l.StartsWith("OpenURL https://")).Distinct().Count());
		Engine.Tap(GameObject.Find("Play"));
		Assert.Equal("animalSelection", Application.loadedLevelName);
	}

	[Theory]
	[InlineData("Challenge", "LevelSelection")]
	[InlineData("FreeMode", "FreeModeScene")]
	[InlineData("Back", "AnimalSelection")]
	public void ModeMenuButtonsLoadTheirScenes(string button, string level) {
		Screens.ModeMenu();
		Engine.Frame();
		Engine.Tap(GameObject.Find(button));
		Assert.Equal(level, Application.loadedLevelName);
	}

	[Fact]
	public void LevelSelectionOpensOnlyUnlockedLevels() {
		// With the key gone, GetInt returns 0; the screen's first frame is expected to store 1.
		PlayerPrefs.DeleteAll();
		Screens.LevelMenu();
		Engine.Frame();
		Assert.Equal(1, PlayerPrefs.GetInt("UnlockedLevels"));

		PlayerPrefs.SetInt("UnlockedLevels", 3);
		LevelSelection lMenu = Screens.LevelMenu();
		Engine.Frame();
		Assert.Equal(Enumerable.Range(0, StaticVariables.MaxLevels).Select(i => i >= 3), lMenu.Locks.Select(l => l.activeSelf));
		Assert.Equal(Enumerable.Range(0, StaticVariables.MaxLevels).Select(i => i < 3), lMenu.LevelButtons.Select(b => b.GetComponent<Button>().enabled));
		// Called directly, not through the disabled button; even after 300 frames, 6 seconds, the
		// scene must stay unchanged.
		lMenu.LevelFour();
		Engine.Frames(300);
		Assert.Equal("LevelSelection", Application.loadedLevelName);

		Engine.Tap(lMenu.LevelButtons[1]);
		Assert.Equal(2, PlayerPrefs.GetInt("SelectedLevel"));
		Assert.Equal(2, StaticVariables.LevelCounter);
		// The Levels scene is expected between 3.98 and 4.02 seconds after the tap.
		Engine.Frames(199);
		Assert.Equal("LevelSelection", Application.loadedLevelName);
		Engine.Frames(2);
		Assert.Equal("Levels", Application.loadedLevelName);

		Screens.LevelMenu();
		Engine.Frame();
		Engine.Tap(GameObject.Find("Back"));
		Assert.Equal("animalSelection", Application.loadedLevelName);
	}

	[Fact]
	public void LevelScreenOpensOnlyUnlockedLevels() {
		PlayerPrefs.SetInt("UnlockedLevels", 3);
		LevelClickListeners lScreen = Screens.LevelScreen();
		Engine.Frame();
		Transform lDark = GameObject.Find("DarkButtons").transform;
		Transform lBright = GameObject.Find("BrightButtons").transform;
		Assert.Equal(Enumerable.Range(0, StaticVariables.MaxLevels).Select(i => i >= 3), Enumerable.Range(0, StaticVariables.MaxLevels).Select(i => lDark.GetChild(i).gameObject.activeSelf));
		Assert.Equal(Enumerable.Range(0, StaticVariables.MaxLevels).Select(i => i < 3), Enumerable.Range(0, StaticVariables.MaxLevels).Select(i => lBright.GetChild(i).GetComponent<BoxCollider>().enabled));
		// The fourth level's collider is disabled, so Engine.Touch sends nothing.
		Engine.Touch(lScreen.Level4);
		Assert.Equal("Levels", Application.loadedLevelName);

		Engine.Touch(lScreen.Level3);
		Assert.Equal(3, PlayerPrefs.GetInt("SelectedLevel"));
		Assert.Equal("Level3", Application.loadedLevelName);

		// Rebuilt because loading Level3 emptied the scene.
		lScreen = Screens.LevelScreen();
		Engine.Frame();
		Engine.Touch(lScreen.Back);
		Assert.Equal("CheetahSelection", Application.loadedLevelName);
	}

	[Fact]
	public void LionRunsAttacksAndDiesOnce() {
		LionBehaviour lLion = Screens.Hunt();
		Animation lAnimation = lLion.gameObject.animation;
		Engine.Frames(10);
		// With the player 20 away, the lion is expected to stay at its spawn point, idle.
		Assert.Equal(20, lLion.transform.position.z);
		Assert.True(lAnimation.IsPlaying("Idle"));

		lLion.Source.transform.position = new Vector3(0, 0, 10);
		Engine.Frames(100);
		Assert.True(lAnimation.IsPlaying("run"));
		Engine.Frames(100);
		Assert.Equal(30, lLion.transform.position.z);

		StringWriter lOutput = new StringWriter();
		Console.SetOut(lOutput);
		lLion.Source.transform.position = new Vector3(0, 0, 27);
		Engine.Frame();
		Assert.True(lAnimation.IsPlaying("Attack"));
		Collider lPaw = lLion.Source.GetComponent<Collider>();
		// Without the paw attack clip playing, a trigger does no damage.
		lLion.gameObject.SendMessage("OnTriggerStay", lPaw);
		Assert.Equal(1, lLion.HealthBar.transform.localScale.x);

		lLion.Source.animation.Play("Attack Right Paw");
		lLion.gameObject.SendMessage("OnTriggerStay", lPaw);
		// A second trigger at the same moment must not land a second hit.
		lLion.gameObject.SendMessage("OnTriggerStay", lPaw);
		Assert.Equal(0.75f, lLion.HealthBar.transform.localScale.x);
		Engine.Frames(95);
		lLion.gameObject.SendMessage("OnTriggerStay", lPaw);
		Assert.Equal(0.75f, lLion.HealthBar.transform.localScale.x);
		// The one landed hit printed sound 4 exactly once.
		Assert.Single(lOutput.ToString().Split('\n'), l => l.Contains("sound 4"));

		// The lion attacks again 2 seconds after each attack, which lets one more hit land.
		int lDied = StaticVariables.NoofAnimalsDied;
		for (int i = 0; i < 3; ++i) {
			Engine.Frames(100);
			lLion.gameObject.SendMessage("OnTriggerStay", lPaw);
		}
		Assert.Equal(0, lLion.HealthBar.transform.localScale.x);
		Assert.True(lAnimation.IsPlaying("death"));
		// A trigger after death must not count the death again.
		Engine.Frames(95);
		lLion.gameObject.SendMessage("OnTriggerStay", lPaw);
		Assert.Equal(lDied + 1, StaticVariables.NoofAnimalsDied);
		Assert.NotNull(GameObject.Find("Lion"));
		// The lion is expected to vanish between 95 and 105 frames after the fatal hit, about 2
		// seconds.
		Engine.Frames(10);
		Assert.Null(GameObject.Find("Lion"));
	}
}
