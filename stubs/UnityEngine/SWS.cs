// Stand-in for Simple Waypoint System (namespace SWS, the game's modified HOTween-era version): paths by name and a walker that follows them.
using System;
using System.Collections.Generic;
using Holoville.HOTween;
using UnityEngine;

namespace SWS
{
	/// <summary>Holds the scene's paths by name.</summary>
	public class WaypointManager : MonoBehaviour
	{
		/// <summary>
		/// Path name to path. Reading a name that no live path has gives a new placeholder path
		/// (see splinePath.CreatePlaceholder), stored under that name.
		/// </summary>
		public static readonly PathTable Paths = new PathTable();
	}

	/// <summary>
	/// The dictionary behind WaypointManager.Paths: its indexer makes a placeholder path for a name
	/// that has none, or whose path was destroyed (e.g. by a scene load).
	/// </summary>
	public class PathTable : Dictionary<string, splinePath>
	{
		public new splinePath this[string pathName]
		{
			get
			{
				splinePath path;
				if (TryGetValue(pathName, out path) && path != null) return path;
				path = splinePath.CreatePlaceholder(pathName);
				base[pathName] = path;
				return path;
			}
			set { base[pathName] = value; }
		}
	}

	/// <summary>A path: its waypoints, in order (the game rewrites their positions at run time).</summary>
	public class splinePath : MonoBehaviour
	{
		/// <summary>Number of waypoints of a placeholder path; the code uses indexes up to 39.</summary>
		public const int PlaceholderWaypointCount = 40;

		public Transform[] waypoints = new Transform[0];

		/// <summary>
		/// A straight placeholder for a path the blank scene lacks: a GameObject named after the path
		/// with 40 child waypoints at local z = 0..39, one unit apart.
		/// </summary>
		internal static splinePath CreatePlaceholder(string pathName)
		{
			GameObject go = new GameObject(pathName);
			splinePath path = go.AddComponent<splinePath>();
			Transform[] points = new Transform[PlaceholderWaypointCount];
			for (int i = 0; i < points.Length; i++)
			{
				GameObject wp = new GameObject("Waypoint " + i);
				wp.transform.parent = go.transform;
				wp.transform.localPosition = new Vector3(0f, 0f, i);
				points[i] = wp.transform;
			}
			path.waypoints = points;
			return path;
		}
	}

	/// <summary>
	/// Moves its object along a path's waypoints (their world positions) at `speed` units per second,
	/// facing the direction of travel; currentPoint is the last waypoint reached; delegateReachedEnd
	/// is called once when the last waypoint is reached.
	/// </summary>
	public class splineMove : MonoBehaviour
	{
		public delegate void DelegateReachedEnd();

		/// <summary>Called when the walker reaches the end of its path.</summary>
		public DelegateReachedEnd delegateReachedEnd;

		public splinePath pathContainer;
		public Transform[] waypoints;
		public int currentPoint;
		/// <summary>
		/// Units per second. The scene's editor value is not available; 20 is the game's
		/// ArenaConstant.INIT_SPEED, the speed its distance count assumes at the start.
		/// </summary>
		public float speed = 20f;
		/// <summary>Kept as set; the stand-in walks straight lines between waypoints either way.</summary>
		public PathType pathType = PathType.Curved;

		private bool moving;
		private bool paused;

		/// <summary>Stops, takes the new path, puts the object on its first waypoint and starts moving.</summary>
		public void SetPath(splinePath newPath)
		{
			Stop();
			pathContainer = newPath;
			waypoints = newPath == null ? null : newPath.waypoints;
			currentPoint = 0;
			if (HasPath()) transform.position = waypoints[0].position;
			StartMove();
		}

		/// <summary>Starts (or restarts after Stop) moving on from where the object is, toward the next waypoint.</summary>
		public void StartMove()
		{
			if (!HasPath()) return;
			moving = true;
			paused = false;
		}

		public void Stop()
		{
			moving = false;
			paused = false;
		}

		public void Pause()
		{
			paused = true;
		}

		public void Resume()
		{
			paused = false;
		}

		/// <summary>Stops and goes back to waypoint 0; with reposition the object is put there.</summary>
		public void ResetMove(bool reposition)
		{
			Stop();
			currentPoint = 0;
			if (reposition && HasPath()) transform.position = waypoints[0].position;
		}

		public void ChangeSpeed(float value)
		{
			speed = value;
		}

		private bool HasPath()
		{
			if (waypoints == null || waypoints.Length == 0) return false;
			foreach (Transform t in waypoints) if (t == null) return false;
			return true;
		}

		private void Update()
		{
			if (!moving || paused) return;
			if (!HasPath())
			{
				moving = false;
				return;
			}

			float remaining = speed * Time.deltaTime;
			int last = waypoints.Length - 1;
			if (currentPoint < 0) currentPoint = 0;
			while (currentPoint < last)
			{
				Vector3 here = transform.position;
				Vector3 target = waypoints[currentPoint + 1].position;
				Vector3 to = target - here;
				float dist = to.magnitude;
				if (dist > 1e-5f) transform.LookAt(target);
				if (remaining <= 0f) return;
				if (remaining < dist)
				{
					transform.position = here + to * (remaining / dist);
					return;
				}
				transform.position = target;
				remaining -= dist;
				currentPoint++;
			}

			// At the last waypoint: stop and report once. The callback may set the next path.
			moving = false;
			if (delegateReachedEnd != null) delegateReachedEnd();
		}
	}
}
