using UnityEngine;

public class PlayerHealth : MonoBehaviour {
	
	public float playerHealth;
	// Use this for initialization
	void Awake () {
		// Health is a fraction, starting full at 1.
		this.playerHealth = 1.0f;

	}
	
	// Update is called once per frame
	void Update () {
		

	}
}
