// Stand-in for the Unity engine: the camera's rays, box colliders, rigid bodies and triggers, with
// only the members that the app's scripts call.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Camera : Component
    {
        public static Camera main => Object.FindObjectsOfType<Camera>().FirstOrDefault(c => c.tag == "MainCamera");

        /// <summary>A ray straight into the screen, from the camera moved by the screen point.</summary>
        public Ray ScreenPointToRay(Vector3 position)
        {
            // Unlike Unity, which projects through the camera's lens and rotation, this ray always
            // points along +z and adds screen coordinates to the camera position as world units.
            return new Ray(transform.position + new Vector3(position.x, position.y, 0), new Vector3(0, 0, 1));
        }
    }

    public struct Ray
    {
        public Vector3 origin;
        public Vector3 direction;

        public Ray(Vector3 origin, Vector3 direction)
        {
            this.origin = origin;
            this.direction = direction;
        }
    }

    public struct RaycastHit
    {
        public Collider collider;
        public Vector3 point;
    }

    public enum ForceMode
    {
        VelocityChange
    }

    public class Collider : Component
    {
        public bool isTrigger;
    }

    public class BoxCollider : Collider
    {
        public Vector3 center;
        public Vector3 size = new Vector3(1, 1, 1);

        internal Vector3 Min => transform.position + center - 0.5f * size;
        internal Vector3 Max => transform.position + center + 0.5f * size;

        // The distance along the ray to the box's near face, by the slab method.
        internal bool Intersect(Ray ray, out float distance)
        {
            Vector3 min = Min, max = Max;
            float near = 0, far = float.PositiveInfinity;
            for (int axis = 0; axis < 3; axis++)
            {
                float origin = ray.origin[axis], direction = ray.direction[axis];
                if (direction == 0)
                {
                    if (origin < min[axis] || origin > max[axis]) far = -1;
                    continue;
                }
                float t1 = (min[axis] - origin) / direction, t2 = (max[axis] - origin) / direction;
                near = Math.Max(near, Math.Min(t1, t2));
                far = Math.Min(far, Math.Max(t1, t2));
            }
            // A ray that starts inside a box hits it at distance 0 here, whereas Unity's raycast
            // does not report colliders that contain the ray's origin.
            distance = near;
            return near <= far;
        }

        internal bool Overlaps(BoxCollider other)
        {
            Vector3 min = Min, max = Max, otherMin = other.Min, otherMax = other.Max;
            return Enumerable.Range(0, 3).All(axis => min[axis] < otherMax[axis] && otherMin[axis] < max[axis]);
        }
    }

    public class Rigidbody : Component
    {
        private bool kinematic;
        public Vector3 velocity;

        /// <summary>A kinematic body stays where it is put, and loses its speed.</summary>
        public bool isKinematic
        {
            get => kinematic;
            set { kinematic = value; if (value) velocity = new Vector3(); }
        }

        public void AddForce(Vector3 force, ForceMode mode) => velocity = velocity + force;
    }

    public struct LayerMask
    {
        private static readonly string[] builtInLayers = { "Default", "TransparentFX", "Ignore Raycast" };

        /// <summary>The index of a built-in layer, or -1.</summary>
        public static int NameToLayer(string layerName) => Array.IndexOf(builtInLayers, layerName);
    }

    public static class Physics
    {
        internal static readonly HashSet<(BoxCollider, BoxCollider)> overlaps = new HashSet<(BoxCollider, BoxCollider)>();

        /// <summary>The nearest active box on the ray, skipping the Ignore Raycast layer.</summary>
        public static bool Raycast(Ray ray, out RaycastHit hitInfo)
        {
            hitInfo = new RaycastHit();
            float nearest = float.PositiveInfinity;
            int ignoreRaycast = LayerMask.NameToLayer("Ignore Raycast");
            foreach (BoxCollider box in Object.FindObjectsOfType<BoxCollider>())
            {
                if (box.gameObject.layer != ignoreRaycast && box.Intersect(ray, out float distance) && distance < nearest)
                {
                    nearest = distance;
                    hitInfo = new RaycastHit { collider = box, point = ray.origin + distance * ray.direction };
                }
            }
            return hitInfo.collider != null;
        }

        // One fixed step: moving bodies go by their velocity, then triggers learn who entered them.
        internal static void Step()
        {
            // Bodies only move by their velocity: unlike Unity, no gravity or collision response
            // is applied.
            foreach (Rigidbody body in Object.FindObjectsOfType<Rigidbody>().Where(b => !b.isKinematic))
            {
                body.transform.position = body.transform.position + PlayerLoop.step * body.velocity;
            }
            BoxCollider[] boxes = Object.FindObjectsOfType<BoxCollider>();
            foreach (BoxCollider trigger in boxes.Where(b => b.isTrigger))
            {
                // Unlike Unity, entry is sent to the trigger's scripts only, not also to the other
                // object's scripts, and it does not require either object to have a Rigidbody.
                foreach (BoxCollider other in boxes.Where(b => b.gameObject != trigger.gameObject))
                {
                    if (!trigger.Overlaps(other)) overlaps.Remove((trigger, other));
                    else if (overlaps.Add((trigger, other)))
                    {
                        foreach (MonoBehaviour script in trigger.gameObject.components.OfType<MonoBehaviour>().ToList())
                        {
                            PlayerLoop.Call(script, "OnTriggerEnter", other);
                        }
                    }
                }
            }
        }
    }
}
