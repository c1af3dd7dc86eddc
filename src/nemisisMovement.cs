/*
 * Moves the separate lift object back and forth horizontally by overwriting the x velocity of its
 * rigidbody every frame, and flips this object's x scale as it goes. Start records the lift
 * position and sets the first turning point. Update then drives the lift toward that point and,
 * once past it, swaps currentDir and recomputes the endpoint from where the lift now is.
 */
using UnityEngine;

public class nemisisMovement : MonoBehaviour {

	private const string left = "left";
	private const string right = "right";
	
	public GameObject lift;
	public string type;
	public Vector2 movementVel;
	public Vector2 liftPos;
	public Vector2 liftVel;
	public string currentDir;
	public float moveDist;
	/// <summary>
	/// Only SetEnd changes this, so each leg is measured from the lift's position at the last turn.
	/// </summary>
	private Vector2 endPos;
	public int timer;
	public float speed;

	// Use this for initialization
	void Start () {
		liftPos = lift.transform.position;
		SetEnd();
	}

	/// <summary>
	/// A currentDir of left targets moveDist to larger x, and right targets moveDist to smaller x.
	/// For example, a lift at x 2 with moveDist 5 gives an end of 7 going left or -3 going right.
	/// Any other string leaves endPos unchanged.
	/// </summary>
	void SetEnd()
	{
		if (currentDir == left) {
			endPos = new Vector2 (liftPos.x + moveDist, liftPos.y);
			gameObject.transform.localScale = new Vector2 (1, 1);
		}

		if (currentDir == right) {
			endPos = new Vector2 (liftPos.x - moveDist, liftPos.y);
			gameObject.transform.localScale = new Vector2 (-1, 1);
		}
	}

	// Update is called once per frame
	void Update () 
	{
		liftPos = lift.transform.position;
		// Only x is replaced below, so the vertical velocity from physics is kept.
		liftVel = lift.rigidbody2D.velocity;

		if (currentDir == left) 
		{
			if (liftPos.x < endPos.x) 
			{
				liftVel.x = speed;
				gameObject.transform.localScale = new Vector2 (-1, 1);
			}
			else 
			{
				currentDir = right;
				SetEnd();
			}
		}
		else if (currentDir == right) 
		{
			if (liftPos.x > endPos.x) 
			{
				liftVel.x = -speed;
				gameObject.transform.localScale = new Vector2 (1, 1);
			}
			else 
			{
				currentDir = left;
				SetEnd();
			}
		}
		lift.rigidbody2D.velocity = liftVel;
	}
}
