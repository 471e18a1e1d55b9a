using UnityEngine;

/// <summary>
/// Plays the game's sound effects and background music through two AudioSources of its own, at the
/// player's sound and music volumes.
/// </summary>
public class RaceSoundsManager : SingeltonBase<RaceSoundsManager>
{
	//effects
	public AudioClip buttonSound;
	public AudioClip countSound;
	public AudioClip goSound;
	public AudioClip takeOverSound;
	public AudioClip opponentTakeOverSound;
	public AudioClip raceOverSound;

	//music
	public AudioClip menuMusic;
	public AudioClip gameplayMusic;

	[HideInInspector]
	public AudioSource musicSource;
	[HideInInspector]
	public AudioSource effectsSource;

	public override void Awake()
	{
		base.Awake();
		musicSource = gameObject.AddComponent<AudioSource>();
		effectsSource = gameObject.AddComponent<AudioSource>();
	}

	public void PlayButtonSound()
	{
		PlayEffect(buttonSound);
	}

	/// <summary>
	/// 0 plays the count sound, 1 the go sound.
	/// </summary>
	public void PlayThreeTwoOneSound(int index)
	{
		if (index == 0)
		{
			PlayEffect(countSound);
		}
		else if (index == 1)
		{
			PlayEffect(goSound);
		}
	}

	public void PlayTakeOverSound()
	{
		PlayEffect(takeOverSound);
	}

	public void OpponentTakeOverSound()
	{
		PlayEffect(opponentTakeOverSound);
	}

	public void PlayRaceOverSound()
	{
		PlayEffect(raceOverSound);
	}

	public void StartMenuBGMusic()
	{
		PlayMusic(menuMusic);
	}

	public void StartGameplayBGMusic()
	{
		PlayMusic(gameplayMusic);
	}

	/// <summary>
	/// Applies the player's sound volume at once, to an effect still playing too.
	/// </summary>
	public void UpdateSoundLevel()
	{
		effectsSource.volume = SingeltonBase<GameData>.Instance.playerData.soundVolume;
	}

	public void UpdateMusicLevel()
	{
		musicSource.volume = SingeltonBase<GameData>.Instance.playerData.musicVolume;
	}

	void PlayEffect(AudioClip clip)
	{
		effectsSource.clip = clip;
		effectsSource.volume = SingeltonBase<GameData>.Instance.playerData.soundVolume;
		effectsSource.Play();
	}

	void PlayMusic(AudioClip clip)
	{
		musicSource.loop = true;
		musicSource.volume = SingeltonBase<GameData>.Instance.playerData.musicVolume;
		musicSource.clip = clip;
		musicSource.Play();
	}
}
