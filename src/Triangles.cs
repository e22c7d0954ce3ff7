/*
 * Builds and caches meshes holding one degenerate triangle per grid cell: all three corners sit at
 * the cell's position in a -1 to 1 plane at z 1, with corner uv values (0,0), (1,0), (0,1) and the
 * cell's normalized grid coordinate in uv2. Large grids are split across several meshes of at most
 * 21666 triangles. The cache lives in static fields and is rebuilt only when the grid width or the
 * cell count changes.
 */
using UnityEngine;
using System;

[Serializable]
public class Triangles : MonoBehaviour
{
    [NonSerialized]
    public static Mesh[] meshes;

    [NonSerialized]
    public static int currentTris = 0;

    [NonSerialized]
    public static int currentWidth = 0;

	public static bool HasMeshes()
	{
		// False when any slot is null, so a partly cleared cache is rebuilt.
		return (null != meshes) && (0 == Array.FindAll(meshes, delegate(Mesh mesh) { return (null == mesh); }).Length);
	}
	
	public static void Cleanup()
	{
		if (null == meshes)
		{
			return;
		}
		var index = 0;
		while (index < meshes.Length)
		{
			var mesh = meshes[index];
			if (null != mesh)
			{
				UnityEngine.Object.DestroyImmediate(mesh);
				meshes[index] = null;
			}
			++index;
		}
		meshes = null;
	}
	
	public static Mesh[] GetMeshes(int totalWidth, int totalHeight)
	{
		// The cache is keyed on the width and the cell count, and so on the grid's layout.
		if (HasMeshes() && (currentTris == totalWidth * totalHeight) && (currentWidth == totalWidth))
		{
			return meshes;
		}
		// 21666 triangles use 64998 vertices, under the 65535 limit of 16-bit mesh indices.
		var maxTrisPerMesh = 21666;
		var triCount = totalWidth * totalHeight;
		currentTris = triCount;
		currentWidth = totalWidth;
		// A 200 by 200 grid gives 40000 triangles and 2 meshes, of 21666 and 18334.
		var arraySize = Mathf.CeilToInt((1f * triCount) / (1f * maxTrisPerMesh));
		// Old meshes are destroyed before the array is replaced.
		Cleanup();
		meshes = new Mesh[arraySize];
		int localTriOffset = 0;
		int i = 0;
		while (localTriOffset < triCount)
		{
			int localTriCount = Mathf.Clamp(triCount - localTriOffset, 0, maxTrisPerMesh);
			meshes[i] = GetMesh(localTriCount, localTriOffset, totalWidth, totalHeight);
			++i;
			localTriOffset += maxTrisPerMesh;
		}
		return meshes;
	}
	
	public static Mesh GetMesh(int triCount, int triOffset, int totalWidth, int totalHeight)
	{
		var m = new Mesh();
		// DontSave keeps the mesh out of scene saving, so Cleanup destroys it explicitly.
		m.hideFlags = HideFlags.DontSave;
		var vertices = new Vector3[triCount * 3];
		var uvs = new Vector2[triCount * 3];
		var uv2 = new Vector2[triCount * 3];
		var tris = new int[triCount * 3];
		for (int t = 0; t < triCount; ++t)
		{
			var index = t * 3;
			var i = triOffset + t;
			// With width 200, cell 450 gives x 50 and row 2.
			var x = (float) (i % totalWidth);
			var u = x / totalWidth;
			var v = (float) (i / totalWidth);
			v /= totalHeight;
			var center = new Vector3(u * 2 - 1, v * 2 - 1, 1);
			vertices[index + 0] = center;
			vertices[index + 1] = center;
			vertices[index + 2] = center;
			uvs[index + 0] = new Vector2(0f, 0f);
			uvs[index + 1] = new Vector2(1f, 0f);
			uvs[index + 2] = new Vector2(0f, 1f);
			uv2[index + 0] = new Vector2(u, v);
			uv2[index + 1] = new Vector2(u, v);
			uv2[index + 2] = new Vector2(u, v);
			tris[index + 0] = index + 0;
			tris[index + 1] = index + 1;
			tris[index + 2] = index + 2;
		}
		m.vertices = vertices;
		m.triangles = tris;
		m.uv = uvs;
		m.uv2 = uv2;
		return m;
	}
	

}
