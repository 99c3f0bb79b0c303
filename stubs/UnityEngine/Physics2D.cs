// A stand-in for Unity's engine, not Unity itself: circle colliders, contacts and the linecast.
using System;
using System.IO;

namespace UnityEngine {
    public class Collider2D : Behaviour {
        public bool isTrigger { get; set; }
    }

    public class CircleCollider2D : Collider2D {
        public float radius { get; set; } = 0.5f;
    }

    public class Collision2D {

        internal Collision2D(Collider2D other) { collider = other; }

        public Collider2D collider { get; private set; }
    }

    public struct RaycastHit2D {

        private Collider2D m_Collider;

        internal RaycastHit2D(Collider2D collider) { m_Collider = collider; }

        public Transform transform { get { return m_Collider.transform; } }

        public static implicit operator bool(RaycastHit2D hit) { return hit.m_Collider != null; }
    }

    public static class Physics2D {

        /// <summary>
        /// The nearest enabled collider on an active object, on a layer in the mask, that the
        /// segment from start to end touches.
        /// </summary>
        public static RaycastHit2D Linecast(Vector2 start, Vector2 end, int layerMask) {
            Collider2D nearest = null;
            float nearestAt = float.MaxValue;
            float dx = end.x - start.x, dy = end.y - start.y;
            float length = (float)Math.Sqrt(dx * dx + dy * dy);
            foreach (Collider2D collider in Host.Colliders()) {
                if ((layerMask & (1 << collider.gameObject.layer)) == 0)
                    continue;
                Vector3 centre = collider.transform.position;
                float cx = centre.x - start.x, cy = centre.y - start.y;
                // Distance along the segment to the point nearest the centre, and from the line.
                float along = length > 0 ? (cx * dx + cy * dy) / length : 0;
                float across = cx * cx + cy * cy - along * along;
                float radius = ((CircleCollider2D)collider).radius;
                if (across > radius * radius)
                    continue;
                float half = (float)Math.Sqrt(radius * radius - across);
                float enter = Math.Max(along - half, 0);
                if (along + half >= 0 && enter <= length && enter < nearestAt) {
                    nearest = collider;
                    nearestAt = enter;
                }
            }
            return new RaycastHit2D(nearest);
        }

        internal static bool Overlap(Collider2D a, Collider2D b) {
            Vector2 from = a.transform.position, to = b.transform.position;
            return Vector2.Distance(from, to) < ((CircleCollider2D)a).radius + ((CircleCollider2D)b).radius;
        }
    }

    public struct LayerMask {

        /// <summary>
        /// The index of the layer in ProjectSettings/TagManager.asset, -1 when it is not there.
        /// </summary>
        public static int NameToLayer(string layerName) {
            string[] lines = File.ReadAllLines(Path.Combine(AppContext.BaseDirectory, "ProjectSettings", "TagManager.asset"));
            int first = Array.IndexOf(lines, "  layers:") + 1;
            for (int i = first; first > 0 && i < lines.Length && lines[i].StartsWith("  -"); i++)
                if (lines[i].Substring(3).Trim() == layerName)
                    return i - first;
            return -1;
        }
    }
}
