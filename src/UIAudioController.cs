using UnityEngine;

/// <summary>
/// The button click sound of a scene ("UIAudio"), muted when the effect sounds are off.
/// </summary>
public class UIAudioController : MonoBehaviour
{
	public AudioSource BtnClickSound;

	void Start()
	{
		// each scene has its own UIAudio: take the saved setting, 1 = muted
		if ( GameController.GetInstance.EffectSoundOn == 1 ) { MuteEffectsSound(); }
	}

	public void MuteEffectsSound()
	{
		BtnClickSound.mute = true;
	}

	public void UnMuteEffectsSound()
	{
		BtnClickSound.mute = false;
	}
}
