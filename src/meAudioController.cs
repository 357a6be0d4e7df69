/*
 * Plays background music and sound effects through one shared instance. Background tracks go
 * through the AudioFadeOutFadeIn component on the same object, using the object's own AudioSource.
 * Effects go through PlaySFXAudio, which checks the game manager's sound setting. Explosion
 * effects rotate over a pool of sources so that overlapping blasts do not cut each other off,
 * while coins and breakables each reuse one dedicated source. Helmet music is tracked by two
 * indices so the same helmet track is not restarted.
 */
using UnityEngine;

/*
meAudioController is a singleton class managing all in game audio.
*/
[System.Serializable]
public class PropsExplosionClip
{
	public AudioClip explosiveExplosionClip;
	public AudioClip sofaExplosionClip;
	public AudioClip flowerPotExplosionClip;
	public AudioClip luggageTrollyExplosionClip;	
}
/// <summary>
/// HelmetSpecificBgMusic maps helmet numbers 1 to 6 onto the last six tracks here, in field order
/// from standard to Yamraj.
/// </summary>
[System.Serializable]
public class BgMusic
{
	public AudioClip bgStoryFTUE;
	public AudioClip bgMusic_UI;
	public AudioClip bgMusic_BuildingEntring;
	public AudioClip bgMusic_ParachuteLanding;
	public AudioClip bgMusic_StandardHelmet;
	public AudioClip bgMusic_WaterMelonHelmet;
	public AudioClip bgMusic_CricketHelmet;
	public AudioClip bgMusic_TechnoHelmet;
	public AudioClip bgMusic_AdvancedHelmet;
	public AudioClip bgMusic_YamrajHelmet;
}
[System.Serializable]
public class BreakablesClip
{
	public AudioClip oneHitAudioClip;
	public AudioClip twoHitAudioClip;
	public AudioClip unbreakaleAudioClip;
	public AudioClip unbreakableYamrajAudioClip;
}

public class meAudioController : MonoBehaviour {

	/// <summary>
	/// Assigned in every Awake, so if several controllers exist, the last one to wake is the one
	/// other code reaches.
	/// </summary>
	public static meAudioController instance;

	/// <summary>
	/// Carries all background music; it is fetched in Start, so it is null until then.
	/// </summary>
	AudioSource adSource;
	AudioFadeOutFadeIn adFadeInFadeOut;
	/// <summary>
	/// Pool cycled by NextAudioSource for explosion effects; it must hold at least one source.
	/// </summary>
	[SerializeField] AudioSource[] adSources;
	[SerializeField] AudioSource coinCollectionAdSource;
	[SerializeField] AudioSource breakablesSoundAdSource;
	public meVoiceOverAudioController voiceOverAudCont;
	public mePowerUpsAudioController powerUpsAudCont;
	public meGamePlayFeedbacksAudioController gamePlayFeedAudCont;

	[SerializeField] BgMusic bgMusics;
	[SerializeField] PropsExplosionClip propsExplosionClips;
	public BreakablesClip breakablesClips;
	[SerializeField] AudioClip CoinCollectionAudioClip;

	public int helmetIndex;
	/// <summary>
	/// Number of the helmet track last started, or 0 after PlayBG_BuildingEntring; when it equals
	/// helmetIndex, the wanted track is already playing.
	/// </summary>
	public int helmetIndexCompare;

	/// <summary>
	/// Index of the pool source used last; it starts at 0, so the first explosion uses the second
	/// source when there are two or more.
	/// </summary>
	int adSourcesTrack;
	void Awake()
	{
		instance = this;
	}
	void Start ()
	{
		adSource = GetComponent<AudioSource>();
		adFadeInFadeOut = GetComponent<AudioFadeOutFadeIn>();
		// Invoke finds the method by its name, so renaming PlayBG_UI silently stops the menu music
		// from starting one second after Start.
		Invoke("PlayBG_UI",1f);
	}

	/// <summary>
	/// Does nothing until the player has entered the building, and nothing when the wanted helmet's
	/// track was the last one started. Example: helmetIndex 3 with helmetIndexCompare 1 plays the
	/// cricket track and sets the compare value to 3, so further calls return early until
	/// helmetIndex changes. Index 0, or anything above 6, falls to default and changes nothing.
	/// </summary>
	public void HelmetSpecificBgMusic()
	{
		if(meObjectsPoolingManager.instance.player.playerEnteredToTheBuilding)
		{
			if(helmetIndex == helmetIndexCompare)
			return;

			switch (helmetIndex) {
			case 1:
				PlayBG_StandardHelmet();
				break;
			case 2:
				PlayBG_WaterMelon();
				break;
			case 3:
				PlayBG_CricketHelmet();
				break;
			case 4:
				PlayBG_TechnoHlemet();
				break;
			case 5:
				PlayBG_AdvanceHelmet();
				break;
			case 6:
				PlayBG_YamrajHelmet();
				break;
			default:
				break;
			}	
		}
	}

	public void PlayBG_StoryFTUE()
	{
		adFadeInFadeOut.StartFading(adSource,bgMusics.bgStoryFTUE);
	}
	public void PlayBG_UI()
	{
		adFadeInFadeOut.StartFading(adSource,bgMusics.bgMusic_UI);
	}
	public void PlayBG_BuildingEntring()
	{
		adFadeInFadeOut.StartFading(adSource,bgMusics.bgMusic_BuildingEntring);
		// Clearing both indices lets the next HelmetSpecificBgMusic call start any helmet from 1
		// to 6.
		helmetIndex = 0;
		helmetIndexCompare = 0;
	}
	public void PlayBG_InGameMusic()
	{
		// Plays the standard helmet clip but leaves helmetIndexCompare unchanged, so a later
		// helmet-1 request still restarts that track.
		adFadeInFadeOut.StartFading(adSource,bgMusics.bgMusic_StandardHelmet);
	}
	public void PlayBG_ParachuteFalling()
	{
		adFadeInFadeOut.StartFading(adSource,bgMusics.bgMusic_ParachuteLanding);
	}
	public void PlayBG_StandardHelmet()
	{
		adFadeInFadeOut.StartFading(adSource,bgMusics.bgMusic_StandardHelmet);
		helmetIndexCompare = 1;
	}
	public void PlayBG_WaterMelon()
	{
		adFadeInFadeOut.StartFading(adSource,bgMusics.bgMusic_WaterMelonHelmet);
		helmetIndexCompare = 2;
	}
	public void PlayBG_CricketHelmet()
	{
		adFadeInFadeOut.StartFading(adSource,bgMusics.bgMusic_CricketHelmet);
		helmetIndexCompare = 3;
	}
	public void PlayBG_TechnoHlemet()
	{
		adFadeInFadeOut.StartFading(adSource,bgMusics.bgMusic_TechnoHelmet);
		helmetIndexCompare = 4;
	}
	public void PlayBG_AdvanceHelmet()
	{
		adFadeInFadeOut.StartFading(adSource,bgMusics.bgMusic_AdvancedHelmet);
		helmetIndexCompare = 5;
	}
	public void PlayBG_YamrajHelmet()
	{
		adFadeInFadeOut.StartFading(adSource,bgMusics.bgMusic_YamrajHelmet);
		helmetIndexCompare = 6;
	}

	public void StopMusicPlaying()
	{
		adSource.Stop();
	}
	public void PlayMusicStopped()
	{
		adSource.Play();
	}
	/// <summary>
	/// Stops the source if it is playing, then swaps clip, loop and volume and plays from the
	/// start; when music is disabled, the source is left untouched.
	/// </summary>
	public void PlayMusicAudio (AudioSource _audioSource, AudioClip _audioClip, bool _loop, float _volume)
	{
		if(meGameManager.instance.musicEnable)
		{
			if(_audioSource.isPlaying)
			{
				_audioSource.Stop();
			}

			_audioSource.clip = _audioClip;
			_audioSource.loop = _loop;
			_audioSource.volume = _volume;
			_audioSource.Play();
		}
	}
	/// <summary>
	/// Uses the same pattern but checks soundEnable; because a playing source is stopped first, a
	/// second effect sent to one source cuts off the first.
	/// </summary>
	public void PlaySFXAudio(AudioSource _audioSource, AudioClip _audioClip, bool _loop, float _volume = 1f)
	{
		if(meGameManager.instance.soundEnable)
		{
			if(_audioSource.isPlaying)
			{
				_audioSource.Stop();
			}

			_audioSource.clip = _audioClip;
			_audioSource.loop = _loop;
			_audioSource.volume = _volume;
			_audioSource.Play();			
		}
	}

	public void PlayExplosiveExplosionSound()
	{
		// Explosions are skipped outside the InGame state, and each one takes the next pool
		// source.
		if(meGameManager.instance.gameState == meGameManager.GameState.InGame)
		PlaySFXAudio(NextAudioSource(), propsExplosionClips.explosiveExplosionClip, false, 1.0f);
	}

	public void PlaySofaExplosionSound()
	{
		if(meGameManager.instance.gameState == meGameManager.GameState.InGame)
		PlaySFXAudio(NextAudioSource(),propsExplosionClips.sofaExplosionClip,false,1.0f);
	}	

	public void PlayFlowerPotExplosionSound()
	{
		if(meGameManager.instance.gameState == meGameManager.GameState.InGame)
		PlaySFXAudio(NextAudioSource(),propsExplosionClips.flowerPotExplosionClip,false,1f);
	}

	public void PlayLuggageTrollyExplosionSound()
	{
		if(meGameManager.instance.gameState == meGameManager.GameState.InGame)
		PlaySFXAudio(NextAudioSource(),propsExplosionClips.luggageTrollyExplosionClip,false,1f);
	}

	public void PlayCoinCollectedSound()
	{
		// Coins have their own source, so a new coin cuts off the previous coin sound but never an
		// explosion.
		PlaySFXAudio(coinCollectionAdSource, CoinCollectionAudioClip,false,0.75f);
	}

	public void PlayOneHitSound()
	{
		// All four breakable sounds share one source at half volume, so a new hit replaces any hit
		// sound still playing.
		PlaySFXAudio(breakablesSoundAdSource,breakablesClips.oneHitAudioClip,false,0.5f);
	}
	public void PlayTwoHitSound()
	{
		PlaySFXAudio(breakablesSoundAdSource,breakablesClips.twoHitAudioClip,false,0.5f);
	}
	public void PlayUnbreakableSound()
	{
		PlaySFXAudio(breakablesSoundAdSource,breakablesClips.unbreakaleAudioClip,false,0.5f);
	}
	public void PlayUnbreakableYamrajSound()
	{
		PlaySFXAudio(breakablesSoundAdSource,breakablesClips.unbreakableYamrajAudioClip,false,0.5f);
	}

	/// <summary>
	/// Advances before reading and wraps past the last element to 0: with three sources, calls
	/// return indices 1, 2, 0, 1 and so on. An empty array leaves the index at 0, and the lookup
	/// throws.
	/// </summary>
	AudioSource NextAudioSource()
	{
		adSourcesTrack++;
		if(adSourcesTrack > adSources.Length-1)
		{
			adSourcesTrack = 0;
		}
		return adSources[adSourcesTrack];
	}
	public void BGSoundToggle(bool isBGEnable)
	{
		if(isBGEnable)
		{
			adSource.Pause();
			
		}
		else
		{
			adSource.Play();
		}
	}
}
