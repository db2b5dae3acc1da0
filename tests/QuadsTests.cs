/*
 * Checks how a screen is split into quad meshes. A 320 × 240 screen gives 76800 quads: seven full
 * meshes hold 7 × 10833 = 75831 of them, and the eighth holds the last 969. The test also checks
 * that results are cached.
 */
using UnityEngine;
using UnityStandardAssets.ImageEffects;
using Xunit;

public class QuadsTests
{
    [Fact]
    public void MeshesHoldAtMost10833QuadsAndAreCached()
    {
        Quads.Cleanup();
        var meshes = Quads.GetMeshes(320, 240);
        Assert.Equal(8, meshes.Length);
        Assert.Equal(10833 * 4, meshes[0].vertices.Length);
        Assert.Equal(969 * 6, meshes[7].triangles.Length);
        Assert.Equal(0.5f, Quads.GetMeshes(4, 2)[0].uv2[6 * 4].x);
        Assert.True(meshes[7] == null);
        // Quad 6's indices start at 6 × 6 = 36 and use its vertices 24 to 27 (6 × 4) in the order
        // 0,1,2,1,2,3.
        Assert.Equal(new[] { 24, 25, 26, 25, 26, 27 }, Quads.GetMeshes(4, 2)[0].triangles[36..42]);

        var cached = Quads.GetMeshes(4, 2);
        Assert.Same(cached, Quads.GetMeshes(4, 2));
        // Destroying one cached mesh makes the next call build a new set, as does Cleanup.
        Object.DestroyImmediate(cached[0]);
        Assert.NotSame(cached, Quads.GetMeshes(4, 2));
        var built = Quads.GetMeshes(4, 2);
        Quads.Cleanup();
        Assert.True(built[0] == null);
        Assert.NotSame(built, Quads.GetMeshes(4, 2));
    }
}
