using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The ingame settings panel for the ingame settings dialog.
/// </summary>
public class IngameSettings : Displayer
{
	// That basically enable/disables the audio channels from playing
	public Toggle music;
	public Toggle sound;

	// Start is called before the first frame update
	void Start()
	{

	}

	public override void Display()
	{
		// The toggles show the mute flags, so a ticked box means muted; checkmark colours then follow
		// the toggles.
		music.isOn = GameInstance.Instance.isMusicMute;
		sound.isOn = GameInstance.Instance.isSFXMute;

		music.transform.Find("Background/Checkmark").gameObject.GetComponent<TextUnicode>().color = music.isOn ? Color.red : new Color(0, 0, 0, 0);
		sound.transform.Find("Background/Checkmark").gameObject.GetComponent<TextUnicode>().color = sound.isOn ? Color.red : new Color(0, 0, 0, 0);
	}
}
