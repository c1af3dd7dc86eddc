using UnityEngine;

public class crateScript : MonoBehaviour {

	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnCollisionEnter2D(Collision2D other)
	{
		gameObject.rigidbody2D.velocity = new Vector2(0, 0);
		if (other.gameObject.tag == "Player")
		{
			// Near-zero mass lets the player shove the crate, and nothing here ever restores it.
			gameObject.rigidbody2D.mass = 0.01f;
		}
	}
}
