// Stand-in for the MeshCombineUtility script that ships beside CombineChildren: a small working
// replacement that makes one mesh of every instance's sub-mesh. Not the original's code.
using UnityEngine;

public class MeshCombineUtility
{
	public struct MeshInstance
	{
		public Mesh mesh;
		public int subMeshIndex;
		public Matrix4x4 transform;
	}

	/// <summary>
	/// Vertices are carried through each instance's transform, and each sub-mesh's triangles
	/// renumbered into the one mesh. The triangles stay a list, strips or not.
	/// </summary>
	public static Mesh Combine (MeshInstance[] combines, bool generateStrips)
	{
		int vertexCount = 0, triangleCount = 0;
		foreach (MeshInstance combine in combines)
		{
			vertexCount += combine.mesh.vertices.Length;
			triangleCount += combine.mesh.GetTriangles(combine.subMeshIndex).Length;
		}
		Vector3[] vertices = new Vector3[vertexCount];
		int[] triangles = new int[triangleCount];
		int vertexOffset = 0, triangleOffset = 0;
		foreach (MeshInstance combine in combines)
		{
			Mesh mesh = combine.mesh;
			for (int i = 0; i < mesh.vertices.Length; i++)
			{
				vertices[vertexOffset + i] = combine.transform.MultiplyPoint(mesh.vertices[i]);
			}
			foreach (int index in mesh.GetTriangles(combine.subMeshIndex))
			{
				triangles[triangleOffset++] = vertexOffset + index;
			}
			vertexOffset += mesh.vertices.Length;
		}
		Mesh combined = new Mesh();
		combined.name = "Combined Mesh";
		combined.vertices = vertices;
		combined.SetTriangles(triangles, 0);
		return combined;
	}
}
