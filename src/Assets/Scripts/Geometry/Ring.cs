/*
 * Builds one cross-section ring of a tube around a centre point and its direction of travel.
 * BuildRing picks a start direction perpendicular to the tangent. It then sweeps that direction
 * around the tangent axis with RotateNormal, placing points at ringRadius from the centre with
 * normals facing inward. The final point repeats the first, which closes the ring.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Assets.Scripts.Geometry
{
	public class Ring
	{
		public List<PositionNormal> points = new List<PositionNormal>();
		
		public Ring()
		{
		}
		
		public static Ring BuildRing(PositionTangent center, float ringRadius, int pointsPerRing)
		{
			Ring newRing = new Ring();
			
			Vector3 firstPointDirection;
			
			// A horizontal tangent is already perpendicular to world up, so up is used directly.
			// Otherwise the start direction is built in the vertical plane that contains the
			// tangent, then flipped to point upward.
			if (center.tangent.y == 0) {
				firstPointDirection = Vector3.up;
			}
			else {
				Vector3 horizontalTangent = center.tangent;
				horizontalTangent.y = 0;
				horizontalTangent.Normalize();
				
				Vector3 sideways = Vector3.Cross(center.tangent, horizontalTangent);
				sideways.Normalize();
				
				firstPointDirection = Vector3.Cross(center.tangent, sideways);
				firstPointDirection.Normalize();
				if (firstPointDirection.y < 0) {
					firstPointDirection *= -1;
				}
			}
			
			// Generate first ring point
			int ringPoint;
			PositionNormal newPositionNormal = new PositionNormal();
			newPositionNormal.position = (firstPointDirection * ringRadius) + center.position;
			newPositionNormal.normal = firstPointDirection;
			// Normals are negated so they face the centre, which is the inside of the tube.
			newPositionNormal.normal = newPositionNormal.normal * -1;
			newRing.points.Add(newPositionNormal);
			
			// Generate remaining ring points
			float ringPointInterpolationAmount = (2*Mathf.PI)/(pointsPerRing+1);
			// Angles step by 2π/(pointsPerRing+1). With pointsPerRing 3 the points sit at 0°, 90°,
			// 180° and 270°, and the closing copy at 360° makes five points in all.
			for (ringPoint = 1; ringPoint <= pointsPerRing; ringPoint++)
			{
				newPositionNormal = new PositionNormal();
				var theta = ringPointInterpolationAmount * ringPoint;
				newPositionNormal.normal = Ring.RotateNormal(firstPointDirection, center.tangent, theta);
				newPositionNormal.position = (newPositionNormal.normal * ringRadius) + center.position;
				newPositionNormal.normal = newPositionNormal.normal * -1;
				newRing.points.Add(newPositionNormal);
			}
			
			// Generate last ring point which is same as first
			newPositionNormal = new PositionNormal();
			newPositionNormal.position = (firstPointDirection * ringRadius) + center.position;
			newPositionNormal.normal = firstPointDirection;
			newPositionNormal.normal = newPositionNormal.normal * -1;
			newRing.points.Add(newPositionNormal);
			
			return newRing;
		}
		
		public static Vector3 RotateNormal(Vector3 RotateMe, Vector3 AroundMe, float Theta)
		{
			Vector3 RotatedVector = new Vector3();
			Vector3 WithMagnitudeOfOne = Vector3.Normalize(AroundMe);
			
			// Axis-angle rotation matrix; the axis is normalized first but RotateMe is used as
			// given, and Theta is in radians. Example: rotating (1,0,0) about (0,1,0) by π/2 gives
			// (0,0,-1).
			RotatedVector.x = ((WithMagnitudeOfOne.x * WithMagnitudeOfOne.x) * (1 - Mathf.Cos(Theta)) + (Mathf.Cos(Theta))) * RotateMe.x + (WithMagnitudeOfOne.x * WithMagnitudeOfOne.y * (1 - Mathf.Cos(Theta)) - (WithMagnitudeOfOne.z * Mathf.Sin(Theta))) * RotateMe.y + (WithMagnitudeOfOne.x * WithMagnitudeOfOne.z * (1 - Mathf.Cos(Theta)) + (WithMagnitudeOfOne.y * Mathf.Sin(Theta))) * RotateMe.z;
			RotatedVector.y = (WithMagnitudeOfOne.x * WithMagnitudeOfOne.y * (1 - Mathf.Cos(Theta)) + WithMagnitudeOfOne.z * Mathf.Sin(Theta)) * RotateMe.x + ((WithMagnitudeOfOne.y * WithMagnitudeOfOne.y) * (1 - Mathf.Cos(Theta)) + Mathf.Cos(Theta)) * RotateMe.y + (WithMagnitudeOfOne.y * WithMagnitudeOfOne.z * (1 - Mathf.Cos(Theta)) - WithMagnitudeOfOne.x * Mathf.Sin(Theta)) * RotateMe.z;
			RotatedVector.z = (WithMagnitudeOfOne.x * WithMagnitudeOfOne.z * (1 - Mathf.Cos(Theta)) - WithMagnitudeOfOne.y * Mathf.Sin(Theta)) * RotateMe.x + (WithMagnitudeOfOne.y * WithMagnitudeOfOne.z * (1 - Mathf.Cos(Theta)) + WithMagnitudeOfOne.x * Mathf.Sin(Theta)) * RotateMe.y + ((WithMagnitudeOfOne.z * WithMagnitudeOfOne.z) * (1 - Mathf.Cos(Theta)) + Mathf.Cos(Theta)) * RotateMe.z;
			
			return RotatedVector;
		}
	}
}
