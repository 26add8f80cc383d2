// Stand-in for the game engine: navigation. There is no navigation mesh: every point is on it, and an agent
// walks in a straight line to its destination at its speed, one step each frame.
using System;

namespace UnityEngine.AI
{
	public enum OffMeshLinkType
	{
		LinkTypeManual = 0,
		LinkTypeDropDown = 1,
		LinkTypeJumpAcross = 2
	}

	public enum ObstacleAvoidanceType
	{
		NoObstacleAvoidance = 0,
		LowQualityObstacleAvoidance = 1,
		MedQualityObstacleAvoidance = 2,
		GoodQualityObstacleAvoidance = 3,
		HighQualityObstacleAvoidance = 4
	}

	public enum NavMeshPathStatus { PathComplete = 0, PathPartial = 1, PathInvalid = 2 }

	public struct NavMeshHit
	{
		public Vector3 position { get; set; }
		public Vector3 normal { get; set; }
		public float distance { get; set; }
		public int mask { get; set; }
		public bool hit { get; set; }
	}

	public struct OffMeshLinkData
	{
		public bool valid { get { return false; } }
		public bool activated { get { return false; } }
		public OffMeshLinkType linkType { get { return OffMeshLinkType.LinkTypeManual; } }
		public Vector3 startPos { get { return Vector3.zero; } }
		public Vector3 endPos { get { return Vector3.zero; } }
		public OffMeshLink offMeshLink { get { return null; } }
	}

	public sealed class OffMeshLink : Behaviour
	{
		public bool activated { get; set; } = true;
		public bool occupied { get { return false; } }
		public Transform startTransform { get; set; }
		public Transform endTransform { get; set; }
		public bool biDirectional { get; set; } = true;
	}

	public sealed class NavMeshPath
	{
		public Vector3[] corners { get; internal set; } = new Vector3[0];
		public NavMeshPathStatus status { get; internal set; }
		public void ClearCorners() { corners = new Vector3[0]; }
	}

	public static class NavMesh
	{
		public const int AllAreas = -1;

		public static bool SamplePosition(Vector3 sourcePosition, out NavMeshHit hit, float maxDistance, int areaMask)
		{
			// Every point counts as on the mesh: the source point itself comes back as a hit
			// whatever maxDistance and areaMask are, unlike Unity, which returns false when no
			// mesh lies within maxDistance.
			hit = new NavMeshHit { position = sourcePosition, normal = Vector3.up, distance = 0f, hit = true, mask = 1 };
			return true;
		}

		/// <summary>No mesh has edges here: nothing is found.</summary>
		public static bool FindClosestEdge(Vector3 sourcePosition, out NavMeshHit hit, int areaMask)
		{
			hit = new NavMeshHit { position = sourcePosition, normal = Vector3.up, distance = 0f, hit = false };
			return false;
		}

		public static bool Raycast(Vector3 sourcePosition, Vector3 targetPosition, out NavMeshHit hit, int areaMask)
		{
			hit = new NavMeshHit { position = targetPosition, hit = false };
			return false;
		}

		public static bool CalculatePath(Vector3 sourcePosition, Vector3 targetPosition, int areaMask, NavMeshPath path)
		{
			// The path is always the straight line from source to target and always complete,
			// where Unity routes around the mesh and may report a partial or invalid path.
			path.corners = new[] { sourcePosition, targetPosition };
			path.status = NavMeshPathStatus.PathComplete;
			return true;
		}
	}

	public sealed class NavMeshAgent : Behaviour
	{
		Vector3 m_Destination;
		bool m_HasPath;

		public float speed { get; set; } = 3.5f;
		public float angularSpeed { get; set; } = 120f;
		public float acceleration { get; set; } = 8f;
		public float stoppingDistance { get; set; }
		public float radius { get; set; } = 0.5f;
		public float height { get; set; } = 2f;
		public float baseOffset { get; set; }
		public bool updatePosition { get; set; } = true;
		public bool updateRotation { get; set; } = true;
		public bool autoBraking { get; set; } = true;
		public bool autoRepath { get; set; } = true;
		public bool autoTraverseOffMeshLink { get; set; } = true;
		public int areaMask { get; set; } = -1;
		public int avoidancePriority { get; set; } = 50;
		public ObstacleAvoidanceType obstacleAvoidanceType { get; set; }
		public bool isStopped { get; set; }
		public Vector3 velocity { get; set; }
		public Vector3 desiredVelocity { get { return velocity; } }
		public bool pathPending { get { return false; } }
		public bool hasPath { get { return m_HasPath; } }
		public bool isOnNavMesh { get { return true; } }
		public bool isOnOffMeshLink { get { return false; } }
		public bool isPathStale { get { return false; } }
		public NavMeshPathStatus pathStatus { get { return NavMeshPathStatus.PathComplete; } }
		public OffMeshLinkData currentOffMeshLinkData { get { return new OffMeshLinkData(); } }
		public OffMeshLinkData nextOffMeshLinkData { get { return new OffMeshLinkData(); } }
		public Vector3 nextPosition { get { return transform.position; } set { transform.position = value; } }
		public Vector3 steeringTarget { get { return m_HasPath ? m_Destination : transform.position; } }

		public Vector3 destination
		{
			get { return m_HasPath ? m_Destination : transform.position; }
			set { SetDestination(value); }
		}

		/// <summary>Straight-line distance left to the destination (0 once there or without a path).</summary>
		public float remainingDistance
		{
			get
			{
				if (!m_HasPath) return 0f;
				Vector3 d = m_Destination - transform.position;
				d.y = 0f;
				return d.magnitude;
			}
		}

		public bool SetDestination(Vector3 target)
		{
			m_Destination = target;
			m_HasPath = true;
			return true;
		}

		public void Stop() { isStopped = true; velocity = Vector3.zero; }
		public void Stop(bool stopUpdates) { Stop(); }
		public void Resume() { isStopped = false; }
		public void ResetPath() { m_HasPath = false; velocity = Vector3.zero; }
		public bool Warp(Vector3 newPosition) { transform.position = newPosition; m_HasPath = false; return true; }
		public void Move(Vector3 offset) { transform.position += offset; }
		public void CompleteOffMeshLink() { }
		public void ActivateCurrentOffMeshLink(bool activated) { }
		public bool CalculatePath(Vector3 targetPosition, NavMeshPath path) { return NavMesh.CalculatePath(transform.position, targetPosition, areaMask, path); }
		public bool SetPath(NavMeshPath path) { if (path.corners.Length == 0) return false; return SetDestination(path.corners[path.corners.Length - 1]); }

		/// <summary>
		/// Movement ignores acceleration, angular speed and avoidance. The agent moves at full
		/// speed along the flat line to its destination and turns at once to face it, whereas Unity
		/// accelerates, turns at angularSpeed and steers along the mesh path.
		/// </summary>
		internal override void EngineUpdate()
		{
			// (A stopped agent still ends a path it stands at the end of.)
			if (!m_HasPath || (isStopped && remainingDistance > stoppingDistance) || !updatePosition) { velocity = Vector3.zero; return; }
			Vector3 pos = transform.position;
			Vector3 to = m_Destination - pos;
			to.y = 0f;
			float dist = to.magnitude;
			float step = speed * Time.deltaTime;
			if (dist <= step || dist <= stoppingDistance)
			{
				if (dist <= step && stoppingDistance <= 0f) transform.position = new Vector3(m_Destination.x, pos.y, m_Destination.z);
				velocity = Vector3.zero;
				m_HasPath = false;
				return;
			}
			Vector3 dir = to / dist;
			velocity = dir * speed;
			transform.position = pos + dir * step;
			if (updateRotation) transform.rotation = Quaternion.LookRotation(dir);
		}
	}

	public sealed class NavMeshObstacle : Behaviour
	{
		public bool carving { get; set; }
		public Vector3 size { get; set; } = Vector3.one;
		public Vector3 center { get; set; }
	}
}
