// Stand-in for the game engine: GeometryUtility (camera frustum planes and the box-against-planes test).
namespace UnityEngine
{
	public static class GeometryUtility
	{
		// Planes of the view frustum (left, right, bottom, top, near, far), normals pointing inwards,
		// taken from the rows of projection * world-to-camera.
		public static Plane[] CalculateFrustumPlanes(Camera camera)
		{
			Matrix4x4 m = camera.projectionMatrix * camera.worldToCameraMatrix;
			Vector4 r0 = m.GetRow(0), r1 = m.GetRow(1), r2 = m.GetRow(2), r3 = m.GetRow(3);
			return new Plane[]
			{
				MakePlane(r3.x + r0.x, r3.y + r0.y, r3.z + r0.z, r3.w + r0.w),
				MakePlane(r3.x - r0.x, r3.y - r0.y, r3.z - r0.z, r3.w - r0.w),
				MakePlane(r3.x + r1.x, r3.y + r1.y, r3.z + r1.z, r3.w + r1.w),
				MakePlane(r3.x - r1.x, r3.y - r1.y, r3.z - r1.z, r3.w - r1.w),
				MakePlane(r3.x + r2.x, r3.y + r2.y, r3.z + r2.z, r3.w + r2.w),
				MakePlane(r3.x - r2.x, r3.y - r2.y, r3.z - r2.z, r3.w - r2.w),
			};
		}

		static Plane MakePlane(float a, float b, float c, float d)
		{
			Vector3 n = new Vector3(a, b, c);
			float len = n.magnitude;
			if (len <= 0f) return new Plane(Vector3.up, float.MaxValue);
			return new Plane(n / len, d / len);
		}

		// True when the box is on the inner side of (or crosses) every plane.
		public static bool TestPlanesAABB(Plane[] planes, Bounds bounds)
		{
			for (int i = 0; i < planes.Length; i++)
			{
				Vector3 n = planes[i].normal;
				Vector3 e = bounds.extents;
				float r = e.x * Mathf.Abs(n.x) + e.y * Mathf.Abs(n.y) + e.z * Mathf.Abs(n.z);
				if (planes[i].GetDistanceToPoint(bounds.center) + r < 0f) return false;
			}
			return true;
		}
	}
}
