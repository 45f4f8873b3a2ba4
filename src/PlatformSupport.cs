/*
 * Lazily created helper that quits the application and sets two UIToggles from the music and sound
 * settings that DataReadWrite stores.
 */
using UnityEngine;

public class PlatformSupport
{
	public static PlatformSupport G_PlatformSupport = null;
	public static PlatformSupport GetSingleton()
	{
		if (G_PlatformSupport == null)
		{
			G_PlatformSupport = new PlatformSupport();
		}
		return G_PlatformSupport;
	}

	public static void QuitGame()
	{
		Application.Quit();
	}

	public void isMusicOn(GameObject musicCheck, GameObject soundCheck)
	{
		bool musicEnable = DataReadWrite.GetSingleton().GetMusicEnable();
		bool soundEnable = DataReadWrite.GetSingleton().GetSoundEnable();
		// Each toggle gets the inverse of its setting, so enabled music leaves the music toggle
		// unchecked.
		musicCheck.GetComponent<UIToggle>().value = !musicEnable;
		soundCheck.GetComponent<UIToggle>().value = !soundEnable;
	}
}
