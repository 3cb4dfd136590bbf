/*
 * Turns a grid of position-normal samples into a Unity mesh, one quad per pair of adjacent rows
 * and columns. ToMesh reads quadMesh, which must be filled first. Each quad becomes six unshared
 * vertices with matching normals and UVs, and the vertices are then indexed in the order they were
 * added, so each consecutive triple forms a triangle.
 */
using UnityEngine;
using System.Collections.Generic;

namespace Assets.Scripts.Geometry
{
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
			
			// GetUpperBound returns the last index, so stopping below it keeps row+1 and column+1
			// in range; a 3x4 grid gives 2x3 quads.
			for (int row = 0; row < this.quadMesh.GetUpperBound(0); row++)
			for (int column = 0; column < this.quadMesh.GetUpperBound(1); column++)
			{
					PositionNormal p1 = this.quadMesh[row, column];
					PositionNormal p2 = this.quadMesh[row+1, column];
					PositionNormal p3 = this.quadMesh[row, column+1];
					PositionNormal p4 = this.quadMesh[row+1, column+1];
					
					// Vertices
					// Every quad becomes two triangles, (p1,p2,p3) and (p2,p4,p3), with no shared
					// vertices.
					vertices.Add(p1.position);
					vertices.Add(p2.position);
					vertices.Add(p3.position);
					vertices.Add(p2.position);
					vertices.Add(p4.position);
					vertices.Add(p3.position);
					
					normals.Add(p1.normal);
					normals.Add(p2.normal);
					normals.Add(p3.normal);
					normals.Add(p2.normal);
					normals.Add(p4.normal);
					normals.Add(p3.normal);
					
					// Each quad maps the whole 0..1 texture square, so the texture repeats once
					// per quad.
					Vector2 uv1 = new Vector2(0.0f, 0.0f);
					Vector2 uv2 = new Vector2(1.0f, 0.0f);
					Vector2 uv3 = new Vector2(0.0f, 1.0f);
					Vector2 uv4 = new Vector2(1.0f, 1.0f);
					
					uvs.Add(uv1);
					uvs.Add(uv2);
					uvs.Add(uv3);
					uvs.Add(uv2);
					uvs.Add(uv4);
					uvs.Add(uv3);
			}
			
			mesh.vertices = vertices.ToArray();
			mesh.normals = normals.ToArray();
			mesh.uv = uvs.ToArray();
			
			int[] triangles = new int[vertices.Count * 3];
			// Index i refers to vertex i, because no vertex is shared between triangles.
			for (int index = 0; index < vertices.Count; index++)
			{
				triangles[index] = index;
			}
			mesh.triangles = triangles;
			mesh.RecalculateBounds();
			
			return mesh;
		}
	}
}
