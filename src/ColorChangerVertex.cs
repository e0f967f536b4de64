/*
 * Recolors every vertex of the mesh each frame: red, green and blue are absolute sines of level
 * time at rates 1, 0.45 and 1.2, offset by the vertex's distance from the mesh origin.
 */
using UnityEngine;

public class ColorChangerVertex : MonoBehaviour
{

    Mesh mesh;
    Color[] meshColors;

    // Use this for initialization
    void Start()
    {
        mesh = GetComponent<MeshFilter>().mesh;
        // Start must run first, because Update fills one color per vertex into this buffer.
        meshColors = new Color[mesh.vertices.Length];
    }

    // Update is called once per frame
    void Update()
    {
        for (int i = 0; i < meshColors.Length; i++)
        {
            float dist = mesh.vertices[i].magnitude;
            // A vertex at the origin at time zero gets 0 in all three channels, so it is black.
            float s = Mathf.Abs(Mathf.Sin(Time.timeSinceLevelLoad + dist));
            float t = Mathf.Abs(Mathf.Sin((Time.timeSinceLevelLoad * 0.45f) + dist));
            float u = Mathf.Abs(Mathf.Sin((Time.timeSinceLevelLoad * 1.2f) + dist));
            Color vtxColor = new Color(s, t, u);
            meshColors[i] = vtxColor;
        }
        mesh.colors = meshColors;
    }
}
