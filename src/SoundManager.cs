/*
 * Holds one clip per game sound and plays each through the object's AudioSource, found in Awake,
 * by way of a shared Play that first checks the Mute preference.
 */
using UnityEngine;

/// <summary>
/// Plays each of the game's sounds from its own clip; nothing plays while PlayerPrefs "Mute" is
/// 1, as the Mute button stores it.
/// </summary>
public class SoundManager : MonoBehaviour {

	public AudioClip coinPickup;
	public AudioClip keyPickup;
	public AudioClip levelSuccess;
	public AudioClip noodleSplash;
	public AudioClip angelPhase;
	public AudioClip failureCry;
	public AudioClip lavaHit;
	public AudioClip levelFailed;
	public AudioClip bounceHit;
	public AudioClip crumbleHit;
	public AudioClip dragonSwallow;
	public AudioClip dragonTeeth;
	public AudioClip dragonSpitOut;

	private AudioSource _audioSource;

	void Awake()
	{
		// Awake must run before any Play call, or _audioSource is still null.
		_audioSource = GetComponent<AudioSource>();
	}

	public void PlayCoinPickup() { Play(coinPickup); }
	public void PlayKeyPickup() { Play(keyPickup); }
	public void PlayLevelSuccess() { Play(levelSuccess); }
	public void PlayNoodleSplash() { Play(noodleSplash); }
	public void PlayAngelPhase() { Play(angelPhase); }
	public void PlayFailureCry() { Play(failureCry); }
	public void PlayLavaHit() { Play(lavaHit); }
	public void PlayLevelFailed() { Play(levelFailed); }
	public void PlayBounceHit() { Play(bounceHit); }
	public void PlayCrumbleHit() { Play(crumbleHit); }
	public void DragonSwallow() { Play(dragonSwallow); }
	public void DragonTeeth() { Play(dragonTeeth); }
	public void DragonSpitOut() { Play(dragonSpitOut); }

	void Play(AudioClip clip)
	{
		// Only a stored 1 mutes; a missing key reads as 0, so sound plays by default. PlayOneShot
		// lets overlapping sounds play without cutting each other off.
		if(PlayerPrefs.GetInt("Mute") != 1)
		{
			_audioSource.PlayOneShot(clip);
		}
	}
}
