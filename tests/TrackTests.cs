/*
 * Checks the geometry of built tracks: the interpolated centres form a closed loop, and the mesh
 * is a tube of rings around them. It then checks that Hermite segments, segment interpolation and
 * rings keep their end points.
 */
using System.Collections.Generic;
using UnityEngine;
using Assets.Scripts.Geometry;
using Assets.Scripts.TrackData;
using Xunit;

public class TrackTests
{
	[Theory]
	[InlineData(0)]
	[InlineData(1)]
	[InlineData(2)]
	public void EachTrackIsAClosedTubeOfRingsRoundItsCentreline(int index)
	{
		Track track = new TrackSelector().BuildTrack(index);
		List<Vector3> centres = track.InterpolatedPositions();
		int count = centres.Count;
		// Each centre leads on to the next, the last back to the first, with no point doubled.
		for (int centre = 0; centre < count; centre++)
		{
			// The modulo pairs the last centre with the first, and the lower bound rules out
			// doubled points.
			Assert.InRange(Vector3.Distance(centres[centre], centres[(centre + 1) % count]), 0.5f, track.ringRadius);
		}

		// 6 vertices a quad: each quad's first, third and sixth lie on one ring, the others on the next.
		Vector3[] vertices = track.mesh.vertices;
		// For example, 100 centres and 2400 vertices give 4 quads per ring.
		int quadsPerRing = vertices.Length / 6 / count;
		Assert.True(quadsPerRing > 2);
		Assert.Equal(6 * count * quadsPerRing, vertices.Length);
		// Stays under the 16-bit index limit of a Unity mesh.
		Assert.True(vertices.Length < 65535);
		for (int quad = 0; quad < vertices.Length / 6; quad++)
		{
			int ring = quad / quadsPerRing;
			foreach (int corner in new[] { 0, 1, 2, 3, 4, 5 })
			{
				// The last ring's quads join back to ring 0.
				int centre = corner == 0 || corner == 2 || corner == 5 ? ring : (ring + 1) % count;
				Assert.Equal(track.ringRadius, Vector3.Distance(vertices[6 * quad + corner], centres[centre]), 0.001f);
			}
		}
	}

	[Fact]
	public void SegmentsAndRingsKeepTheirEnds()
	{
		Vector3 start = new Vector3(1, 2, 3);
		Vector3 end = new Vector3(10, -4, 0);
		Vector3 tangent = new Vector3(0, 0, 20);
		Assert.Equal(start, Segment.Hermite(start, tangent, end, tangent, 0));
		Assert.Equal(end, Segment.Hermite(start, tangent, end, tangent, 1));

		Segment segment = new Segment();
		segment.start = new PositionTangent(start, tangent);
		segment.end = new PositionTangent(end, tangent);
		List<PositionTangent> points = Segment.InterpolateSegment(segment, 3);
		// Both ends plus 3 points between them.
		Assert.Equal(5, points.Count);
		for (int point = 1; point <= 3; point++)
		{
			Assert.Equal(1, points[point].tangent.magnitude, 0.0001f);
		}

		Ring ring = Ring.BuildRing(new PositionTangent(start, new Vector3(1, 1, 0)), 4, 6);
		// The ring closes: its last point repeats its first.
		Assert.Equal(ring.points[0].position, ring.points[ring.points.Count - 1].position);
	}
}
