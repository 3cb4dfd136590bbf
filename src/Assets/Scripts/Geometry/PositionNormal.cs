using UnityEngine;

namespace Assets.Scripts.Geometry
{
	/// <summary>
	/// Pairs a surface point with its normal for building the track mesh.
	/// </summary>
	public class PositionNormal
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="Geometry.PositionNormal"/> class.
		/// </summary>
		/// <param name='inPosition'>
		/// In position.
		/// </param>
		/// <param name='inNormal'>
		/// In normal.
		/// </param>
		public PositionNormal(Vector3 inPosition, Vector3 inNormal)
		{
			this.position = inPosition;
			this.normal = inNormal;
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="Geometry.PositionNormal"/> class.
		/// </summary>
		public PositionNormal()
		{
			// Both fields keep their Vector3.zero defaults.
		}
		
		/// <summary>
		/// The position.
		/// </summary>
		public Vector3 position = Vector3.zero;
		/// <summary>
		/// The normal.
		/// </summary>
		public Vector3 normal = Vector3.zero;
	}
}
