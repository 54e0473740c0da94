// Stand-in for the Unity engine's physics, camera and navigation: bodies only keep their constraints, box
// colliders are hit by rays, the main camera casts straight down, and the walkable area is the ground plane y = 0.
using System;
using System.Linq;

namespace UnityEngine
{
	public enum RigidbodyConstraints { None = 0, FreezeAll = 126 }

	public class Rigidbody : Component
	{
		public RigidbodyConstraints constraints;
	}

	public class Collider : Component
	{
		public bool isTrigger;
	}

	// A box centred on its object's position.
	public class BoxCollider : Collider
	{
		public Vector3 size = new Vector3(1, 1, 1);
	}

	public class Collision
	{
		public GameObject gameObject { get; }

		public Collision(GameObject other) { gameObject = other; }
	}

	public struct Ray
	{
		public Vector3 origin, direction;

		public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction; }
	}

	public struct RaycastHit
	{
		public Vector3 point;
	}

	public static class Physics
	{
		// The nearest active box collider that the ray crosses.
		public static bool Raycast(Ray ray, out RaycastHit hit)
		{
			hit = new RaycastHit();
			float nearest = float.PositiveInfinity;
			foreach (var box in Engine.Active().Select(go => go.GetComponent<BoxCollider>()).Where(b => b != null))
			{
				float enter = Entry(ray, box.transform.position, box.size);
				if (enter < nearest) nearest = enter;
			}
			if (float.IsPositiveInfinity(nearest)) return false;
			hit.point = ray.origin + ray.direction * nearest;
			return true;
		}

		// Slab test: the distance along the ray where it enters the box, or infinity.
		static float Entry(Ray ray, Vector3 centre, Vector3 size)
		{
			float near = 0, far = float.PositiveInfinity;
			float[] o = { ray.origin.x, ray.origin.y, ray.origin.z }, d = { ray.direction.x, ray.direction.y, ray.direction.z };
			float[] c = { centre.x, centre.y, centre.z }, h = { size.x / 2, size.y / 2, size.z / 2 };
			for (int i = 0; i < 3; i++)
			{
				if (d[i] == 0)
				{
					if (Math.Abs(o[i] - c[i]) > h[i]) return float.PositiveInfinity;
					continue;
				}
				float t1 = (c[i] - h[i] - o[i]) / d[i], t2 = (c[i] + h[i] - o[i]) / d[i];
				near = Math.Max(near, Math.Min(t1, t2));
				far = Math.Min(far, Math.Max(t1, t2));
			}
			return near <= far ? near : float.PositiveInfinity;
		}
	}

	public class Camera : Behaviour
	{
		const float ScreenWidth = 800, ScreenHeight = 480;

		public static Camera main
		{
			get { return Engine.Active().Where(go => go.tag == "MainCamera").Select(go => go.GetComponent<Camera>()).FirstOrDefault(c => c != null); }
		}

		// A straight-down ray; one pixel is one world unit from the screen's centre, which is under the camera.
		public Ray ScreenPointToRay(Vector3 position)
		{
			var at = transform.position;
			return new Ray(new Vector3(at.x + position.x - ScreenWidth / 2, at.y, at.z + position.y - ScreenHeight / 2), new Vector3(0, -1, 0));
		}
	}

	public struct NavMeshHit
	{
		public Vector3 position;
	}

	public static class NavMesh
	{
		// Puts the point on the ground plane; true when it lies within maxDistance of it.
		public static bool SamplePosition(Vector3 sourcePosition, out NavMeshHit hit, float maxDistance, int areaMask)
		{
			hit = new NavMeshHit { position = new Vector3(sourcePosition.x, 0, sourcePosition.z) };
			return Math.Abs(sourcePosition.y) <= maxDistance;
		}
	}

	// Walks straight toward its destination at speed and drops its path on arrival.
	public class NavMeshAgent : Behaviour
	{
		public float speed = 3.5f;

		public bool hasPath { get; private set; }
		// Paths are computed at once, so none is ever pending.
		public bool pathPending { get { return false; } }
		public Vector3 destination { get; private set; }

		public bool SetDestination(Vector3 target)
		{
			destination = target;
			hasPath = true;
			return true;
		}

		void Update()
		{
			if (!hasPath) return;
			transform.position = Vector3.MoveTowards(transform.position, destination, speed * Time.deltaTime);
			if ((transform.position - destination).magnitude == 0f) hasPath = false;
		}
	}
}
