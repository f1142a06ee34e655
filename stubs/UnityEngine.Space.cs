// Stand-in for the Unity engine (namespace UnityEngine), not Unity itself: transforms, vectors and
// rotations, and the math that src/ calls. Parents' rotation and scale are not modelled.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Transform : Component
    {
        Transform parentTransform;
        internal readonly List<Transform> children = new List<Transform>();
        public Vector3 localPosition;
        public Quaternion rotation;

        public Transform parent { get { return parentTransform; } set { SetParent(value); } }
        public int childCount { get { return children.Count; } }
        public Vector3 position
        {
            get { return parent == null ? localPosition : parent.position + localPosition; }
            set { localPosition = parent == null ? value : value - parent.position; }
        }
        public Vector3 eulerAngles
        {
            get { return rotation.eulerAngles; }
            set { rotation = Quaternion.Euler(value.x, value.y, value.z); }
        }

        public Transform GetChild(int index)
        {
            return children[index];
        }
        // A direct child by name.
        public Transform FindChild(string name)
        {
            // Matches a direct child's name only; a path such as "a/b" is not followed here,
            // unlike Unity, which follows such a path.
            return children.FirstOrDefault(c => c.gameObject.name == name);
        }
        // Keeps the world position, as the engine does.
        public void SetParent(Transform newParent)
        {
            Vector3 world = position;
            parentTransform?.children.Remove(this);
            parentTransform = newParent;
            newParent?.children.Add(this);
            position = world;
        }
        // Along the object's own axes.
        public void Translate(Vector3 translation)
        {
            localPosition += rotation * translation;
        }
        public void LookAt(Transform target)
        {
            LookAt(target.position);
        }
        // Yaw about y, then pitch about x (positive looks down), no roll.
        public void LookAt(Vector3 worldPosition)
        {
            Vector3 d = worldPosition - position;
            double degrees = 180 / Math.PI;
            float pitch = (float)(-Math.Atan2(d.y, Math.Sqrt(d.x * d.x + d.z * d.z)) * degrees);
            rotation = Quaternion.Euler(pitch, (float)(Math.Atan2(d.x, d.z) * degrees), 0);
        }
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }
        public static Vector3 up { get { return new Vector3(0, 1, 0); } }
        public static Vector3 down { get { return new Vector3(0, -1, 0); } }
        public float magnitude { get { return (float)Math.Sqrt(x * x + y * y + z * z); } }

        public static Vector3 Lerp(Vector3 a, Vector3 b, float t)
        {
            return a + (b - a) * Mathf.Clamp(t, 0, 1);
        }
        public static Vector3 operator +(Vector3 a, Vector3 b)
        {
            return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        }
        public static Vector3 operator -(Vector3 a, Vector3 b)
        {
            return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        }
        public static Vector3 operator *(Vector3 a, float d)
        {
            return new Vector3(a.x * d, a.y * d, a.z * d);
        }
    }

    public struct Vector2
    {
        public float x, y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }
    }

    // Held as the engine's Euler angles in degrees; q * v turns v about z, then x, then y, as the engine does.
    public struct Quaternion
    {
        /// <summary>
        /// default(Quaternion) is the identity rotation here, whereas Unity's default quaternion
        /// has all four components zero.
        /// </summary>
        readonly float x, y, z;

        Quaternion(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }
        public static Quaternion Euler(float x, float y, float z)
        {
            return new Quaternion(x, y, z);
        }
        /// <summary>
        /// Gives back the stored angles wrapped to 0 to 360, so Euler(100, 0, 0) reads 100 here,
        /// where Unity rebuilds equivalent angles (80, 180, 180).
        /// </summary>
        public Vector3 eulerAngles { get { return new Vector3(Wrap(x), Wrap(y), Wrap(z)); } }

        static float Wrap(float angle)
        {
            angle %= 360;
            return angle < 0 ? angle + 360 : angle;
        }
        public static Vector3 operator *(Quaternion q, Vector3 v)
        {
            double roll = q.z * Math.PI / 180, pitch = q.x * Math.PI / 180, yaw = q.y * Math.PI / 180;
            double x1 = v.x * Math.Cos(roll) - v.y * Math.Sin(roll);
            double y1 = v.x * Math.Sin(roll) + v.y * Math.Cos(roll);
            double y2 = y1 * Math.Cos(pitch) - v.z * Math.Sin(pitch);
            double z2 = y1 * Math.Sin(pitch) + v.z * Math.Cos(pitch);
            return new Vector3((float)(x1 * Math.Cos(yaw) + z2 * Math.Sin(yaw)), (float)y2, (float)(z2 * Math.Cos(yaw) - x1 * Math.Sin(yaw)));
        }
    }

    public static class Mathf
    {
        public static float Lerp(float a, float b, float t)
        {
            return a + (b - a) * Clamp(t, 0, 1);
        }
        // Takes the short way round 360 degrees.
        public static float LerpAngle(float a, float b, float t)
        {
            float delta = ((b - a) % 360 + 360) % 360;
            if (delta > 180)
                delta -= 360;
            return a + delta * Clamp(t, 0, 1);
        }
        public static float Clamp(float value, float min, float max)
        {
            return value < min ? min : value > max ? max : value;
        }
    }

    public struct Color
    {
        public float r, g, b, a;

        public Color(float r, float g, float b, float a)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }
        public static Color green { get { return new Color(0, 1, 0, 1); } }
        public static Color red { get { return new Color(1, 0, 0, 1); } }
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();

        public static Vector3 insideUnitSphere
        {
            get
            {
                while (true)
                {
                    Vector3 p = new Vector3(Next(), Next(), Next());
                    if (p.magnitude <= 1)
                        return p;
                }
            }
        }
        static float Next()
        {
            return (float)(random.NextDouble() * 2 - 1);
        }
    }
}
