// Stand-in for Unity physics: Raycast against axis-aligned BoxColliders; Collider, BoxCollider, Rigidbody, RaycastHit.
using System;

namespace UnityEngine
{
	public class Collider : Component
	{
		public bool enabled = true;
		public bool isTrigger;
	}

	public class BoxCollider : Collider
	{
		public Vector3 center;
		public Vector3 size = Vector3.one;
	}

	public class Rigidbody : Component
	{
		public bool isKinematic;
		public bool useGravity = true;
		public Vector3 velocity;
	}

	public struct RaycastHit
	{
		public Transform transform { get { return collider == null ? null : collider.transform; } }
		public Vector3 point { get; set; }
		public float distance { get; set; }
		public Collider collider { get; set; }
	}

	public static class Physics
	{
		public const int DefaultRaycastLayers = ~4;

		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float distance, int layerMask)
		{
			hitInfo = new RaycastHit();
			Vector3 dir = direction.normalized;
			float best = distance;
			bool hit = false;
			foreach (var go in Engine.SceneObjects())
			{
				if (!go.activeInHierarchy || (layerMask & (1 << go.layer)) == 0)
				{
					continue;
				}
				foreach (var c in go.components)
				{
					if (c is BoxCollider box && box.enabled && HitBox(box, origin, dir, out float d) && d <= best)
					{
						best = d;
						hit = true;
						hitInfo = new RaycastHit { collider = box, distance = d, point = origin + dir * d };
					}
				}
			}
			return hit;
		}

		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float distance)
		{
			return Raycast(origin, direction, out hitInfo, distance, DefaultRaycastLayers);
		}

		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo)
		{
			return Raycast(origin, direction, out hitInfo, Mathf.Infinity, DefaultRaycastLayers);
		}

		public static bool Raycast(Vector3 origin, Vector3 direction, float distance, int layerMask)
		{
			return Raycast(origin, direction, out RaycastHit hit, distance, layerMask);
		}

		/// <summary>Slab test against the box (position plus scaled center, size times lossy scale); a ray starting inside misses.</summary>
		static bool HitBox(BoxCollider box, Vector3 origin, Vector3 dir, out float distance)
		{
			// The box is placed and sized only from the transform's position and lossy scale, and
			// its rotation is never applied, so every box stays axis-aligned, unlike Unity, where
			// a BoxCollider turns with its object.
			var t = box.transform;
			Vector3 scale = t.lossyScale;
			Vector3 center = t.position + Vector3.Scale(box.center, scale);
			Vector3 half = Vector3.Scale(box.size, scale) * 0.5f;
			float near = float.NegativeInfinity;
			float far = float.PositiveInfinity;
			float[] o = { origin.x - center.x, origin.y - center.y, origin.z - center.z };
			float[] d = { dir.x, dir.y, dir.z };
			float[] h = { Math.Abs(half.x), Math.Abs(half.y), Math.Abs(half.z) };
			distance = 0f;
			for (int i = 0; i < 3; ++i)
			{
				if (Math.Abs(d[i]) < 1e-8f)
				{
					if (o[i] < -h[i] || o[i] > h[i])
					{
						return false;
					}
					continue;
				}
				float t1 = (-h[i] - o[i]) / d[i];
				float t2 = (h[i] - o[i]) / d[i];
				near = Math.Max(near, Math.Min(t1, t2));
				far = Math.Min(far, Math.Max(t1, t2));
			}
			if (near > far || near < 0f)
			{
				return false;
			}
			distance = near;
			return true;
		}
	}
}
