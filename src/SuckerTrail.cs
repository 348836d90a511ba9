/*
 * Builds a ribbon mesh behind the object and draws it each frame with Graphics.DrawMesh. Every
 * Interval seconds, if the edge point has moved, it stores the position, a half-width offset
 * scaled and rotated with the transform, and a lifetime of Time seconds. Expired samples drop from
 * the front and the rest become a triangle strip that tapers along Curve and Gradient. posList,
 * trailGenList and verttimer hold one entry per sample and Vertexs two, and all must stay in step.
 */
using UnityEngine;
using System.Collections.Generic;

public class SuckerTrail : MonoBehaviour
{
    internal Mesh MeshTrail;
    internal List<Vector3> Vertexs;
    internal int[] Triangles;
    private List<Vector3> posList;
    private List<Vector3> trailGenList;
    private Vector3 trailGen;
    public float Time = 1;
    public float Width;
    public Gradient Gradient;
    public AnimationCurve Curve;

    public Material Material;
    public float Interval = 0.016f;
    private Vector3 lastTrailGen;

    private List<float> verttimer;
    private float entimer;
    void Start()
    {
        Vertexs = new List<Vector3>();
        posList = new List<Vector3>();
        trailGenList = new List<Vector3>();

        // No real edge point equals this value, so the first interval records a sample.
        lastTrailGen = new Vector3(float.MaxValue, float.MinValue, float.MaxValue);

        MeshTrail = new Mesh();
        verttimer = new List<float>();
    }

    void OnDisable()
    {
        MeshTrail.Clear();
        Vertexs.Clear();
        posList.Clear();
        trailGenList.Clear();
        verttimer.Clear();
        lastTrailGen = new Vector3(float.MaxValue, float.MinValue, float.MaxValue);

        entimer = 0;
    }

    void Update()
    {
        entimer += UnityEngine.Time.deltaTime;
        if (entimer >= Interval)
        {
            // Subtracting keeps the remainder, but at most one sample is added per frame even if
            // several intervals passed.
            entimer -= Interval;
            trailGen = new Vector3(0, Width / 2f, 0);

            trailGen = Vector3.Scale(trailGen, transform.lossyScale);
            trailGen = transform.rotation * trailGen;
            // An object that stands still adds no samples, so its trail shrinks as older ones
            // expire.
            if (lastTrailGen != transform.position + trailGen)
            {
                lastTrailGen = transform.position + trailGen;

                posList.Add(transform.position);
                trailGenList.Add(trailGen);

                Vertexs.Add(transform.position + trailGen);
                Vertexs.Add(transform.position - trailGen);
                verttimer.Add(Time);
            }
        }

        for (int i = 0; i < verttimer.Count; i++)
        {
            verttimer[i] -= UnityEngine.Time.deltaTime;
            // All samples get the same lifetime in time order, so the first to expire is the
            // oldest at index 0; stepping i back rechecks the new front.
            if (verttimer[i] <= 0)
            {
                verttimer.RemoveAt(0);
                Vertexs.RemoveRange(0, 2);
                posList.RemoveAt(0);
                trailGenList.RemoveAt(0);
                i--;
            }
        }

        if (Vertexs.Count > 2)
        {
            // Consecutive vertex triples form triangles, so n vertices give n-2; 6 vertices give 4
            // triangles.
            Triangles = new int[(Vertexs.Count - 2) * 3];
            for (int i = 0; i < Vertexs.Count - 2; i++)
            {
                for (int j = 0; j < 3; j++)
                {
                    // Odd triangles are listed in reverse so all faces wind alike: triangle 0 is
                    // 0,1,2 and triangle 1 is 3,2,1.
                    if (i % 2 == 0)
                    {
                        Triangles[3 * i + j] = i + j;
                    }
                    else
                    {
                        Triangles[3 * i + j] = i + 2 - j;
                    }
                }
            }

            Vector2[] uvs = new Vector2[Vertexs.Count]; ;
            int sampleCount = Vertexs.Count / 2;
            // U runs from 1 at the oldest sample to 0 at the newest. With 3 samples U is 1, 0.5
            // and 0. The guard above keeps sampleCount-1 at least 1.
            float onetime = 1.0f / (sampleCount - 1);
            for (int i = 0; i < sampleCount; i++)
            {
                uvs[i * 2] = new Vector2((sampleCount - i - 1) * onetime, 0);
                uvs[i * 2 + 1] = new Vector2((sampleCount - i - 1) * onetime, 1);
            }
            MeshTrail.Clear();
            Color[] colors = new Color[Vertexs.Count];
            // Width and colour are read at 1 - i/sampleCount: oldest at 1, newest at 1/sampleCount,
            // never 0. With 4 samples they are 1, 0.75, 0.5 and 0.25.
            onetime = 1.0f / (Vertexs.Count / 2);
            for (int i = 0; i < Vertexs.Count / 2; i++)
            {
                Vector3 tgen = trailGenList[i] * Curve.Evaluate(1 - onetime * i);
                // Rebuilding from the stored centre and offset each frame applies the taper to the
                // original width instead of compounding it.
                Vertexs[i * 2] = posList[i] + tgen;
                Vertexs[i * 2 + 1] = posList[i] - tgen;
                colors[i * 2] = colors[i * 2 + 1] = Gradient.Evaluate(1 - onetime * i);
            }
            MeshTrail.vertices = Vertexs.ToArray();
            MeshTrail.colors = colors;
            MeshTrail.triangles = Triangles;
            MeshTrail.uv = uvs;

            // The identity matrix treats the vertices as world positions, as they were stored from
            // transform.position.
            Graphics.DrawMesh(MeshTrail, Matrix4x4.identity, Material, gameObject.layer);
        }
    }

    void OnDrawGizmosSelected()
    {
        Vector3 trailGen = new Vector3(0, Width / 2f, 0);

        trailGen = Vector3.Scale(trailGen, transform.lossyScale);
        trailGen = transform.rotation * trailGen;
        Gizmos.DrawLine(transform.position + trailGen * -1, transform.position + trailGen);
    }
}
