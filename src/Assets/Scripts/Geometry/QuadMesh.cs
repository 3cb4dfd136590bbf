using UnityEngine;
using System.Collections.Generic;

namespace Assets.Scripts.Geometry
{
	/// <summary>
	/// Grid of surface points where neighbouring rows and columns form quads.
	/// </summary>
	public class QuadMesh
	{
		// The mesh
		public PositionNormal[,] quadMesh;
		
		public QuadMesh ()
		{
		}
		
		/// <summary>
		/// Create a mesh that contains all of the points in QuadMesh.
		/// </summary>
		/// <returns>
		/// The mesh.
		/// </returns>
		public Mesh ToMesh()
		{
			Mesh mesh = new Mesh();
			
			List<Vector3> vertices = new List<Vector3>();
			List<Vector3> normals = new List<Vector3>();
			List<Vector2> uvs = new List<Vector2>();
			
			// Stops one short of the upper bound because each cell also reads the next row and
			// column.
			for (int values1 = 0; values1 < this.quadMesh.GetUpperBound(0); values1++)
			for (int values2 = 0; values2 < this.quadMesh.GetUpperBound(1); values2++)
			{
					PositionNormal p1 = this.quadMesh[values1, values2];
					PositionNormal p2 = this.quadMesh[values1+1, values2];
					PositionNormal p3 = this.quadMesh[values1, values2+1];
					PositionNormal p4 = this.quadMesh[values1+1, values2+1];
					
					// Vertices
					PositionNormal v1 = p1;
					// Every quad becomes two triangles, (p1,p2,p3) and (p2,p4,p3), with no shared
					// vertices.
					PositionNormal v2 = p2;
					PositionNormal v3 = p3;
					PositionNormal v4 = p2;
					PositionNormal v5 = p4;
					PositionNormal v6 = p3;
					
					vertices.Add(v1.position);
					vertices.Add(v2.position);
					vertices.Add(v3.position);
					vertices.Add(v4.position);
					vertices.Add(v5.position);
					vertices.Add(v6.position);
					
					normals.Add(v1.normal);
					normals.Add(v2.normal);
					normals.Add(v3.normal);
					normals.Add(v4.normal);
					normals.Add(v5.normal);
					normals.Add(v6.normal);
					
					// Each quad maps the full 0..1 texture, so the texture tiles once per quad.
					Vector2 uv1 = new Vector2(0.0f, 0.0f);
					Vector2 uv2 = new Vector2(1.0f, 0.0f);
					Vector2 uv3 = new Vector2(0.0f, 1.0f);
					Vector2 uv4 = new Vector2(1.0f, 1.0f);
					
					Vector2 uu1 = uv1;
					Vector2 uu2 = uv2;
					Vector2 uu3 = uv3;
					Vector2 uu4 = uv2;
					Vector2 uu5 = uv4;
					Vector2 uu6 = uv3;
					
					uvs.Add(uu1);
					uvs.Add(uu2);
					uvs.Add(uu3);
					uvs.Add(uu4);
					uvs.Add(uu5);
					uvs.Add(uu6);
			}
			
			mesh.vertices = vertices.ToArray();
			mesh.normals = normals.ToArray();
			mesh.uv = uvs.ToArray();
			
			// Sized three times the vertex count, but only the first vertices.Count entries are
			// filled; the rest stay 0.
			int[] triangles = new int[vertices.Count * 3];
			for (int index = 0; index < vertices.Count; index++)
			{
				// Vertices are already in triangle order, so each index points to itself.
				triangles[index] = index;
			}
			mesh.triangles = triangles;
			mesh.RecalculateBounds();
			
			return mesh;
		}
	}
}
