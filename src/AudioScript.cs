using UnityEngine;

/// <summary>
/// Sits on the screen's camera and plays through that object's AudioSource. The clips are set in the
/// inspector.
/// </summary>
public class AudioScript : MonoBehaviour {

	public AudioClip BackgroundMusic;

	public AudioClip ButtonClickSound;

	public AudioClip[] Sounds;

	// -1 starts the background music, looping; n >= 0 plays sound n once.
	public void playMusic(int index) {
		AudioSource lSource = GetComponent<AudioSource>();
		if(index < 0) {
			lSource.clip = BackgroundMusic;
			lSource.loop = true;
			lSource.Play();
		}
		else {
			lSource.PlayOneShot(Sounds[index]);
		}
	}

	public void playButtonClickSound() {
		GetComponent<AudioSource>().PlayOneShot(ButtonClickSound);
	}
}
