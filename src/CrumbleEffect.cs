using UnityEngine;

public class CrumbleEffect : MonoBehaviour {


	// Use this for initialization

	private bool alive;
	public ParticleSystem crumbleEfct;
	void Start () {
		
	}


	public bool Alive 
	{
		set { alive = value;}
		get { return alive;}
	}
	// Update is called once per frame
	void Update () {
		// Setting Alive plays the effect once on the next Update, then clears itself.
		if(alive)
		{
			crumbleEfct.Play ();
			alive = false;
		}
	}
}
