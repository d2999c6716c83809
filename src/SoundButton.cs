/*
 * Toggles the stored SoundOn flag, pauses or resumes the AudioListener to match, and shows the
 * matching button sprite, which Awake also sets from the saved state.
 */
using UnityEngine;
using UnityEngine.UI;

public class SoundButton : MonoBehaviour {

	void Awake() {
		ChangeSound ();
	}

	public void SoundChange() {
		PlayerPrefsX.SetBool ("SoundOn", !PlayerPrefsX.GetBool ("SoundOn"));
		AudioListener.pause = !PlayerPrefsX.GetBool ("SoundOn");
		ChangeSound ();
	}

	public void ChangeSound() {
		if (PlayerPrefsX.GetBool ("SoundOn")) {
			GetComponent<Image> ().sprite = Resources.Load<Sprite> ("Images/buttons/soundOn");
		} else {
			GetComponent<Image> ().sprite = Resources.Load<Sprite> ("Images/buttons/soundOff");
		}
	}
}
