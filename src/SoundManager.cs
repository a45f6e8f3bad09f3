using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Plays the music and the sound effects, one clip per SoundState. Music goes through
/// bgMusicSource and the BBQ street's ambient loop through bbqBGSource. Effects played during
/// gameplay go through sources kept in a list, so the screens opened over gameplay can mute or drop
/// them together; other effects (menu taps and rewards) go through sfxSource. Global.isBGMusicOn
/// and Global.isSfxOn are honoured when a sound starts; SettingScript and MenuSystem.SoundCheck
/// mute the sources when they change.
/// </summary>
public class SoundManager : MonoBehaviour
{
	public static SoundManager instance;

	public AudioSource bgMusicSource;
	public AudioSource sfxSource;
	public AudioSource bbqBGSource;
	// Indexed by (int)SoundState.
	public AudioClip[] clips;
	// One rolling sound per slot-machine reel.
	public AudioSource[] slotMachineSlots;
	// Callers only ever clear it: purchase sounds play at normal pitch.
	[HideInInspector]
	public bool purchasePitch;

	List<AudioSource> sfxList = new List<AudioSource> ();
	bool isSfxListMuted;
	SoundState currentBG;

	void Awake ()
	{
		// Lives from Splash on; a copy in a later scene gives way to the first.
		if (instance != null && instance != this) {
			Destroy (this);
			return;
		}
		instance = this;
		DontDestroyOnLoad (gameObject);

		if (bgMusicSource == null)
			bgMusicSource = gameObject.AddComponent<AudioSource> ();
		if (sfxSource == null)
			sfxSource = gameObject.AddComponent<AudioSource> ();
		if (bbqBGSource == null)
			bbqBGSource = gameObject.AddComponent<AudioSource> ();
		if (slotMachineSlots == null || slotMachineSlots.Length < 3) {
			slotMachineSlots = new AudioSource[3];
			for (int i = 0; i < slotMachineSlots.Length; i++)
				slotMachineSlots [i] = gameObject.AddComponent<AudioSource> ();
		}
		bgMusicSource.loop = true;
		bbqBGSource.loop = true;
	}

	AudioClip GetClip (SoundState state)
	{
		int i = (int)state;
		return clips != null && i < clips.Length ? clips [i] : null;
	}

	public void PlaySFX (SoundState state)
	{
		if (MenuSystem.instance != null && MenuSystem.instance.CurrentStateID == StateID.InGameState) {
			PlayFromList (GetClip (state));
		} else {
			sfxSource.clip = GetClip (state);
			sfxSource.mute = !Global.isSfxOn;
			sfxSource.Play ();
		}
	}

	public void PlayCustomerVoice (AudioClip voice)
	{
		PlayFromList (voice);
	}

	// Reuses a list source that has finished, or adds one.
	void PlayFromList (AudioClip clip)
	{
		AudioSource source = null;
		for (int i = 0; i < sfxList.Count; i++) {
			if (!sfxList [i].isPlaying) {
				source = sfxList [i];
				break;
			}
		}
		if (source == null) {
			source = gameObject.AddComponent<AudioSource> ();
			sfxList.Add (source);
		}
		source.clip = clip;
		source.mute = isSfxListMuted || !Global.isSfxOn;
		source.Play ();
	}

	public void MuteAllSFXFromList (bool mute)
	{
		isSfxListMuted = mute;
		for (int i = 0; i < sfxList.Count; i++)
			sfxList [i].mute = mute || !Global.isSfxOn;
	}

	public void RemoveAllSFXFromList ()
	{
		for (int i = 0; i < sfxList.Count; i++) {
			sfxList [i].Stop ();
			Destroy (sfxList [i]);
		}
		sfxList.Clear ();
	}

	public void PlayBGSound (SoundState state)
	{
		if (state == SoundState.SFX_BBQ_BG) {
			bbqBGSource.clip = GetClip (state);
			bbqBGSource.mute = !Global.isSfxOn;
			bbqBGSource.Play ();
			return;
		}
		currentBG = state;
		bgMusicSource.clip = GetClip (state);
		bgMusicSource.mute = !Global.isBGMusicOn;
		bgMusicSource.volume = 1f;
		bgMusicSource.Play ();
	}

	public void StopBGSound ()
	{
		bgMusicSource.Stop ();
	}

	public void StopBBQBG ()
	{
		bbqBGSource.Stop ();
	}

	public void StopFotuneWheelBG ()
	{
		if (currentBG == SoundState.FOTUNE_WHEEL_BG)
			bgMusicSource.Stop ();
	}

	// Sets the music volume: 0.5 under the result screen, 1 to restore it.
	public void DecreaseBGVolume (float volume)
	{
		bgMusicSource.volume = volume;
	}

	/// <summary>
	/// Fades the music out over a second of real time; MenuSystem waits for the volume to reach 0
	/// before it loads a level.
	/// </summary>
	public IEnumerator GraduallyReduceBGVol ()
	{
		while (bgMusicSource.volume > 0f) {
			bgMusicSource.volume = Mathf.Max (0f, bgMusicSource.volume - Time.unscaledDeltaTime);
			yield return null;
		}
	}
}
