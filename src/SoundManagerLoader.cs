using UnityEngine;

/// <summary>
/// The level's start: makes the sound manager that the level's scripts find by name in their
/// Awake, unless the scene already holds one.
/// </summary>
public class SoundManagerLoader : MonoBehaviour {

	public GameObject soundManager;

	void Awake () {
		if(GameObject.Find("SoundManager(Clone)") == null)
		{
			Instantiate(soundManager);
		}
	}
}
