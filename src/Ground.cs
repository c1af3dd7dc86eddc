using UnityEngine;

/// <summary>
/// A surface tagged "Terrain" or "Crumble"; PlayerMovement reads its bounce type, and for a
/// "corner" type2 says which way ("left" or "right") the ball is thrown.
/// </summary>
public class Ground : MonoBehaviour {

	public string type;
	public string type2;
}
