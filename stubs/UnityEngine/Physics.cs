// Stand-in for the game engine (not on these machines): box colliders, rays, overlaps, contact
// messages and wheeled bodies. Only wheels move bodies: no gravity, no bounce, no blocking.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Collider : Component
	{
		public bool isTrigger;
		public bool enabled = true;

		public Rigidbody attachedRigidbody
		{
			get
			{
				for (Transform t = transform; t != null; t = t.parent)
					if (t.rigidbody)
						return t.rigidbody;
				return null;
			}
		}
	}

	public class BoxCollider : Collider
	{
		public Vector3 center;
		public Vector3 size = Vector3.one;
	}

	public class WheelCollider : Collider
	{
		public float motorTorque, brakeTorque, steerAngle;
		public float radius = 0.5f;
		public float rpm { get; internal set; }
	}

	public struct WheelHit { }

	public class Rigidbody : Component
	{
		public float mass = 1f;
		public Vector3 centerOfMass;
		public bool useGravity = true;
		/// <summary>
		/// Setting velocity moves nothing: the body moves only in Drive, which overwrites it when
		/// the body has wheels, unlike Unity, where the engine applies it.
		/// </summary>
		public Vector3 velocity;
		float speed;

		/// <summary>Drives the body along its forward axis by its wheels' torques, turning by the front wheels' steer.</summary>
		internal void Drive(float dt)
		{
			WheelCollider[] wheels = transform.Tree().Select(t => t.GetComponent<WheelCollider>()).Where(w => w).ToArray();
			if (wheels.Length == 0)
				return;
			speed += wheels.Sum(w => w.motorTorque) / mass * dt;
			float slowing = wheels.Sum(w => w.brakeTorque) / mass * dt;
			speed = Math.Abs(speed) <= slowing ? 0 : speed - Math.Sign(speed) * slowing;
			float Z(WheelCollider w) { return transform.InverseTransformPoint(w.transform.position).z; }
			WheelCollider[] front = wheels.Where(w => Z(w) > 0).ToArray(), rear = wheels.Where(w => Z(w) <= 0).ToArray();
			if (front.Length > 0 && rear.Length > 0)
			{
				float wheelbase = front.Average(Z) - rear.Average(Z);
				double steer = front.Average(w => w.steerAngle) * Math.PI / 180;
				transform.Rotate(Vector3.up, (float)(speed * dt * Math.Tan(steer) / wheelbase * 180 / Math.PI));
			}
			velocity = transform.forward * speed;
			transform.position += velocity * dt;
			foreach (WheelCollider w in wheels)
				w.rpm = (float)(speed / (2 * Math.PI * w.radius) * 60);
		}
	}

	public struct ContactPoint
	{
		public Collider thisCollider, otherCollider;
	}

	public class Collision
	{
		public Collider collider;
		public Transform transform;
		public ContactPoint[] contacts;
	}

	public struct RaycastHit
	{
		public Collider collider;
		public Vector3 point;
		public float distance;
		public Transform transform { get { return collider.transform; } }
	}

	public static class Physics
	{
		static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

		internal static void Reset() { touching.Clear(); }

		static List<BoxCollider> Boxes()
		{
			return Engine.all.OfType<BoxCollider>().Where(b => b.enabled && !b.destroyed && b.gameObject.activeInHierarchy).ToList();
		}

		static float Axis(Vector3 v, int k) { return k == 0 ? v.x : k == 1 ? v.y : v.z; }

		static Vector3 Half(BoxCollider b)
		{
			Vector3 s = Vector3.Scale(b.size, b.transform.lossyScale) / 2;
			return new Vector3(Math.Abs(s.x), Math.Abs(s.y), Math.Abs(s.z));
		}

		/// <summary>A point in the box's own axes, from its centre.</summary>
		static Vector3 Local(BoxCollider b, Vector3 p) { return Quaternion.Inverse(b.transform.rotation) * (p - b.transform.TransformPoint(b.center)); }

		public static bool Raycast(Ray ray, out RaycastHit hit) { return Raycast(ray.origin, ray.direction, out hit, float.PositiveInfinity); }

		/// <summary>The nearest box along the ray; a ray that starts inside a box does not hit it.</summary>
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit, float maxDistance)
		{
			hit = default;
			float best = maxDistance;
			foreach (BoxCollider b in Boxes())
			{
				Vector3 h = Half(b), o = Local(b, origin), d = Quaternion.Inverse(b.transform.rotation) * direction.normalized;
				if (Math.Abs(o.x) < h.x && Math.Abs(o.y) < h.y && Math.Abs(o.z) < h.z)
					continue;
				float near = 0, far = best;
				for (int k = 0; k < 3 && near <= far; k++)
				{
					float dk = Axis(d, k), ok = Axis(o, k), hk = Axis(h, k);
					if (Math.Abs(dk) < 1e-9f)
					{
						if (Math.Abs(ok) > hk)
							far = -1;
						continue;
					}
					float t1 = (-hk - ok) / dk, t2 = (hk - ok) / dk;
					near = Math.Max(near, Math.Min(t1, t2));
					far = Math.Min(far, Math.Max(t1, t2));
				}
				if (near <= far)
				{
					best = near;
					hit = new RaycastHit { collider = b, distance = near, point = origin + direction.normalized * near };
				}
			}
			return hit.collider != null;
		}

		public static Collider[] OverlapSphere(Vector3 position, float radius)
		{
			return Boxes().Where(b =>
			{
				Vector3 l = Local(b, position), h = Half(b);
				Vector3 near = new Vector3(Math.Clamp(l.x, -h.x, h.x), Math.Clamp(l.y, -h.y, h.y), Math.Clamp(l.z, -h.z, h.z));
				return (l - near).magnitude <= radius;
			}).ToArray();
		}

		static (Vector3 min, Vector3 max) Bounds(BoxCollider b)
		{
			Vector3 h = Half(b), c = b.transform.TransformPoint(b.center);
			Vector3 min = c, max = c;
			for (int i = 0; i < 8; i++)
			{
				Vector3 p = c + b.transform.rotation * new Vector3((i & 1) == 0 ? -h.x : h.x, (i & 2) == 0 ? -h.y : h.y, (i & 4) == 0 ? -h.z : h.z);
				min = new Vector3(Math.Min(min.x, p.x), Math.Min(min.y, p.y), Math.Min(min.z, p.z));
				max = new Vector3(Math.Max(max.x, p.x), Math.Max(max.y, p.y), Math.Max(max.z, p.z));
			}
			return (min, max);
		}

		/// <summary>One fixed step: wheeled bodies move, then every touching pair with a body gets its messages.</summary>
		internal static void Simulate(float dt)
		{
			foreach (Rigidbody body in Engine.all.OfType<Rigidbody>().Where(r => !r.destroyed && r.gameObject.activeInHierarchy).ToList())
				body.Drive(dt);
			List<BoxCollider> boxes = Boxes();
			var bounds = boxes.Select(Bounds).ToList();
			var now = new HashSet<(Collider, Collider)>();
			for (int i = 0; i < boxes.Count; i++)
				for (int j = i + 1; j < boxes.Count; j++)
				{
					BoxCollider a = boxes[i], b = boxes[j];
					Rigidbody ra = a.attachedRigidbody, rb = b.attachedRigidbody;
					if (ra == null && rb == null || ra == rb)
						continue;
					// Tested on world-aligned bounds, so two rotated boxes can count as touching
					// while their shapes are apart, unlike Unity's exact shape test.
					bool overlap = true;
					for (int k = 0; k < 3; k++)
						overlap &= Axis(bounds[i].min, k) <= Axis(bounds[j].max, k) && Axis(bounds[j].min, k) <= Axis(bounds[i].max, k);
					if (!overlap)
						continue;
					now.Add((a, b));
					bool fresh = !touching.Contains((a, b));
					// Triggers get only OnTriggerEnter; no OnTriggerStay or OnTriggerExit is ever
					// sent, unlike Unity.
					if (a.isTrigger || b.isTrigger)
					{
						if (fresh)
						{
							Send(a, "OnTriggerEnter", b);
							Send(b, "OnTriggerEnter", a);
						}
					}
					else
						Contact(a, b, fresh ? "OnCollisionEnter" : "OnCollisionStay");
				}
			foreach ((Collider a, Collider b) in touching.Where(p => !now.Contains(p) && !p.Item1.isTrigger && !p.Item2.isTrigger))
				if (!a.destroyed && !b.destroyed)
					Contact(a, b, "OnCollisionExit");
			touching = now;
		}

		static void Contact(Collider a, Collider b, string message)
		{
			Send(a, message, Hit(a, b));
			Send(b, message, Hit(b, a));
		}

		static Collision Hit(Collider self, Collider other)
		{
			Transform t = other.attachedRigidbody ? other.attachedRigidbody.transform : other.transform;
			ContactPoint point = new ContactPoint { thisCollider = self, otherCollider = other };
			return new Collision { collider = other, transform = t, contacts = new[] { point } };
		}

		/// <summary>Messages go to the side's body object, or to the collider's own object where it has no body.</summary>
		static void Send(Collider self, string message, object arg)
		{
			GameObject target = self.attachedRigidbody ? self.attachedRigidbody.gameObject : self.gameObject;
			foreach (Component c in target.components.ToList())
				Engine.Call(c, message, arg);
		}
	}
}
