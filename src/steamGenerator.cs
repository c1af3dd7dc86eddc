/*
 * Drives the steam particles on the first child object: it sets their lifetime from steamSize,
 * toggles emission every emitRate seconds, and can spin the object about z each frame.
 */
using UnityEngine;

public class steamGenerator : MonoBehaviour {

	public ParticleSystem steam;
	public bool rotate;
	public float rotateSpeed;
	private ParticleSystem _steamParticle;
	public float steamSize;
	public float emitRate;
	private bool _emit = true;


	// Use this for initialization
	void Awake () {
		_steamParticle = transform.GetChild(0).GetComponent<ParticleSystem>();
		_steamParticle.startLifetime = steamSize;
		// Emission starts on, so the first toggle after emitRate seconds turns it off, and later
		// periods alternate.
		InvokeRepeating ("TurnEmissionOff", emitRate, emitRate);
	}
	
	// Update is called once per frame
	void Update () {
		if (rotate)
		{
			transform.Rotate(new Vector3(0.0f, 0.0f, rotateSpeed));
		}


	}

	private void TurnEmissionOff()
	{
		_emit = !_emit;
		_steamParticle.enableEmission = _emit;
	}
}
