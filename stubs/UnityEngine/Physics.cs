// A plain stand-in for the Unity engine, not an engine: 2-D bodies and colliders with no physics solver.
// A body moves by its velocity each fixed step; the host delivers contacts with SendMessage.
using System;

namespace UnityEngine
{
	public enum ForceMode2D { Force, Impulse }

	public class Rigidbody2D : Component
	{
		public Vector2 velocity;
		public float gravityScale = 1;
		public float mass = 1;
		Vector2 force;

		public void AddForce(Vector2 force) { AddForce(force, ForceMode2D.Force); }

		// An impulse adds force/mass to the velocity at once; a force adds force/mass times the step at the next step.
		public void AddForce(Vector2 force, ForceMode2D mode)
		{
			if (mode == ForceMode2D.Impulse)
				velocity = velocity + force * (1 / mass);
			else
				this.force = this.force + force;
		}

		// A fixed step: the forces added act on the velocity, and the velocity moves the body.
		internal void Step()
		{
			velocity = velocity + force * (Time.deltaTime / mass);
			force = new Vector2(0, 0);
			transform.position = transform.position + (Vector3)(velocity * Time.deltaTime);
		}
	}

	public class PhysicsMaterial2D : Object { }

	public class Collider2D : Behaviour
	{
		internal virtual Vector2 shape { get { return new Vector2(1, 1); } }

		public Bounds bounds
		{
			get
			{
				Vector3 scale = transform.localScale;
				return new Bounds(transform.position, new Vector3(Math.Abs(shape.x * scale.x), Math.Abs(shape.y * scale.y), 0));
			}
		}
	}

	public class BoxCollider2D : Collider2D
	{
		public Vector2 size = new Vector2(1, 1);

		internal override Vector2 shape { get { return size; } }
	}

	public class CircleCollider2D : Collider2D
	{
		public PhysicsMaterial2D sharedMaterial;
	}

	public class Collider : Component
	{
		public bool enabled = true;
	}

	public struct ContactPoint2D
	{
		public Vector2 point;
	}

	// A contact as physics reports it: the other collider, the point of contact and the relative velocity.
	public class Collision2D
	{
		public Collider2D collider;
		public ContactPoint2D[] contacts;
		public Vector2 relativeVelocity;

		public Collision2D(Collider2D collider, Vector2 relativeVelocity, Vector2 point)
		{
			this.collider = collider;
			this.relativeVelocity = relativeVelocity;
			contacts = new ContactPoint2D[] { new ContactPoint2D { point = point } };
		}

		public GameObject gameObject { get { return collider.gameObject; } }
		public Transform transform { get { return collider.transform; } }
	}

	public static class Physics2D
	{
		public static void IgnoreCollision(Collider2D collider1, Collider2D collider2, bool ignore) { }

		public static void IgnoreLayerCollision(int layer1, int layer2, bool ignore = true) { }
	}
}
