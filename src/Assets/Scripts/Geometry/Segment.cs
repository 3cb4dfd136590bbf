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
			var segmentGenerationInterval = 1.0 / (interpolationsPerSegment + 1);
			double segmentGenerationAmount;
			Vector3 newVector;
			
			var positionTangentList = new List<PositionTangent>();
			positionTangentList.Add(new PositionTangent(segment.start.position, segment.start.tangent));
			// Only the start tangent is normalised; the end point is added as passed in, tangent
			// unchanged.
			positionTangentList[0].tangent.Normalize();
			
			for (var value = 1; value <= interpolationsPerSegment; value++)
			{
				segmentGenerationAmount = segmentGenerationInterval * value;
				newVector = Hermite(segment.start.position, segment.start.tangent, segment.end.position, segment.end.tangent, segmentGenerationAmount);
				// Interior tangents start at zero and are filled in by the second pass once the
				// neighbouring points exist.
				positionTangentList.Add(new PositionTangent(newVector, Vector3.zero));
			}
			
			// The list holds interpolationsPerSegment + 2 points, with start and end included.
			positionTangentList.Add(segment.end);
			
			for (var value = 1; value <= interpolationsPerSegment; value++)
			{
				var previous = positionTangentList[value-1].position;
				var current = positionTangentList[value].position;
				var next = positionTangentList[value+1].position;
				
				var incoming = current - previous;
				var outgoing = next - current;
				
				incoming.Normalize();
				outgoing.Normalize();
				
				// An interior tangent is the mean of the unit directions to the previous and next
				// point.
				var tangent = incoming + outgoing;
				tangent.Normalize();
				
				positionTangentList[value].tangent = tangent;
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
			Vector3 result;
			
			Hermite(ref value1, ref tangent1, ref value2, ref tangent2, amount, out result);
			return result;
		}
		
		/// <summary>
		/// Performs standard Hermite interpolation on Vector3s.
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
			double result;
			
			double amountCubed = amount * amount * amount;
			double amountSquared = amount * amount;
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
				// Cubic Hermite basis expanded in powers of amount; at 0 it gives value1 and at 1
				// gives value2.
				result = ( 2 * value1 - 2 * value2 + tangent2 + tangent1) * amountCubed +  ( 3 * value2 - 3 * value1 - 2 * tangent1 - tangent2) * amountSquared +  (tangent1 * amount) + value1;
			}
			
			return result;
		}
	}
}
