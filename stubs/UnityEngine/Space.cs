// Stand-in for the game engine (UnityEngine), not the engine itself: vectors, Mathf.Lerp, the
// orthographic camera's screen-to-world mapping, and Physics2D.OverlapPoint over box colliders.
using System;
using System.Linq;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x, y;

        public Vector2(float x, float y) { this.x = x; this.y = y; }

        public static implicit operator Vector2(Vector3 v) { return new Vector2(v.x, v.y); }
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

        public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
    }

    public static class Mathf
    {
        public static float Lerp(float a, float b, float t) { return a + (b - a) * Math.Clamp(t, 0f, 1f); }
    }

    public class Camera : Behaviour
    {
        public float orthographicSize = 5;

        public static Camera main { get { return (Camera)FindObjectOfType(typeof(Camera)); } }

        public Vector3 ScreenToWorldPoint(Vector3 point)
        {
            float unit = 2 * orthographicSize / Screen.height;
            Vector3 eye = transform.position;
            return new Vector3(eye.x + (point.x - Screen.width / 2f) * unit,
                eye.y + (point.y - Screen.height / 2f) * unit, eye.z + point.z);
        }
    }

    public class Collider2D : Behaviour
    {
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1, 1);
    }

    public static class Physics2D
    {
        /// <summary>An enabled box collider on an active object whose box, centred on the object, holds the point.</summary>
        public static Collider2D OverlapPoint(Vector2 point)
        {
            return GameObject.all.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<BoxCollider2D>())
                .FirstOrDefault(box => box.enabled
                    && Math.Abs(point.x - box.transform.position.x) <= box.size.x / 2
                    && Math.Abs(point.y - box.transform.position.y) <= box.size.y / 2);
        }
    }
}
