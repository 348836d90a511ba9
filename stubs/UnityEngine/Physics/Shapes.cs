// Stand-in for Unity's collision geometry: a collider's world shape (an oriented box, or a capsule
// given as a segment and a radius, a sphere being a capsule of zero length) and the overlap and
// ray tests between shapes.
using System;

namespace UnityEngine
{
    internal struct WorldShape
    {
        public bool isBox;
        // box: centre, unit axes and half extents along them
        public Vector3 center;
        public Vector3 axisX;
        public Vector3 axisY;
        public Vector3 axisZ;
        public Vector3 half;
        // capsule: the segment a-b and the radius around it
        public Vector3 a;
        public Vector3 b;
        public float radius;

        public static WorldShape Box(Vector3 center, Quaternion rotation, Vector3 half)
        {
            return new WorldShape
            {
                isBox = true,
                center = center,
                axisX = rotation * Vector3.right,
                axisY = rotation * Vector3.up,
                axisZ = rotation * Vector3.forward,
                half = new Vector3(Math.Abs(half.x), Math.Abs(half.y), Math.Abs(half.z))
            };
        }

        public static WorldShape Capsule(Vector3 a, Vector3 b, float radius)
        {
            return new WorldShape { a = a, b = b, radius = Math.Max(0f, radius), center = (a + b) * 0.5f };
        }

        public Vector3 Axis(int i)
        {
            return i == 0 ? axisX : i == 1 ? axisY : axisZ;
        }

        public float Half(int i)
        {
            return i == 0 ? half.x : i == 1 ? half.y : half.z;
        }
    }

    internal static class ShapeMath
    {
        const float Epsilon = 1e-6f;

        static float Clamp01(float v)
        {
            return v < 0f ? 0f : v > 1f ? 1f : v;
        }

        public static bool Overlap(WorldShape s, WorldShape t)
        {
            if (!s.isBox && !t.isBox)
            {
                float r = s.radius + t.radius;
                return SegmentSegmentSqrDistance(s.a, s.b, t.a, t.b) <= r * r;
            }
            if (s.isBox && t.isBox)
                return BoxBox(s, t);
            return s.isBox ? CapsuleBox(t, s) : CapsuleBox(s, t);
        }

        public static Vector3 ClosestOnSegment(Vector3 p, Vector3 a, Vector3 b)
        {
            Vector3 d = b - a;
            float len = Vector3.Dot(d, d);
            if (len <= Epsilon)
                return a;
            return a + d * Clamp01(Vector3.Dot(p - a, d) / len);
        }

        /// <summary>Squared distance between the segments p1-q1 and p2-q2.</summary>
        public static float SegmentSegmentSqrDistance(Vector3 p1, Vector3 q1, Vector3 p2, Vector3 q2)
        {
            Vector3 d1 = q1 - p1;
            Vector3 d2 = q2 - p2;
            Vector3 r = p1 - p2;
            float a = Vector3.Dot(d1, d1);
            float e = Vector3.Dot(d2, d2);
            float f = Vector3.Dot(d2, r);
            float s, t;
            if (a <= Epsilon && e <= Epsilon)
            {
                s = 0f;
                t = 0f;
            }
            else if (a <= Epsilon)
            {
                s = 0f;
                t = Clamp01(f / e);
            }
            else
            {
                float c = Vector3.Dot(d1, r);
                if (e <= Epsilon)
                {
                    t = 0f;
                    s = Clamp01(-c / a);
                }
                else
                {
                    float b = Vector3.Dot(d1, d2);
                    float denom = a * e - b * b;
                    s = denom > Epsilon ? Clamp01((b * f - c * e) / denom) : 0f;
                    t = (b * s + f) / e;
                    if (t < 0f)
                    {
                        t = 0f;
                        s = Clamp01(-c / a);
                    }
                    else if (t > 1f)
                    {
                        t = 1f;
                        s = Clamp01((b - c) / a);
                    }
                }
            }
            Vector3 gap = (p1 + d1 * s) - (p2 + d2 * t);
            return Vector3.Dot(gap, gap);
        }

        public static float PointBoxSqrDistance(Vector3 p, WorldShape box)
        {
            Vector3 d = p - box.center;
            float sum = 0f;
            for (int i = 0; i < 3; i++)
            {
                float v = Vector3.Dot(d, box.Axis(i));
                float h = box.Half(i);
                float excess = v > h ? v - h : v < -h ? -h - v : 0f;
                sum += excess * excess;
            }
            return sum;
        }

        static bool CapsuleBox(WorldShape capsule, WorldShape box)
        {
            float r2 = capsule.radius * capsule.radius;
            // The distance from a point moving along the segment to a convex box is convex in the
            // segment parameter, so a ternary search finds its minimum.
            float lo = 0f, hi = 1f;
            Vector3 d = capsule.b - capsule.a;
            if (Vector3.Dot(d, d) <= Epsilon)
                return PointBoxSqrDistance(capsule.a, box) <= r2;
            for (int i = 0; i < 60; i++)
            {
                float m1 = lo + (hi - lo) / 3f;
                float m2 = hi - (hi - lo) / 3f;
                float f1 = PointBoxSqrDistance(capsule.a + d * m1, box);
                float f2 = PointBoxSqrDistance(capsule.a + d * m2, box);
                if (f1 <= r2 || f2 <= r2)
                    return true;
                if (f1 < f2)
                    hi = m2;
                else
                    lo = m1;
            }
            return PointBoxSqrDistance(capsule.a + d * ((lo + hi) * 0.5f), box) <= r2
                || PointBoxSqrDistance(capsule.a, box) <= r2
                || PointBoxSqrDistance(capsule.b, box) <= r2;
        }

        static float ProjectedRadius(WorldShape box, Vector3 axis)
        {
            return box.half.x * Math.Abs(Vector3.Dot(box.axisX, axis))
                + box.half.y * Math.Abs(Vector3.Dot(box.axisY, axis))
                + box.half.z * Math.Abs(Vector3.Dot(box.axisZ, axis));
        }

        static bool Separates(WorldShape s, WorldShape t, Vector3 axis)
        {
            if (Vector3.Dot(axis, axis) <= Epsilon)
                return false;
            float distance = Math.Abs(Vector3.Dot(t.center - s.center, axis));
            return distance > ProjectedRadius(s, axis) + ProjectedRadius(t, axis);
        }

        static bool BoxBox(WorldShape s, WorldShape t)
        {
            for (int i = 0; i < 3; i++)
            {
                if (Separates(s, t, s.Axis(i)) || Separates(s, t, t.Axis(i)))
                    return false;
                for (int j = 0; j < 3; j++)
                    if (Separates(s, t, Vector3.Cross(s.Axis(i), t.Axis(j))))
                        return false;
            }
            return true;
        }

        /// <summary>Whether a point lies inside the shape (a ray starting inside a collider does not hit it).</summary>
        public static bool Contains(WorldShape shape, Vector3 p)
        {
            if (shape.isBox)
            {
                Vector3 d = p - shape.center;
                for (int i = 0; i < 3; i++)
                    if (Math.Abs(Vector3.Dot(d, shape.Axis(i))) > shape.Half(i))
                        return false;
                return true;
            }
            Vector3 gap = p - ClosestOnSegment(p, shape.a, shape.b);
            return Vector3.Dot(gap, gap) <= shape.radius * shape.radius;
        }

        /// <summary>Distance along a unit direction to where the ray enters the shape, or -1 if it misses.</summary>
        public static float RayEntry(WorldShape shape, Vector3 origin, Vector3 direction)
        {
            if (Contains(shape, origin))
                return -1f;
            return shape.isBox ? RayBox(shape, origin, direction) : RayCapsule(shape, origin, direction);
        }

        static float RayBox(WorldShape box, Vector3 origin, Vector3 direction)
        {
            Vector3 d = origin - box.center;
            float tmin = 0f, tmax = float.PositiveInfinity;
            for (int i = 0; i < 3; i++)
            {
                Vector3 axis = box.Axis(i);
                float o = Vector3.Dot(d, axis);
                float v = Vector3.Dot(direction, axis);
                float h = box.Half(i);
                if (Math.Abs(v) <= Epsilon)
                {
                    if (o < -h || o > h)
                        return -1f;
                    continue;
                }
                float t1 = (-h - o) / v;
                float t2 = (h - o) / v;
                if (t1 > t2)
                {
                    float swap = t1;
                    t1 = t2;
                    t2 = swap;
                }
                tmin = Math.Max(tmin, t1);
                tmax = Math.Min(tmax, t2);
                if (tmin > tmax)
                    return -1f;
            }
            return tmin;
        }

        static float RaySphere(Vector3 center, float radius, Vector3 origin, Vector3 direction)
        {
            Vector3 m = origin - center;
            float b = Vector3.Dot(m, direction);
            float c = Vector3.Dot(m, m) - radius * radius;
            if (c > 0f && b > 0f)
                return -1f;
            float disc = b * b - c;
            if (disc < 0f)
                return -1f;
            float t = -b - (float)Math.Sqrt(disc);
            return t < 0f ? -1f : t;
        }

        static float RayCapsule(WorldShape capsule, Vector3 origin, Vector3 direction)
        {
            // Entering a union of convex parts happens at the first entry into any part: the two
            // end spheres and the side of the cylinder between them.
            float best = -1f;
            float t = RaySphere(capsule.a, capsule.radius, origin, direction);
            if (t >= 0f)
                best = t;
            t = RaySphere(capsule.b, capsule.radius, origin, direction);
            if (t >= 0f && (best < 0f || t < best))
                best = t;
            Vector3 axis = capsule.b - capsule.a;
            float length = axis.magnitude;
            if (length > Epsilon)
            {
                Vector3 u = axis / length;
                Vector3 m = origin - capsule.a;
                Vector3 mPerp = m - u * Vector3.Dot(m, u);
                Vector3 nPerp = direction - u * Vector3.Dot(direction, u);
                float qa = Vector3.Dot(nPerp, nPerp);
                if (qa > Epsilon)
                {
                    float qb = Vector3.Dot(mPerp, nPerp);
                    float qc = Vector3.Dot(mPerp, mPerp) - capsule.radius * capsule.radius;
                    float disc = qb * qb - qa * qc;
                    if (disc >= 0f)
                    {
                        t = (-qb - (float)Math.Sqrt(disc)) / qa;
                        float along = Vector3.Dot(m + direction * t, u);
                        if (t >= 0f && along >= 0f && along <= length && (best < 0f || t < best))
                            best = t;
                    }
                }
            }
            return best;
        }
    }
}
