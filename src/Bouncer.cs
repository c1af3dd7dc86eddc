using UnityEngine;

/// <summary>
/// A surface tagged "Bouncer"; PlayerMovement reads its bounce type when the ball hits it.
/// </summary>
public class Bouncer : MonoBehaviour {

	public string type;
}
