// A stand-in for Unity's engine, not Unity itself: the base of every engine object.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {
    public class Object {

        internal bool m_Destroyed;

        public virtual string name { get; set; }

        /// <summary>
        /// A destroyed object counts as null.
        /// </summary>
        public static bool operator ==(Object a, Object b) {
            bool aNull = (object)a == null || a.m_Destroyed;
            bool bNull = (object)b == null || b.m_Destroyed;
            if (aNull || bNull)
                return aNull && bNull;
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) { return !(a == b); }

        public static implicit operator bool(Object o) { return o != null; }

        public override bool Equals(object o) { return base.Equals(o); }

        public override int GetHashCode() { return base.GetHashCode(); }

        /// <summary>
        /// Clones a GameObject with its components and children, field values copied. A prefab in
        /// these scenes is an inactive object, so the clone is made active at the position.
        /// </summary>
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) {
            GameObject clone = Copy((GameObject)original, null);
            clone.name = original.name + "(Clone)";
            clone.transform.position = position;
            clone.SetActive(true);
            return clone;
        }

        private static GameObject Copy(GameObject original, Transform parent) {
            GameObject go = new GameObject(original.name);
            go.SetActive(false);
            go.tag = original.tag;
            go.layer = original.layer;
            go.transform.position = original.transform.position;
            go.transform.eulerAngles = original.transform.eulerAngles;
            go.transform.parent = parent;
            foreach (Component component in original.m_Components) {
                if (component is Transform)
                    continue;
                Component copy = go.Add(component.GetType());
                for (Type type = component.GetType(); type != typeof(Component); type = type.BaseType) {
                    foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        field.SetValue(copy, field.GetValue(component));
                }
            }
            foreach (Transform child in original.transform.m_Children)
                Copy(child.gameObject, go.transform);
            go.SetActive(original.m_ActiveSelf);
            return go;
        }

        /// <summary>
        /// Destroys the object at the end of the frame.
        /// </summary>
        public static void Destroy(Object obj) { Host.s_Doomed.Add(obj); }

        public static void DestroyImmediate(Object obj) { Host.Kill(obj); }

        public static Object FindObjectOfType(Type type) {
            Object[] found = FindObjectsOfType(type);
            return found.Length > 0 ? found[0] : null;
        }

        /// <summary>
        /// Components of the type on active objects only.
        /// </summary>
        public static Object[] FindObjectsOfType(Type type) {
            List<Object> found = new List<Object>();
            foreach (Component component in Host.Components())
                if (type.IsInstanceOfType(component))
                    found.Add(component);
            return found.ToArray();
        }

        /// <summary>
        /// Keeps the object, and its children, through scene loads.
        /// </summary>
        public static void DontDestroyOnLoad(Object target) {
            GameObject go = target as GameObject ?? ((Component)target).gameObject;
            go.m_Kept = true;
        }
    }
}
