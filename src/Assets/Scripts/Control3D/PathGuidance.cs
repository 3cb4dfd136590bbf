using System.Collections.Generic;
using UnityEngine;

namespace Control3D
{
	/// <summary>
	/// Steers a craft round a closed path, lap after lap, at a wanted speed along it.
	/// </summary>
	public class PathGuidance
	{
		public List<Vector3> pathPositions;
		public List<Vector3> pathTangents;
		public float MaxForce;
		/// <summary>
		/// Force per unit of velocity error.
		/// </summary>
		public float AccelerationSlope;
		
		/// <summary>
		/// Velocity back toward the centreline per unit of distance off it.
		/// </summary>
		private const float centrelinePull = 1f;
		/// <summary>
		/// The path point last reached; -1 until the first Update finds the nearest one.
		/// </summary>
		private int pathIndex = -1;
		
		/// <summary>
		/// The force that brings the craft's velocity to the wanted one, never longer than MaxForce.
		/// </summary>
		public Vector3 Update(Vector3 position, Vector3 velocity, float targetVelocityAlongPath, float deltaTime)
		{
			// Where the craft will be at the end of this step.
			Vector3 ahead = position + velocity * deltaTime;
			if (pathIndex < 0)
			{
				pathIndex = NearestPoint(ahead);
			}
			
			// Moves on past each point whose plane the craft has crossed, from the last point to the
			// first at the end of a lap.
			int next = (pathIndex + 1) % pathPositions.Count;
			for (int step = 0; step < pathPositions.Count && Vector3.Dot(ahead - pathPositions[next], pathTangents[next]) > 0; step++)
			{
				pathIndex = next;
				next = (pathIndex + 1) % pathPositions.Count;
			}
			
			// The craft's place is its nearest point on the piece of path from the point reached to the
			// next; the wanted velocity runs along the path there and back toward it.
			Vector3 piece = pathPositions[next] - pathPositions[pathIndex];
			float along = Mathf.Clamp(Vector3.Dot(ahead - pathPositions[pathIndex], piece) / Vector3.Dot(piece, piece), 0, 1);
			Vector3 place = pathPositions[pathIndex] + piece * along;
			Vector3 tangent = Vector3.Normalize(pathTangents[pathIndex] * (1 - along) + pathTangents[next] * along);
			Vector3 wantedVelocity = tangent * targetVelocityAlongPath + (place - ahead) * centrelinePull;
			
			Vector3 force = (wantedVelocity - velocity) * AccelerationSlope;
			if (force.magnitude > MaxForce)
			{
				force = Vector3.Normalize(force) * MaxForce;
			}
			return force;
		}
		
		private int NearestPoint(Vector3 position)
		{
			int nearest = 0;
			for (int index = 1; index < pathPositions.Count; index++)
			{
				if (Vector3.Distance(pathPositions[index], position) < Vector3.Distance(pathPositions[nearest], position))
				{
					nearest = index;
				}
			}
			return nearest;
		}
	}
}
