// A stand-in for the Unity engine, not the engine: plain 2D physics with box colliders, gravity,
// landing with friction, trigger messages and raycasts.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public enum ForceMode2D { Force, Impulse }

	/// <summary>
	/// A box of the given size around its object's position.
	/// </summary>
	public class Collider2D : Component
	{
		public Vector2 size = new Vector2(1f, 1f);
		public bool isTrigger;

		internal bool Overlaps(Collider2D other)
		{
			Vector3 a = transform.position, b = other.transform.position;
			return Math.Abs(a.x - b.x) < (size.x + other.size.x) / 2f && Math.Abs(a.y - b.y) < (size.y + other.size.y) / 2f;
		}
	}

	/// <summary>
	/// A body of mass 1.
	/// </summary>
	public class Rigidbody2D : Component
	{
		public Vector2 velocity;
		internal float angularVelocity;

		public void AddForce(Vector2 force, ForceMode2D mode)
		{
			velocity = velocity + (mode == ForceMode2D.Impulse ? force : force * Time.deltaTime);
		}

		public void AddRelativeForce(Vector2 force, ForceMode2D mode)
		{
			AddForce(transform.rotation * force, mode);
		}

		/// <summary>
		/// Spins the body by torque degrees a second.
		/// </summary>
		public void AddTorque(float torque)
		{
			angularVelocity += torque;
		}
	}

	public struct RaycastHit2D
	{
		public Vector2 point;
	}

	public static class Physics2D
	{
		const float Gravity = -9.81f, Friction = 0.4f;
		internal static HashSet<Tuple<Collider2D, Collider2D>> contacts = new HashSet<Tuple<Collider2D, Collider2D>>();

		static List<Collider2D> Colliders()
		{
			return Host.Objects.Where(o => o.activeInHierarchy).Select(o => o.GetComponent<Collider2D>()).Where(c => c != null).ToList();
		}

		public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction)
		{
			return Raycast(origin, direction, Mathf.Infinity, -1);
		}

		/// <summary>
		/// A zero direction hits a box that holds the origin, at the origin; otherwise the nearest box
		/// along the ray within distance. No hit leaves the point at zero.
		/// </summary>
		public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance, int layerMask)
		{
			var hit = new RaycastHit2D();
			float length = Vector2.Distance(direction, Vector2.zero), nearest = float.PositiveInfinity;
			foreach (Collider2D c in Colliders().Where(c => (layerMask & (1 << c.gameObject.layer)) != 0))
			{
				Vector3 centre = c.transform.position;
				float enter = 0f, exit = float.PositiveInfinity;
				float[] start = { origin.x, origin.y }, way = { direction.x, direction.y };
				float[] low = { centre.x - c.size.x / 2f, centre.y - c.size.y / 2f }, high = { centre.x + c.size.x / 2f, centre.y + c.size.y / 2f };
				for (int axis = 0; axis < 2; axis++)
				{
					if (way[axis] == 0f)
					{
						if (start[axis] < low[axis] || start[axis] > high[axis]) exit = -1f;
						continue;
					}
					float t1 = (low[axis] - start[axis]) * length / way[axis], t2 = (high[axis] - start[axis]) * length / way[axis];
					enter = Math.Max(enter, Math.Min(t1, t2));
					exit = Math.Min(exit, Math.Max(t1, t2));
				}
				if (enter <= exit && enter <= distance && enter < nearest)
				{
					nearest = enter;
					hit.point = length == 0f ? origin : origin + direction * (enter / length);
				}
			}
			return hit;
		}

		/// <summary>
		/// One frame: gravity, motion, landing on solid boxes with friction, then trigger messages for
		/// each new contact of a body with a trigger.
		/// </summary>
		internal static void Step()
		{
			float dt = Time.deltaTime;
			List<Collider2D> colliders = Colliders();
			foreach (Rigidbody2D body in Host.Objects.Where(o => o.activeInHierarchy).Select(o => o.rigidbody2D).Where(b => b != null).ToList())
			{
				body.velocity.y += Gravity * dt;
				body.transform.position = body.transform.position + (Vector3)(body.velocity * dt);
				body.transform.rotation = Quaternion.AngleAxis(body.angularVelocity * dt, Vector3.forward) * body.transform.rotation;
				Collider2D box = body.GetComponent<Collider2D>();
				if (box == null || box.isTrigger || body.velocity.y > 0f) continue;
				foreach (Collider2D ground in colliders.Where(c => !c.isTrigger && c.rigidbody2D == null && box.Overlaps(c)))
				{
					Vector3 p = body.transform.position;
					body.transform.position = new Vector3(p.x, ground.transform.position.y + (ground.size.y + box.size.y) / 2f, p.z);
					body.velocity.y = 0f;
					float slowed = Math.Max(0f, Math.Abs(body.velocity.x) + Friction * Gravity * dt);
					body.velocity.x = Math.Sign(body.velocity.x) * slowed;
				}
			}
			var touching = new HashSet<Tuple<Collider2D, Collider2D>>();
			for (int i = 0; i < colliders.Count; i++)
			{
				for (int j = i + 1; j < colliders.Count; j++)
				{
					Collider2D a = colliders[i], b = colliders[j];
					if ((a.isTrigger || b.isTrigger) && (a.rigidbody2D != null || b.rigidbody2D != null) && a.Overlaps(b))
					{
						touching.Add(Tuple.Create(a, b));
					}
				}
			}
			foreach (var pair in touching.Where(p => !contacts.Contains(p)).ToList())
			{
				Host.SendAll(pair.Item1.gameObject, "OnTriggerEnter2D", pair.Item2);
				Host.SendAll(pair.Item2.gameObject, "OnTriggerEnter2D", pair.Item1);
			}
			contacts = touching;
		}
	}
}
