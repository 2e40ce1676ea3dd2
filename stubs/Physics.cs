// Stand-in for the Unity engine's physics and camera: sphere colliders, ray casts, rigidbodies that
// move each step and report the first collider that they enter, and the camera's view ray.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Collider : Component
	{
		internal virtual float Radius { get { return 0; } }
	}

	// Centred on its object.
	public class SphereCollider : Collider
	{
		public float radius = 0.5f;

		internal override float Radius { get { return radius; } }
	}

	public class CharacterController : Collider
	{
	}

	public struct RaycastHit
	{
		public Collider collider;
		public Vector3 point;
	}

	public struct Ray
	{
		public Vector3 origin, direction;

		public Ray(Vector3 origin, Vector3 direction)
		{
			this.origin = origin;
			this.direction = direction;
		}
	}

	public class Collision
	{
		public GameObject gameObject;
	}

	public class Rigidbody : Component
	{
		public float mass = 1;
		public Vector3 velocity;
		public bool freezeRotation;
		internal Vector3 force;

		public void AddForce(Vector3 force)
		{
			this.force += force;
		}
	}

	public static class Physics
	{
		internal static readonly HashSet<(Collider, Collider)> ignored = new HashSet<(Collider, Collider)>();

		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo)
		{
			return Cast(origin, direction, float.PositiveInfinity, null, out hitInfo);
		}

		public static bool Raycast(Ray ray, out RaycastHit hitInfo)
		{
			return Raycast(ray.origin, ray.direction, out hitInfo);
		}

		public static void IgnoreCollision(Collider collider1, Collider collider2, bool ignore)
		{
			if (ignore)
				ignored.Add((collider1, collider2));
		}

		// The nearest active sphere that the ray enters within the distance; one that holds the origin is passed over.
		static bool Cast(Vector3 origin, Vector3 direction, float distance, Collider mover, out RaycastHit hitInfo)
		{
			hitInfo = new RaycastHit();
			var d = direction.normalized;
			double nearest = distance;
			foreach (var c in Engine.Live<Collider>())
			{
				if (c.Radius <= 0 || mover != null && (c.gameObject == mover.gameObject || ignored.Contains((mover, c)) || ignored.Contains((c, mover))))
					continue;
				var oc = origin - c.transform.position;
				double b = Vector3.Dot(oc, d), outside = (double)Vector3.Dot(oc, oc) - (double)c.Radius * c.Radius, disc = b * b - outside;
				if (outside <= 0 || disc < 0)
					continue;
				double t = -b - Math.Sqrt(disc);
				if (t >= 0 && t <= nearest)
				{
					nearest = t;
					hitInfo = new RaycastHit { collider = c, point = origin + d * (float)t };
				}
			}
			return hitInfo.collider != null;
		}

		// Moves each rigidbody by its velocity; the first collider that the move enters stops it there
		// and gets OnCollisionEnter, and so does the body.
		internal static void Step()
		{
			foreach (var body in Engine.Live<Rigidbody>())
			{
				if (!body.gameObject.live)
					continue;
				body.velocity += body.force / body.mass * Time.deltaTime;
				body.force = Vector3.zero;
				var move = body.velocity * Time.deltaTime;
				var own = body.collider;
				if (own && Cast(body.transform.position, move, move.magnitude, own, out var hit))
				{
					body.transform.position = hit.point;
					body.velocity = Vector3.zero;
					Engine.Send(body.gameObject, "OnCollisionEnter", new Collision { gameObject = hit.collider.gameObject });
					Engine.Send(hit.collider.gameObject, "OnCollisionEnter", new Collision { gameObject = body.gameObject });
				}
				else
					body.transform.position += move;
			}
		}
	}

	public class Camera : Behaviour
	{
		public float fieldOfView = 60;

		public static Camera main
		{
			get { return Engine.Live<Camera>().FirstOrDefault(c => c.enabled && c.tag == "MainCamera"); }
		}

		[Obsolete("use Camera.main")]
		public static Camera mainCamera { get { return main; } }

		// From the camera's place through the point of the view (0..1 each way).
		public Ray ViewportPointToRay(Vector3 position)
		{
			float tan = (float)Math.Tan(fieldOfView * Mathf.Deg2Rad / 2);
			var local = new Vector3((2 * position.x - 1) * tan * Screen.width / Screen.height, (2 * position.y - 1) * tan, 1);
			return new Ray(transform.position, transform.rotation * local.normalized);
		}
	}
}
