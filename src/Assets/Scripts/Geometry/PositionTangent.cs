using UnityEngine;

namespace Assets.Scripts.Geometry
{
	/// <summary>
	/// Pairs a point on the track centreline with its direction of travel.
	/// </summary>
	public class PositionTangent
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="Geometry.PositionTangent"/> class.
		/// </summary>
		/// <param name='inPosition'>
		/// In position.
		/// </param>
		/// <param name='inTangent'>
		/// In tangent.
		/// </param>
		public PositionTangent(Vector3 inPosition, Vector3 inTangent)
		{
			this.position = inPosition;
			this.tangent = inTangent;
		}
		
		/// <summary>
		/// The position.
		/// </summary>
		public Vector3 position = Vector3.zero;
		/// <summary>
		/// The tangent.
		/// </summary>
		public Vector3 tangent = Vector3.zero;
	}
}
