using System.Collections.Generic;
using UnityEngine;
using Assets.Scripts.Geometry;

namespace Assets.Scripts.TrackData
{
	/// <summary>
	/// Closed tube round a centreline interpolated through the control points.
	/// </summary>
	public class Track
	{
		/// <summary>
		/// The control points, in order round the loop.
		/// </summary>
		public List<PositionTangent> initialPositionTangents;
		/// <summary>
		/// The centreline: each segment's points but its end, which starts the next segment.
		/// </summary>
		public List<PositionTangent> interpolatedCenters = new List<PositionTangent>();
		public float ringRadius;
		public Mesh mesh;
		
		public Track(List<PositionTangent> inInitialPositionTangents, float inRingRadius, int interpolationsPerSegment, int pointsPerRing)
		{
			initialPositionTangents = inInitialPositionTangents;
			ringRadius = inRingRadius;
			
			for (int index = 0; index < initialPositionTangents.Count; index++)
			{
				Segment segment = new Segment();
				segment.start = initialPositionTangents[index];
				// The last segment runs back to the first control point, closing the loop.
				segment.end = initialPositionTangents[(index + 1) % initialPositionTangents.Count];
				List<PositionTangent> points = Segment.InterpolateSegment(segment, interpolationsPerSegment);
				points.RemoveAt(points.Count - 1);
				interpolatedCenters.AddRange(points);
			}
			
			// The first ring stands again at the end so the tube closes.
			QuadMesh quadMesh = new QuadMesh();
			quadMesh.quadMesh = new PositionNormal[interpolatedCenters.Count + 1, pointsPerRing + 2];
			for (int row = 0; row <= interpolatedCenters.Count; row++)
			{
				Ring ring = Ring.BuildRing(interpolatedCenters[row % interpolatedCenters.Count], ringRadius, pointsPerRing);
				for (int column = 0; column < ring.points.Count; column++)
				{
					quadMesh.quadMesh[row, column] = ring.points[column];
				}
			}
			mesh = quadMesh.ToMesh();
		}
		
		public List<Vector3> InterpolatedPositions()
		{
			return interpolatedCenters.ConvertAll(center => center.position);
		}
		
		public List<Vector3> InterpolatedTangents()
		{
			return interpolatedCenters.ConvertAll(center => center.tangent);
		}
	}
}
