// Stand-in for Unity's Quaternion: unit rotations, Euler angles in Unity's order (z, then x, then y).
using System;

namespace UnityEngine
{
    public struct Quaternion
    {
        public float x;
        public float y;
        public float z;
        public float w;

        public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }

        public static Quaternion identity { get { return new Quaternion(0, 0, 0, 1); } }

        public static Quaternion AngleAxis(float angle, Vector3 axis)
        {
            axis.Normalize();
            float h = angle * Mathf.Deg2Rad * 0.5f;
            float s = Mathf.Sin(h);
            return new Quaternion(axis.x * s, axis.y * s, axis.z * s, Mathf.Cos(h));
        }

        public static Quaternion Euler(float x, float y, float z)
        {
            return AngleAxis(y, Vector3.up) * AngleAxis(x, Vector3.right) * AngleAxis(z, Vector3.forward);
        }

        public static Quaternion Euler(Vector3 e) { return Euler(e.x, e.y, e.z); }

        public static Quaternion Inverse(Quaternion q) { return new Quaternion(-q.x, -q.y, -q.z, q.w); }

        public static float Dot(Quaternion a, Quaternion b) { return a.x * b.x + a.y * b.y + a.z * b.z + a.w * b.w; }

        /// <summary>Euler angles in degrees, each in 0..360.</summary>
        public Vector3 eulerAngles
        {
            get
            {
                // Rows of the rotation matrix R = Ry * Rx * Rz that the angles are read from.
                double m02 = 2 * (x * z + w * y), m22 = 1 - 2 * (x * x + y * y);
                double m10 = 2 * (x * y + w * z), m11 = 1 - 2 * (x * x + z * z), m12 = 2 * (y * z - w * x);
                double ax = Math.Asin(Math.Max(-1.0, Math.Min(1.0, -m12)));
                double ay, az;
                if (Math.Abs(m12) < 0.999999)
                {
                    ay = Math.Atan2(m02, m22);
                    az = Math.Atan2(m10, m11);
                }
                else
                {
                    double m00 = 1 - 2 * (y * y + z * z), m20 = 2 * (x * z - w * y);
                    ay = Math.Atan2(-m20, m00);
                    az = 0;
                }
                return new Vector3(Wrap(ax), Wrap(ay), Wrap(az));
            }
            set { this = Euler(value); }
        }

        private static float Wrap(double rad)
        {
            double d = rad * 180.0 / Math.PI % 360.0;
            if (d < 0) d += 360.0;
            if (d >= 359.9995) d = 0;
            return (float)d;
        }

        public static Quaternion FromToRotation(Vector3 from, Vector3 to)
        {
            Vector3 axis = Vector3.Cross(from, to);
            float angle = Vector3.Angle(from, to);
            if (axis.magnitude < 1e-6f)
            {
                if (Vector3.Dot(from, to) >= 0) return identity;
                axis = Vector3.Cross(from, Vector3.up);
                if (axis.magnitude < 1e-6f) axis = Vector3.Cross(from, Vector3.right);
                angle = 180f;
            }
            return AngleAxis(angle, axis);
        }

        /// <summary>Rotation whose z axis looks along forward and whose y axis lies towards up.</summary>
        public static Quaternion LookRotation(Vector3 forward, Vector3 up)
        {
            Vector3 f = forward.normalized;
            Vector3 r = Vector3.Cross(up, f);
            if (f.magnitude < 1e-6f) return identity;
            if (r.magnitude < 1e-6f) return FromToRotation(Vector3.forward, f);
            r.Normalize();
            Vector3 u = Vector3.Cross(f, r);
            // Matrix with the columns r, u, f turned into a quaternion.
            float trace = r.x + u.y + f.z;
            Quaternion q;
            if (trace > 0)
            {
                float s = Mathf.Sqrt(trace + 1f) * 2f;
                q = new Quaternion((u.z - f.y) / s, (f.x - r.z) / s, (r.y - u.x) / s, 0.25f * s);
            }
            else if (r.x > u.y && r.x > f.z)
            {
                float s = Mathf.Sqrt(1f + r.x - u.y - f.z) * 2f;
                q = new Quaternion(0.25f * s, (u.x + r.y) / s, (f.x + r.z) / s, (u.z - f.y) / s);
            }
            else if (u.y > f.z)
            {
                float s = Mathf.Sqrt(1f + u.y - r.x - f.z) * 2f;
                q = new Quaternion((u.x + r.y) / s, 0.25f * s, (f.y + u.z) / s, (f.x - r.z) / s);
            }
            else
            {
                float s = Mathf.Sqrt(1f + f.z - r.x - u.y) * 2f;
                q = new Quaternion((f.x + r.z) / s, (f.y + u.z) / s, 0.25f * s, (r.y - u.x) / s);
            }
            return Normalize(q);
        }

        public static Quaternion Slerp(Quaternion a, Quaternion b, float t)
        {
            t = Mathf.Clamp01(t);
            float dot = Dot(a, b);
            if (dot < 0) { b = new Quaternion(-b.x, -b.y, -b.z, -b.w); dot = -dot; }
            if (dot > 0.9995f)
                return Normalize(new Quaternion(a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t, a.z + (b.z - a.z) * t, a.w + (b.w - a.w) * t));
            double theta = Math.Acos(dot);
            float sa = (float)(Math.Sin((1 - t) * theta) / Math.Sin(theta));
            float sb = (float)(Math.Sin(t * theta) / Math.Sin(theta));
            return new Quaternion(a.x * sa + b.x * sb, a.y * sa + b.y * sb, a.z * sa + b.z * sb, a.w * sa + b.w * sb);
        }

        private static Quaternion Normalize(Quaternion q)
        {
            float m = Mathf.Sqrt(Dot(q, q));
            return new Quaternion(q.x / m, q.y / m, q.z / m, q.w / m);
        }

        public static Quaternion operator *(Quaternion a, Quaternion b)
        {
            return new Quaternion(
                a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
                a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
                a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
                a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
        }

        public static Vector3 operator *(Quaternion q, Vector3 v)
        {
            // v + 2w(u x v) + 2u x (u x v), with u the vector part.
            Vector3 u = new Vector3(q.x, q.y, q.z);
            Vector3 t = 2f * Vector3.Cross(u, v);
            return v + q.w * t + Vector3.Cross(u, t);
        }

        public override string ToString() { return "(" + x.ToString("F3") + ", " + y.ToString("F3") + ", " + z.ToString("F3") + ", " + w.ToString("F3") + ")"; }
    }
}
