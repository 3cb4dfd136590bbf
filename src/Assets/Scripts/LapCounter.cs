using UnityEngine;

namespace Assets.Scripts
{
	/// <summary>
	/// Counts crossings of the finish plane, but only while the craft is within trackRadius of the
	/// finish centre.
	/// </summary>
	public class LapCounter
	{
		public int lapCount = 1;
		public int totalLaps = 4;
		public Vector3 finishCenter;
		public Vector3 finishTangent;
		public bool lastUpdateWasBehindFinishLineAndCloseToStartPosition;
		public double trackRadius;
		public bool isFinished = false;
		
		/// <summary>
		/// The first Update only records which side the start is on, so it never counts a lap.
		/// </summary>
		public LapCounter(Vector3 inFinishCenter, Vector3 inFinishTangent, Vector3 startPosition, double inTrackRadius)
		{
			finishCenter = inFinishCenter;
			finishTangent = inFinishTangent;
			trackRadius = inTrackRadius;
			
			// Initialize to being behind finish
			Update (startPosition);
		}
		
		public bool Update(Vector3 shipPosition)
		{
			bool goodDistance = false;
			bool isCurrentlyInFrontOfPoint;

			var distance = Vector3.Distance(finishCenter, shipPosition);
			if (distance < trackRadius)
			{
				goodDistance = true;
			}

			// The plane test's result is inverted, so "in front" here means the side opposite the
			// tangent.
			var isOnTangentSide = PointIsOnNormalsSideOfPlane(finishCenter, finishTangent, shipPosition);
			if (isOnTangentSide == false)
			{
				isCurrentlyInFrontOfPoint = true;
			}
			else
			{
				isCurrentlyInFrontOfPoint = false;
			}

			// A lap counts only when the previous sample was on the far side near the finish and
			// this one is on the tangent side, also near it.
			if (lastUpdateWasBehindFinishLineAndCloseToStartPosition) {
				if (goodDistance && !isCurrentlyInFrontOfPoint) {
					lapCount++;
					// With totalLaps 4 and counting from 1, the race ends when lapCount reaches 5.
					if (lapCount >= totalLaps + 1) {
						isFinished = true;
					}
				}
			}

			if (isCurrentlyInFrontOfPoint && goodDistance)
			{
				lastUpdateWasBehindFinishLineAndCloseToStartPosition = true;
			}
			else
			{
				lastUpdateWasBehindFinishLineAndCloseToStartPosition = false;
			}

			return isFinished;
		}
		
		/// <summary>
		/// Determines if the point is not behind the plane.
		/// </summary>
		/// <returns>
		/// <c>true</c> if the point is on the normal-side of the plane; otherwise, <c>false</c>.
		/// </returns>
		/// <param name='pointOnPlane'>
		/// Point on plane.
		/// </param>
		/// <param name='normalToPlane'>
		/// Normal to plane.
		/// </param>
		/// <param name='testPoint'>
		/// Test point.
		/// </param>
		public bool PointIsOnNormalsSideOfPlane(Vector3 pointOnPlane, Vector3 normalToPlane, Vector3 testPoint)
		{
			var direction = testPoint - pointOnPlane;
			var angle = Vector3.Angle(normalToPlane, direction);
			// Exactly 90 degrees, a point on the plane, counts as the normal side.
			if (angle <= 90) {
				return true;
			}
			return false;
		}
	}
}
