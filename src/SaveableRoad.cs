/*
 * Builds a road's two direction point lists from its mesh vertices, shifted by the position passed
 * in, for GenerateRoadsData to serialize.
 */
using UnityEngine;

public class SaveableRoad
{
    public Transform t;
    public Vector3[] points;
    public Vector3[] points2;
    int offset = 10, vc;
    Vector3[] vertices;

    public SaveableRoad(Transform t, Vector3 roadsPos) 
    {
        this.t = t;
        Mesh mesh = t.GetComponent<MeshFilter>().sharedMesh;
        vertices = mesh.vertices; vc = mesh.vertexCount;
        GeneratePoints(roadsPos);
    }

    void GeneratePoints(Vector3 roadsPos)
    {
        int ind = 0;
        points = new Vector3[vc / offset + 1];
        points2 = new Vector3[vc / offset + 1];
        // Samples every 10th vertex: with 40 vertices, the forward pass uses 5, 15, 25 and 35 and
        // the backward pass 34, 24, 14 and 4, filling slots 0–3 of 5.
        for(int i = 5; i < vc; i += offset)
        {
            points[ind++] = Vector3.Lerp(vertices[i] + roadsPos, vertices[i - 1] + roadsPos, 0.15f);
        }
        ind = 0;
        for(int i = vc - 6; i > 0; i -= offset) 
        {
            points2[ind++] = Vector3.Lerp(vertices[i + 1] + roadsPos, vertices[i] + roadsPos, 0.85f);
        }
        RoadProperties rp = t.GetComponent<RoadProperties>();
        // The spare slot is extrapolated past the last two samples: factor 3 puts it at points[2]
        // plus three steps toward points[3]. The index from the backward pass is used for both
        // arrays.
        points[ind] = Vector3.LerpUnclamped(points[ind - 2], points[ind - 1], rp.points1LerpT);
        points2[ind] = Vector3.LerpUnclamped(points2[ind - 2], points2[ind - 1], rp.points2LerpT);
    }
}
