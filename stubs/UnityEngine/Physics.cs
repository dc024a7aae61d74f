// Stand-in for the Unity engine: box colliders, raycasts and an orthographic camera looking along +z.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public abstract class Collider : Component
    {
        public bool isTrigger;

        public abstract bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance);
    }

    /// <summary>A box centred on its transform's position, its size scaled by the transform's localScale.</summary>
    public class BoxCollider : Collider
    {
        public Vector3 size = new Vector3(1, 1, 1);

        internal void Bounds(out float[] min, out float[] max)
        {
            // The box ignores rotation and parent scale and has no centre offset, unlike Unity's
            // BoxCollider, which has all three.
            Vector3 c = transform.position, s = transform.localScale;
            float[] centre = { c.x, c.y, c.z };
            float[] half = { Math.Abs(size.x * s.x) / 2, Math.Abs(size.y * s.y) / 2, Math.Abs(size.z * s.z) / 2 };
            min = new float[3];
            max = new float[3];
            for (int i = 0; i < 3; i++)
            {
                min[i] = centre[i] - half[i];
                max[i] = centre[i] + half[i];
            }
        }

        internal bool Overlaps(BoxCollider other)
        {
            Bounds(out float[] min, out float[] max);
            other.Bounds(out float[] otherMin, out float[] otherMax);
            for (int i = 0; i < 3; i++)
                if (max[i] <= otherMin[i] || otherMax[i] <= min[i]) return false;
            return true;
        }

        public override bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
        {
            hitInfo = new RaycastHit();
            Bounds(out float[] min, out float[] max);
            float[] origin = { ray.origin.x, ray.origin.y, ray.origin.z };
            float[] direction = { ray.direction.x, ray.direction.y, ray.direction.z };
            float near = 0, far = maxDistance;
            for (int i = 0; i < 3; i++)
            {
                if (direction[i] == 0)
                {
                    if (origin[i] < min[i] || origin[i] > max[i]) return false;
                    continue;
                }
                float t1 = (min[i] - origin[i]) / direction[i], t2 = (max[i] - origin[i]) / direction[i];
                near = Math.Max(near, Math.Min(t1, t2));
                far = Math.Min(far, Math.Max(t1, t2));
                if (near > far) return false;
            }
            hitInfo.distance = near;
            hitInfo.collider = this;
            return true;
        }
    }

    public static class Physics
    {
        /// <summary>
        /// layerMask is ignored here, unlike Unity, which returns only colliders on layers in the
        /// mask.
        /// </summary>
        public static RaycastHit[] RaycastAll(Ray ray, float maxDistance, int layerMask)
        {
            var hits = new List<RaycastHit>();
            foreach (GameObject gameObject in Host.objects)
                foreach (Component component in gameObject.components)
                    if (component is Collider collider && collider.Raycast(ray, out RaycastHit hit, maxDistance)) hits.Add(hit);
            return hits.ToArray();
        }
    }

    /// <summary>Orthographic, looking along +z: the screen is Width x Height pixels, PixelsPerUnit to a world unit, centred on the camera.</summary>
    public class Camera : Behaviour
    {
        public const float Width = 800, Height = 480, PixelsPerUnit = 40;

        public static Camera main
        {
            get
            {
                // Returns the first camera found, whatever its tag or enabled state, unlike Unity,
                // which wants an enabled camera tagged MainCamera.
                foreach (GameObject gameObject in Host.objects)
                    if (gameObject.GetComponent<Camera>() != null) return gameObject.GetComponent<Camera>();
                return null;
            }
        }

        public Ray ScreenPointToRay(Vector3 position)
        {
            Vector3 world = ScreenToWorldPoint(position);
            return new Ray(new Vector3(world.x, world.y, transform.position.z), new Vector3(0, 0, 1));
        }

        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            Vector3 c = transform.position;
            return new Vector3(c.x + (position.x - Width / 2) / PixelsPerUnit, c.y + (position.y - Height / 2) / PixelsPerUnit, c.z + position.z);
        }

        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            Vector3 c = transform.position;
            return new Vector3((position.x - c.x) * PixelsPerUnit + Width / 2, (position.y - c.y) * PixelsPerUnit + Height / 2, position.z - c.z);
        }
    }
}
