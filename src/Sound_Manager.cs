/*
 * Plays the game's audio on three sources: one-shot effects on effects_source, looping music on
 * music_source and the thunder loop on lighting_source. Awake publishes the object through the
 * static instance field, and Start begins the menu music. Effects check the static isSound flag
 * each time they are asked for; in this class, the flag reaches music and thunder only when
 * panelHide_soundEnable unmutes them.
 */
using UnityEngine;

public class Sound_Manager : MonoBehaviour
{
	public static Sound_Manager instance;
	/// <summary>
	/// Static, so one setting holds for every instance and across scene loads.
	/// </summary>
	public static bool isSound = true;
	public AudioSource effects_source, music_source, lighting_source;
	public AudioClip buttonClick_clip, coinADD_clip, starADD_clip, starComplete_clip, noEnoughCoin_clip, upgradePlane_clip, boosterEnable_clip,
		boosterDisable_clip, destroyPlane_clip, levelFail_clip, collectBaloon_clip, swipe_clip, popUp_clip, menu_music, gamePlay_music;

	void Awake()
	{
		instance = this;
	}

	void Start()
	{
		play_menu_Music();
	}

	#region one-shot effects, heard while isSound is on
	/// <summary>
	/// PlayOneShot lets effects overlap on the one source without replacing its clip.
	/// </summary>
	void play_effect(AudioClip clip)
	{
		if (isSound)
		{
			effects_source.PlayOneShot(clip);
		}
	}

	public void play_buttonClick_Sound()
	{
		play_effect(buttonClick_clip);
	}

	public void play_coinADD_Sound()
	{
		play_effect(coinADD_clip);
	}

	public void play_starADD_Sound()
	{
		play_effect(starADD_clip);
	}

	public void play_starComplete_Sound()
	{
		play_effect(starComplete_clip);
	}

	public void play_noEnoughCoin_Sound()
	{
		play_effect(noEnoughCoin_clip);
	}

	public void play_upgradePlane_Sound()
	{
		play_effect(upgradePlane_clip);
	}

	public void play_boosterEnable_Sound()
	{
		play_effect(boosterEnable_clip);
	}

	public void play_boosterDisable_Sound()
	{
		play_effect(boosterDisable_clip);
	}

	public void play_destroyPlane_Sound()
	{
		play_effect(destroyPlane_clip);
	}

	public void play_levelFail_Sound()
	{
		play_effect(levelFail_clip);
	}

	public void play_collectBaloon_Sound()
	{
		play_effect(collectBaloon_clip);
	}

	public void play_swipe_Sound()
	{
		play_effect(swipe_clip);
	}

	public void play_popUp_Sound()
	{
		play_effect(popUp_clip);
	}
	#endregion

	#region music and the thunder loop
	void play_music(AudioClip clip)
	{
		music_source.clip = clip;
		// Loop is set on every start, whatever the source was set up with.
		music_source.loop = true;
		music_source.Play();
	}

	public void play_menu_Music()
	{
		play_music(menu_music);
	}

	public void play_gamePlay_Music()
	{
		play_music(gamePlay_music);
	}

	public void start_LightingSound()
	{
		lighting_source.Play();
	}

	public void stop_LightingSound()
	{
		lighting_source.Stop();
	}

	/// <summary>
	/// A panel over the flight silences the music and thunder; button clicks still sound.
	/// </summary>
	public void panelShow_soundDisable()
	{
		music_source.mute = true;
		lighting_source.mute = true;
	}

	public void panelHide_soundEnable()
	{
		// Unmutes only while sound is on; with isSound off, both sources stay muted.
		music_source.mute = !isSound;
		lighting_source.mute = !isSound;
	}
	#endregion
}
