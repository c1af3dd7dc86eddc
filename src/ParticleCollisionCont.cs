using UnityEngine;

public class ParticleCollisionCont : MonoBehaviour
{
	PlayerMovement _playerMovement;
	// Use this for initialization
	void Awake ()
	{
		_playerMovement = transform.parent.GetComponent<PlayerMovement> ();
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}

	void OnParticleCollision (GameObject other)
	{
		if (other.gameObject.name == "steam") {
			collider.enabled = false;
			Debug.Log ("Player hit with PE");
			_playerMovement.LavaDeath ();
		}

		Debug.Log (other.name);
	}
}
