/*
 * Builds and caches meshes that together hold one quad per cell of a totalWidth by totalHeight
 * grid, split into batches of at most 10833 quads. GetMeshes returns the cached array while its
 * quad count matches and every mesh still exists. Otherwise it destroys the old meshes through
 * Cleanup and builds new ones with GetMesh. The cache lives in static fields, so every caller
 * shares one set of meshes.
 */
using UnityEngine;

namespace UnityStandardAssets.ImageEffects
{
internal class Quads
{
	private static Mesh[] meshes;
	private static int currentQuads;
    public Quads()
    {
    }
		

	/// <summary>
	/// Returns false when the array is missing or any entry is null; Unity's == also treats a
	/// destroyed Mesh as null, so this catches meshes destroyed elsewhere.
	/// </summary>
	static bool HasMeshes ()
	{
		if (meshes == null)
			return false;
				
		foreach (var m in meshes) {
			if (m == null)
				return false;
		}

		return true;
	}

	public static void Cleanup()
	{
		if (meshes != null) {
			for (int i = 0; i < meshes.Length; i++) {
				if (meshes[i] != null) {
                    Object.DestroyImmediate (meshes[i]);
					meshes[i] = null;
				}
			}

            meshes = null;
		}
	}

	public static Mesh[] GetMeshes(int totalWidth, int totalHeight)
	{
		// With a 0 by 0 grid the cache is an empty array, which passes HasMeshes and is returned
		// on later calls.
		if (HasMeshes() && currentQuads == (totalWidth * totalHeight))
			return meshes;
				
		// At 4 vertices per quad, one batch holds 43332 vertices, below the 65535 that 16-bit mesh
		// indices can address.
		const int quadsPerBatch = 10833;
		int totalQuads = totalWidth * totalHeight;

		// The old meshes are DontSave, so they are freed here before the cache is rebuilt.
		Cleanup();
		currentQuads = totalQuads;
		// Example: a 200 by 100 grid gives 20000 quads, ceil(20000 / 10833) = 2 meshes, holding
		// 10833 and 9167 quads.
		int numMeshes = Mathf.CeilToInt (1.0f * totalQuads / (1.0f * quadsPerBatch));
		meshes = new Mesh[numMeshes];
		
		for (int m = 0, qc = 0; qc < totalQuads; m++) {
			int quads = Mathf.FloorToInt(Mathf.Clamp(totalQuads - qc, 0, quadsPerBatch));
			meshes[m] = GetMesh(quads, qc, totalWidth, totalHeight);		
			qc += quadsPerBatch;
		}
			
		return meshes;		
	}

    private static Mesh GetMesh(int triCount, int triOffset, int totalWidth, int totalHeight)
    {
        Mesh mesh = new Mesh();
        mesh.hideFlags = HideFlags.DontSave;

        Vector3[] vertices = new Vector3[triCount * 4];
        Vector2[] uvs = new Vector2[triCount * 4];
        Vector2[] uv2s = new Vector2[triCount * 4];

        int[] triangles = new int[triCount * 6];

        for (int i = 0; i < triCount; i++)
        {
            int i4 = i * 4;
            int i6 = i * 6;

            int currentQuad = triOffset + i;

            float x = ((currentQuad % totalWidth));
            // The integer division already truncates, so Floor does not change the value. Example:
            // width 4 and quad 9 give x 1 and y 2, which become 0.25 and 2 / height.
            float y = Mathf.Floor(currentQuad / totalWidth);

            x /= totalWidth;
            y /= totalHeight;

            // Maps the 0..1 grid position to -1..1, with z fixed at 1.
            Vector3 basePos = new Vector3(x * 2 - 1, y * 2 - 1, 1.0f);

            vertices[i4] = basePos;
            vertices[i4 + 1] = basePos;
            vertices[i4 + 2] = basePos;
            vertices[i4 + 3] = basePos;

            uvs[i4] = new Vector2(0.0f, 0.0f);
            uvs[i4 + 1] = new Vector2(1.0f, 0.0f);
            uvs[i4 + 2] = new Vector2(0.0f, 1.0f);
            uvs[i4 + 3] = new Vector2(1.0f, 1.0f);

            // All four corners carry the cell's grid position in uv2, while uv holds the corner's
            // 0..1 coordinates.
            uv2s[i4] = new Vector2(x, y);
            uv2s[i4 + 1] = new Vector2(x, y);
            uv2s[i4 + 2] = new Vector2(x, y);
            uv2s[i4 + 3] = new Vector2(x, y);

            // Two triangles that share the edge between corners 1 and 2 form the quad.
            triangles[i6] = i4;
            triangles[i6 + 1] = i4 + 1;
            triangles[i6 + 2] = i4 + 2;

            triangles[i6 + 3] = i4 + 1;
            triangles[i6 + 4] = i4 + 2;
            triangles[i6 + 5] = i4 + 3;
        }

        mesh.vertices = vertices;
        mesh.triangles = triangles;
        mesh.uv = uvs;
        mesh.uv2 = uv2s;

        return mesh;
    }
	}
}
