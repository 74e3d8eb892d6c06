/*
 * Turns DataManager.data.volume, from 0 to 3, into a button sprite and MasterAudio levels, and
 * cycles that value on tap.
 */
using UnityEngine;
using UnityEngine.UI;
using DarkTonic.MasterAudio;

public class ButtonActionSound : MonoBehaviour {
 
 	public Sprite mute;
	public Sprite FX1;
	public Sprite FX2;
	public Sprite music;
	
	public Image image;


	void Update () 
	{
		// Reapplied every frame, so a volume set elsewhere, such as one loaded from a save, shows
		// up here. Setting 1 gives half master volume and 2 gives full volume. Only 3 fades the
		// playlists up to 1; the others fade them to 0 over 0.1 s. Values outside 0–3 match no
		// case and change nothing.
		switch(DataManager.data.volume)
		{
			case 1:
				image.sprite = FX1;
				MasterAudio.MasterVolumeLevel = 0.5f;
				MasterAudio.FadeAllPlaylistsToVolume(0, 0.1f);
				break;
			case 2:
				image.sprite = FX2;
				MasterAudio.MasterVolumeLevel = 1;
				MasterAudio.FadeAllPlaylistsToVolume(0, 0.1f);
				break;
			case 3:
				image.sprite = music;
				MasterAudio.MasterVolumeLevel = 1;
				MasterAudio.FadeAllPlaylistsToVolume(1f, 0.1f);
				break;
			case 0:
				image.sprite = mute;
				MasterAudio.MasterVolumeLevel = 0;
				MasterAudio.FadeAllPlaylistsToVolume(0, 0.1f);
				break;
		}
	}
	
	public void CycleSoundStates()
	{
		// Steps down with wraparound, 3 → 2 → 1 → 0 → 3. The sprite changes at once, and the audio
		// follows on the next Update.
		switch(DataManager.data.volume)
		{
			case 2:
				DataManager.data.volume = 1;
				image.sprite = FX1;
				break;
			case 3:
				DataManager.data.volume = 2;
				image.sprite = FX2;
				break;
			case 0:
				DataManager.data.volume = 3;
				image.sprite = music;
				break;
			case 1:
				DataManager.data.volume = 0;
				image.sprite = mute;
				break;

		}
	}

}
