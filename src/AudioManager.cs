/*
 * Keeps a single AudioManager through the static G_AudioManager: the first instance to wake loads
 * the clips, and any later instance destroys its own game object. Callers pass their own
 * AudioSource to have a clip set and played, while the static SwitchMusic loops a music clip on
 * the UI camera's first AudioSource.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class AudioManager : MonoBehaviour {
	public Dictionary<Common.COMMON_SOUND, AudioClip> audioDic; 
	public static AudioClip[] fushenAC;

	public static AudioManager G_AudioManager = null;
	
	public static AudioManager GetSingleton()
	{
		return G_AudioManager;
	}
	
	public AudioManager()
	{}

	// Use this for initialization
	void Awake () {
		if(G_AudioManager == null)
		{
			G_AudioManager = this;
			InitAudioSource();
		}
		else
		{
			Destroy(gameObject);
		}
	}
	
	
	void InitAudioSource()
	{
		audioDic = new Dictionary<Common.COMMON_SOUND, AudioClip>();
		// Each COMMON_SOUND name is also the file name under Audio/Generic, so every enum name
		// gets a key; a clip that fails to load is stored as null.
		foreach(string item in Enum.GetNames(typeof(Common.COMMON_SOUND)))
		{
			AudioClip ac = Resources.Load ("Audio/Generic/" + item) as AudioClip;
			audioDic.Add((Common.COMMON_SOUND)Enum.Parse (typeof(Common.COMMON_SOUND), item), ac);
		}

		//Music
		fushenAC = new AudioClip[]{Resources.Load ("Audio/run_stage1") as AudioClip, Resources.Load ("Audio/fushen") as AudioClip};
	}
	
	public void PlaySound(Common.COMMON_SOUND soundType, bool isLoop, AudioSource audioSource)
	{
		if(audioSource != null)
		{
			AudioClip clip = audioDic[soundType];
			audioSource.clip = clip;	
			audioSource.loop = isLoop;
			audioSource.Play(); 
		}
	}
	
	public void PlaySoundOnce(Common.COMMON_SOUND soundType, AudioSource audioSource)
	{
		PlaySound(soundType, false, audioSource);
	}

	public static void SwitchMusic(Common.MUSIC_TYPE music){
		AudioSource[] audios = RunnerBehaviour.UICamera.GetComponents<AudioSource>();
		if (audios != null) {
			// The music type's integer value indexes the two-element fushenAC array directly, so
			// only 0 and 1 select a clip.
			AudioClip clip = AudioManager.fushenAC[(int)music];
			audios[0].clip = clip;
			audios[0].loop = true;
			audios[0].Play();
		}
	}
}
