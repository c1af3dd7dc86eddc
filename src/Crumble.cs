using UnityEngine;

public class Crumble : MonoBehaviour {

	private bool alive = true;
	public CrumbleEffect crumbleEffect;

	public bool Alive 
	{
		set { alive = value;}
		get { return alive;}
	}

	// Update is called once per frame
	void Update () {
		// Once hit, the platform stops colliding and showing, and its effect plays once.
		if(!alive && collider2D.enabled)
		{
			collider2D.enabled = false;
			GetComponent<SpriteRenderer>().enabled = false;
			crumbleEffect.Alive = true;
		}
	}
}
