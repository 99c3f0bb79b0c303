// A stand-in for Unity's engine, not Unity itself: components, scripts and the transform.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine {
    public class Component : Object {

        internal GameObject m_GameObject;
        internal bool m_Awoken;
        internal bool m_Started;

        public GameObject gameObject { get { return m_GameObject; } }
        public Transform transform { get { return m_GameObject.transform; } }

        public override string name {
            get { return m_GameObject.name; }
            set { m_GameObject.name = value; }
        }

        public T GetComponent<T>() { return m_GameObject.GetComponent<T>(); }
    }

    public class Behaviour : Component {
        public bool enabled { get; set; } = true;
    }

    public class MonoBehaviour : Behaviour {

        public void StartCoroutine(string methodName) { StartCoroutine(methodName, null); }

        /// <summary>
        /// Runs the named IEnumerator method up to its first yield at once; the host resumes it.
        /// </summary>
        public void StartCoroutine(string methodName, object value) {
            Host.StartRoutine(this, (IEnumerator)Host.Call(this, methodName, value));
        }
    }

    /// <summary>
    /// Position and rotation about z. A child keeps its offset from its parent, unrotated.
    /// </summary>
    public class Transform : Component {

        private Vector3 m_Local;
        private Transform m_Parent;
        internal readonly List<Transform> m_Children = new List<Transform>();

        public Vector3 position {
            get {
                if (m_Parent == null)
                    return m_Local;
                Vector3 origin = m_Parent.position;
                return new Vector3(origin.x + m_Local.x, origin.y + m_Local.y, origin.z + m_Local.z);
            }
            set {
                Vector3 origin = m_Parent == null ? new Vector3(0, 0, 0) : m_Parent.position;
                m_Local = new Vector3(value.x - origin.x, value.y - origin.y, value.z - origin.z);
            }
        }

        public Vector3 eulerAngles { get; set; }

        public Vector3 forward { get { return new Vector3(0, 0, 1); } }

        /// <summary>
        /// Setting the parent keeps the world position.
        /// </summary>
        public Transform parent {
            get { return m_Parent; }
            set {
                Vector3 world = position;
                if (m_Parent != null)
                    m_Parent.m_Children.Remove(this);
                m_Parent = value;
                if (value != null)
                    value.m_Children.Add(this);
                position = world;
            }
        }

        public int childCount { get { return m_Children.Count; } }

        public Transform GetChild(int index) { return m_Children[index]; }

        /// <summary>
        /// Moves along the object's own axes, turned by eulerAngles.z: at 0 local y is up, at 90 left.
        /// </summary>
        public void Translate(float x, float y, float z) {
            double angle = eulerAngles.z * Math.PI / 180.0;
            float cos = (float)Math.Cos(angle), sin = (float)Math.Sin(angle);
            Vector3 at = position;
            position = new Vector3(at.x + x * cos - y * sin, at.y + x * sin + y * cos, at.z + z);
        }
    }
}
