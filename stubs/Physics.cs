// Stand-in for the Unity engine's 2D physics, touches and camera, not the engine's own: bodies fall by
// gravityScale and move by their velocity, overlapping colliders send OnTriggerEnter2D once, and a
// raycast finds the collider at a point.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {

	public class Rigidbody2D : Component {
		public float gravityScale = 1;
		public Vector2 velocity;
		bool kinematic;

		/// <summary>
		/// A kinematic body stands still.
		/// </summary>
		public bool isKinematic {
			get => kinematic;
			set {
				kinematic = value;
				if (kinematic) {velocity = Vector2.zero;}
			}
		}

		public void AddRelativeForce (Vector2 force) {
			// Mass and the body's rotation are ignored here, unlike Unity's AddRelativeForce.
			velocity = velocity + force * Host.frameTime;
		}
	}

	public abstract class Collider2D : Behaviour {
		/// <summary>
		/// How far a point lies outside the shape; 0 inside.
		/// </summary>
		internal abstract float distance (Vector2 point);
	}

	public class BoxCollider2D : Collider2D {
		public Vector2 size = new Vector2(1, 1);

		internal override float distance (Vector2 point) {
			float dx = Math.Max(Math.Abs(point.x - transform.position.x) - size.x / 2, 0);
			float dy = Math.Max(Math.Abs(point.y - transform.position.y) - size.y / 2, 0);
			return MathF.Sqrt(dx * dx + dy * dy);
		}
	}

	public class CircleCollider2D : Collider2D {
		public float radius = 0.5f;

		internal override float distance (Vector2 point) {
			float dx = point.x - transform.position.x;
			float dy = point.y - transform.position.y;
			return Math.Max(MathF.Sqrt(dx * dx + dy * dy) - radius, 0);
		}
	}

	public struct RaycastHit2D {
		public Collider2D collider;

		public static implicit operator bool (RaycastHit2D hit) => hit.collider != null;
	}

	public static class Physics2D {
		internal static HashSet<(Collider2D, Collider2D)> contacts = new HashSet<(Collider2D, Collider2D)>();

		/// <summary>
		/// With no direction: the enabled collider at that point.
		/// </summary>
		public static RaycastHit2D Raycast (Vector2 origin, Vector2 direction) {
			// Direction and distance are ignored here; Unity casts a ray along the direction.
			return new RaycastHit2D { collider = live<Collider2D>().LastOrDefault(c => c.enabled && c.distance(origin) == 0) };
		}

		static IEnumerable<T> live<T> () {
			return Host.objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<T>()).ToList();
		}

		static bool overlap (Collider2D a, Collider2D b) {
			if (b is CircleCollider2D c) {return a.distance(c.transform.position) <= c.radius;}
			if (a is CircleCollider2D d) {return b.distance(d.transform.position) <= d.radius;}
			BoxCollider2D p = (BoxCollider2D)a, q = (BoxCollider2D)b;
			return Math.Abs(p.transform.position.x - q.transform.position.x) <= (p.size.x + q.size.x) / 2
				&& Math.Abs(p.transform.position.y - q.transform.position.y) <= (p.size.y + q.size.y) / 2;
		}

		internal static void step (float dt) {
			foreach (Rigidbody2D body in live<Rigidbody2D>().Where(b => !b.isKinematic)) {
				body.velocity = body.velocity + new Vector2(0, -9.81f * body.gravityScale * dt);
				body.transform.position = body.transform.position + (Vector3)(body.velocity * dt);
			}
			List<Collider2D> all = live<Collider2D>().Where(c => c.enabled).ToList();
			HashSet<(Collider2D, Collider2D)> now = new HashSet<(Collider2D, Collider2D)>();
			for (int i = 0; i < all.Count; i++) {
				for (int j = i + 1; j < all.Count; j++) {
					if (!overlap(all[i], all[j])) {continue;}
					now.Add((all[i], all[j]));
					now.Add((all[j], all[i]));
				}
			}
			List<(Collider2D, Collider2D)> begun = now.Where(p => !contacts.Contains(p)).ToList();
			contacts = now;
			foreach ((Collider2D to, Collider2D other) in begun) {
				// Sent for any overlapping colliders here, while Unity needs a trigger collider
				// and a Rigidbody2D on one side.
				to.gameObject.SendMessage("OnTriggerEnter2D", other);
			}
		}
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch {
		public TouchPhase phase;
		public Vector2 position;
	}

	/// <summary>
	/// The host sets each frame's touches.
	/// </summary>
	public static class Input {
		public static int touchCount => Host.touches.Count;

		public static Touch GetTouch (int index) {
			return Host.touches[index];
		}
	}

	/// <summary>
	/// Orthographic: the screen's height shows twice orthographicSize world units.
	/// </summary>
	public class Camera : Behaviour {
		public float orthographicSize = 5;
		/// <summary>
		/// A fixed size here, while Unity reports the real screen's pixels.
		/// </summary>
		public int pixelWidth = 720;
		public int pixelHeight = 1280;

		public static Camera main => GameObject.FindGameObjectWithTag("MainCamera")?.GetComponent<Camera>();

		float unit => 2 * orthographicSize / pixelHeight;

		public Vector3 ScreenToWorldPoint (Vector3 p) {
			return new Vector3(transform.position.x + (p.x - pixelWidth / 2f) * unit, transform.position.y + (p.y - pixelHeight / 2f) * unit, 0);
		}

		public Vector3 WorldToScreenPoint (Vector3 p) {
			return new Vector3((p.x - transform.position.x) / unit + pixelWidth / 2f, (p.y - transform.position.y) / unit + pixelHeight / 2f, 0);
		}
	}
}
