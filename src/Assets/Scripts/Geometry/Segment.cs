using System.Collections.Generic;
using UnityEngine;
using System;

namespace Assets.Scripts.Geometry
{
	/// <summary>
	/// Hermite spline between two centreline points with their tangents.
	/// </summary>
	public class Segment
	{
		public PositionTangent start;
		public PositionTangent end;
		
		public Segment()
		{
		}
		
		/// <summary>
		/// Generate a series of PositionTangents that form new points in a segment.
		/// </summary>
		/// <returns>
		/// The segment.
		/// </returns>
		/// <param name='segment'>
		/// Segment.
		/// </param>
		/// <param name='interpolationsPerSegment'>
		/// Interpolations per segment.
		/// </param>
		public static List<PositionTangent> InterpolateSegment(Segment segment, int interpolationsPerSegment)
		{
			// With 3 interpolations the interval is 1/4, giving samples at 0.25, 0.5 and 0.75.
			var segmentGenerationInterval = 1 / (Convert.ToDouble(interpolationsPerSegment) + 1);
			double segmentGenerationAmount;
			Vector3 newVector;
			
			var positionTangentList = new List<PositionTangent>();
			positionTangentList.Add(new PositionTangent(segment.start.position, segment.start.tangent));
			// Only the start tangent is normalised; the end point is added as passed in, tangent
			// unchanged.
			positionTangentList[0].tangent.Normalize();
			
			for (var value = 1; value <= interpolationsPerSegment; value++)
			{
				segmentGenerationAmount = segmentGenerationInterval * Convert.ToDouble(value);
				newVector = Hermite(segment.start.position, segment.start.tangent, segment.end.position, segment.end.tangent, segmentGenerationAmount);
				// Interior tangents start at zero and are filled in by the second pass once the
				// neighbouring points exist.
				positionTangentList.Add(new PositionTangent(newVector, Vector3.zero));
			}
			
			// The list holds interpolationsPerSegment + 2 points, with start and end included.
			positionTangentList.Add(segment.end);
			
			for (var value = 1; value <= interpolationsPerSegment; value++)
			{
				var a1 = positionTangentList[value-1].position;
				var a2 = positionTangentList[value].position;
				var a3 = positionTangentList[value+1].position;
				
				var s1 = a2 - a1;
				var s2 = a3 - a2;
				
				s1.Normalize();
				s2.Normalize();
				
				// An interior tangent is the mean of the unit directions to the previous and next
				// point.
				var sNew = s1 + s2;
				sNew.Normalize();
				
				positionTangentList[value].tangent = sNew;
			}
			
			return positionTangentList;
		}
		
		/// <summary>
		/// Performs standard Hermite interpolation on Vector3s.
		/// </summary>
		/// <returns>
		/// The hermite.
		/// </returns>
		/// <param name='value1'>
		/// Value1.
		/// </param>
		/// <param name='tangent1'>
		/// Tangent1.
		/// </param>
		/// <param name='value2'>
		/// Value2.
		/// </param>
		/// <param name='tangent2'>
		/// Tangent2.
		/// </param>
		/// <param name='amount'>
		/// Amount.
		/// </param>
		public static Vector3 Hermite(Vector3 value1, Vector3 tangent1, Vector3 value2, Vector3 tangent2, double amount)
		{
			Vector3 vector3; 
			
			Hermite(ref value1, ref tangent1, ref value2, ref tangent2, amount, out vector3);
			return vector3;
		}
		
		/// <summary>
		/// Performs standard Hermite interpolation on float3.
		/// </summary>
		/// <param name='value1'>
		/// Value1.
		/// </param>
		/// <param name='tangent1'>
		/// Tangent1.
		/// </param>
		/// <param name='value2'>
		/// Value2.
		/// </param>
		/// <param name='tangent2'>
		/// Tangent2.
		/// </param>
		/// <param name='amount'>
		/// Amount.
		/// </param>
		/// <param name='result'>
		/// Result.
		/// </param>
		public static void Hermite(ref Vector3 value1, ref Vector3 tangent1, ref Vector3 value2, ref Vector3 tangent2, double amount, out Vector3 result)
		{
			result.x = Convert.ToSingle(Hermite(value1.x, tangent1.x, value2.x, tangent2.x, amount));
			
			result.y = Convert.ToSingle(Hermite(value1.y, tangent1.y, value2.y, tangent2.y, amount));
			
			result.z = Convert.ToSingle(Hermite(value1.z, tangent1.z, value2.z, tangent2.z, amount));
		}
		
		/// <summary>
		/// Performs Hermite interpolation on a double.
		/// </summary>
		/// <param name='value1'>
		/// Initial value.
		/// </param>
		/// <param name='tangent1'>
		/// Initial tangent.
		/// </param>
		/// <param name='value2'>
		/// Secondary value.
		/// </param>
		/// <param name='tangent2'>
		/// Secondary tangent.
		/// </param>
		/// <param name='amount'>
		/// Weighting for the interpolation.
		/// </param>
		public static double Hermite(double value1, double tangent1, double value2, double tangent2, double amount)
		{
			double v1 = value1;
			double v2 = value2;
			double t1 = tangent1;
			double t2 = tangent2;
			
			double weight = amount;
			double result;
			
			double f5 = weight * weight * weight;
			double f6 = weight * weight;
			// The exact endpoints are returned directly, avoiding rounding error in the cubic.
			if (amount == 0)
			{
				result = value1;
			}
			else if (amount == 1.0)
			{
				result = value2;
			}
			else
			{
				// Cubic Hermite basis expanded in powers of weight; at 0 it gives v1 and at 1
				// gives v2.
				result = ( 2 * v1 - 2 * v2 + t2 + t1) * f5 +  ( 3 * v2 - 3 * v1 - 2 * t1 - t2) * f6 +  (t1 * weight) + v1;
			}
			
			return result;
		}
	}
}
