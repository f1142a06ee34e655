// Stand-in for the Unity engine (namespace UnityEngine), not Unity itself: the built-in components
// that src/ uses, raycasts against box colliders and a navmesh that is open ground everywhere.
// There is no physics simulation and no renderer: the host delivers contacts with SendMessage.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Collider : Component
    {
        public bool enabled = true;
        // Raycasts treat every collider as a box of this size around its position.
        public Vector3 size = new Vector3(1, 1, 1);
    }

    public class BoxCollider : Collider
    {
    }

    public class CharacterController : Collider
    {
    }

    public class Collision
    {
        public GameObject gameObject { get; }

        // Host side: a contact with the other object.
        public Collision(GameObject other)
        {
            gameObject = other;
        }
    }

    public enum RigidbodyConstraints
    {
        None,
        FreezeAll
    }

    public class Rigidbody : Component
    {
        public RigidbodyConstraints constraints;
    }

    public class Animator : Behaviour
    {
        readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();

        public void SetBool(string name, bool value)
        {
            bools[name] = value;
        }
        public bool GetBool(string name)
        {
            return bools.TryGetValue(name, out bool value) && value;
        }
    }

    public class AudioListener : Behaviour
    {
        public static float volume = 1;
    }

    public class Canvas : Behaviour
    {
    }

    public class Material
    {
        readonly Dictionary<string, Color> colors = new Dictionary<string, Color>();
        readonly Dictionary<string, Vector2> offsets = new Dictionary<string, Vector2>();

        public void SetColor(string name, Color color)
        {
            colors[name] = color;
        }
        public Color GetColor(string name)
        {
            return colors.TryGetValue(name, out Color color) ? color : default(Color);
        }
        public void SetTextureOffset(string name, Vector2 offset)
        {
            offsets[name] = offset;
        }
        public Vector2 GetTextureOffset(string name)
        {
            return offsets.TryGetValue(name, out Vector2 offset) ? offset : default(Vector2);
        }
    }

    // Each renderer has a material of its own.
    public class Renderer : Component
    {
        public bool enabled = true;
        public Material material { get; } = new Material();
    }

    public class SkinnedMeshRenderer : Renderer
    {
    }

    public struct Ray
    {
        public Vector3 origin, direction;

        public Ray(Vector3 origin, Vector3 direction)
        {
            this.origin = origin;
            this.direction = direction;
        }
    }

    public struct RaycastHit
    {
        public Vector3 point;
    }

    public class Camera : Behaviour
    {
        // The first enabled camera tagged "MainCamera".
        public static Camera main
        {
            get { return GameObject.ActiveComponents<Camera>().FirstOrDefault(c => c.gameObject.tag == "MainCamera" && c.enabled); }
        }
        // An orthographic view 10 units high on a 1920 x 1080 screen: the ray leaves from the point
        // under the pixel and runs along the camera's forward axis.
        public Ray ScreenPointToRay(Vector3 position)
        {
            float unitsPerPixel = 10f / 1080;
            Vector3 shift = new Vector3((position.x - 960) * unitsPerPixel, (position.y - 540) * unitsPerPixel, 0);
            return new Ray(transform.position + transform.rotation * shift, transform.rotation * new Vector3(0, 0, 1));
        }
    }

    public static class Physics
    {
        // The nearest enabled collider on an active object that the ray crosses.
        public static bool Raycast(Ray ray, out RaycastHit hitInfo)
        {
            hitInfo = default(RaycastHit);
            float nearest = float.MaxValue;
            foreach (Collider box in GameObject.ActiveComponents<Collider>())
            {
                float? distance = box.enabled ? Cross(ray, box.transform.position, box.size) : null;
                if (distance < nearest)
                {
                    nearest = distance.Value;
                    hitInfo.point = ray.origin + ray.direction * nearest;
                }
            }
            return nearest < float.MaxValue;
        }
        // Where the ray enters the axis-aligned box, by the slab method; null if it misses.
        static float? Cross(Ray ray, Vector3 center, Vector3 size)
        {
            float[] origin = { ray.origin.x, ray.origin.y, ray.origin.z }, direction = { ray.direction.x, ray.direction.y, ray.direction.z };
            float[] middle = { center.x, center.y, center.z }, half = { size.x / 2, size.y / 2, size.z / 2 };
            float enter = 0, leave = float.MaxValue;
            for (int axis = 0; axis < 3; axis++)
            {
                float low = middle[axis] - half[axis] - origin[axis], high = middle[axis] + half[axis] - origin[axis];
                if (Math.Abs(direction[axis]) < 1e-6f)
                {
                    if (low > 0 || high < 0)
                        return null;
                    continue;
                }
                float t1 = low / direction[axis], t2 = high / direction[axis];
                enter = Math.Max(enter, Math.Min(t1, t2));
                leave = Math.Min(leave, Math.Max(t1, t2));
            }
            return enter <= leave ? enter : (float?)null;
        }
    }

    // Walks straight to its destination at speed; hasPath stays true until it arrives.
    public class NavMeshAgent : MonoBehaviour
    {
        public float speed = 3.5f;
        public Vector3 destination { get; private set; }
        public bool hasPath { get; private set; }

        public bool SetDestination(Vector3 target)
        {
            destination = target;
            hasPath = true;
            return true;
        }
        void Update()
        {
            if (!hasPath)
                return;
            Vector3 gap = destination - transform.position;
            float step = speed * Time.deltaTime;
            hasPath = gap.magnitude > step;
            transform.position = hasPath ? transform.position + gap * (step / gap.magnitude) : destination;
        }
    }

    public struct NavMeshHit
    {
        public Vector3 position;
    }

    // Open ground everywhere: every point is on the navmesh.
    public static class NavMesh
    {
        public static bool SamplePosition(Vector3 sourcePosition, out NavMeshHit hit, float maxDistance, int areaMask)
        {
            hit = new NavMeshHit { position = sourcePosition };
            return true;
        }
    }
}
