/*
 * Keeps the sound-effects and background-music settings in static fields, where 1 means on and 0
 * means off. Awake loads them from PlayerPrefs, and the toggle methods save the flipped value.
 */
using UnityEngine;

public class  MyAudioSettings: MonoBehaviour
{
	public static int background=1;
	public static int soundEffects=1;
	void Awake ()
	{
		UnityEngine.AudioListener.volume = 0f;

		if(PlayerPrefs.HasKey("SFX"))
			soundEffects=PlayerPrefs.GetInt("SFX");
		if(PlayerPrefs.HasKey("BackgroundSound"))
			background= PlayerPrefs.GetInt("BackgroundSound");

		UnityEngine.AudioListener.volume = 1f;

	}


	/// <summary>
	/// Saves 1 minus the current value and returns the stored value; the caller must assign it
	/// back.
	/// </summary>
	public static int ToggleSaveSoundEffectsSettings()
	{
		PlayerPrefs.SetInt("SFX",1-soundEffects);
		PlayerPrefs.Save ();

		return PlayerPrefs.GetInt("SFX");
	}


	public static int ToggleSaveBackgroundSoundSettings()
	{
		PlayerPrefs.SetInt("BackgroundSound",1-background);
		PlayerPrefs.Save ();
		  
		return PlayerPrefs.GetInt("BackgroundSound");
	}
}
