using System.Collections.Generic;
using UnityEngine;
using Assets.Scripts.Geometry;

namespace Assets.Scripts.TrackData
{
	/// <summary>
	/// Builds the three race tracks from their control points.
	/// </summary>
	public class TrackSelector
	{
		/// <summary>
		/// Under 65,535 vertices a mesh: 6 vertices a quad, (pointsPerRing + 1) quads a ring and
		/// (interpolationsPerSegment + 1) rings a control point.
		/// </summary>
		private const int interpolationsPerSegment = 15;
		private const int pointsPerRing = 16;
		
		private static readonly float[] ringRadii = { 10f, 8f, 9f };
		
		/// <summary>
		/// Each control point is its position x, y, z and then its tangent x, y, z.
		/// </summary>
		private static readonly float[][] controlPoints =
		{
			// 0: a flat oval.
			new float[]
			{
				100f, 0f, 0f, 0f, 0f, 47.1f,
				70.7f, 0f, 42.4f, -55.5f, 0f, 33.3f,
				0f, 0f, 60f, -78.5f, 0f, 0f,
				-70.7f, 0f, 42.4f, -55.5f, 0f, -33.3f,
				-100f, 0f, 0f, 0f, 0f, -47.1f,
				-70.7f, 0f, -42.4f, 55.5f, 0f, -33.3f,
				0f, 0f, -60f, 78.5f, 0f, 0f,
				70.7f, 0f, -42.4f, 55.5f, 0f, 33.3f,
			},
			// 1: an oval over six hills.
			new float[]
			{
				120f, 15f, 0f, 0f, 0f, 36.7f,
				103.9f, 0f, 35f, -31.4f, -23.6f, 31.7f,
				60f, -15f, 60.6f, -54.4f, 0f, 18.3f,
				0f, 0f, 70f, -62.8f, 23.6f, 0f,
				-60f, 15f, 60.6f, -54.4f, 0f, -18.3f,
				-103.9f, 0f, 35f, -31.4f, -23.6f, -31.7f,
				-120f, -15f, 0f, 0f, 0f, -36.7f,
				-103.9f, 0f, -35f, 31.4f, 23.6f, -31.7f,
				-60f, 15f, -60.6f, 54.4f, 0f, -18.3f,
				0f, 0f, -70f, 62.8f, -23.6f, 0f,
				60f, -15f, -60.6f, 54.4f, 0f, 18.3f,
				103.9f, 0f, -35f, 31.4f, 23.6f, 31.7f,
			},
			// 2: a figure eight that crosses over itself.
			new float[]
			{
				0f, 25f, 0f, 78.5f, 0f, 62.8f,
				75f, 21.7f, 52f, 68f, -6.5f, 31.4f,
				129.9f, 12.5f, 52f, 39.3f, -11.3f, -31.4f,
				150f, 0f, 0f, 0f, -13.1f, -62.8f,
				129.9f, -12.5f, -52f, -39.3f, -11.3f, -31.4f,
				75f, -21.7f, -52f, -68f, -6.5f, 31.4f,
				0f, -25f, 0f, -78.5f, 0f, 62.8f,
				-75f, -21.7f, 52f, -68f, 6.5f, 31.4f,
				-129.9f, -12.5f, 52f, -39.3f, 11.3f, -31.4f,
				-150f, 0f, 0f, 0f, 13.1f, -62.8f,
				-129.9f, 12.5f, -52f, 39.3f, 11.3f, -31.4f,
				-75f, 21.7f, -52f, 68f, 6.5f, 31.4f,
			},
		};
		
		public Track BuildTrack(int index)
		{
			float[] data = controlPoints[index];
			List<PositionTangent> points = new List<PositionTangent>();
			for (int value = 0; value < data.Length; value += 6)
			{
				points.Add(new PositionTangent(new Vector3(data[value], data[value + 1], data[value + 2]),
				                               new Vector3(data[value + 3], data[value + 4], data[value + 5])));
			}
			return new Track(points, ringRadii[index], interpolationsPerSegment, pointsPerRing);
		}
	}
}
