// A stand-in for Unity's engine, not Unity itself: an object in the scene, holding components.
using System;
using System.Collections.Generic;

namespace UnityEngine {
    public class GameObject : Object {

        internal readonly List<Component> m_Components = new List<Component>();
        internal bool m_ActiveSelf = true;
        internal bool m_Kept;

        /// <summary>
        /// Any string is taken; Unity throws when a tag is set that is not defined.
        /// </summary>
        public string tag { get; set; } = "Untagged";
        public int layer { get; set; }
        public Transform transform { get; private set; }

        public GameObject() : this("New Game Object") {}

        public GameObject(string name) {
            this.name = name;
            transform = new Transform();
            transform.m_GameObject = this;
            m_Components.Add(transform);
            Host.s_Objects.Add(this);
        }

        public bool activeInHierarchy {
            get { return m_ActiveSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value) {
            m_ActiveSelf = value;
            Host.Awaken(this);
        }

        public T AddComponent<T>() where T : Component { return (T)Add(typeof(T)); }

        internal Component Add(Type type) {
            Component component = (Component)Activator.CreateInstance(type, true);
            component.m_GameObject = this;
            m_Components.Add(component);
            Host.Awaken(this);
            return component;
        }

        /// <summary>
        /// The first component that is a T; T may be a base class.
        /// </summary>
        public T GetComponent<T>() {
            foreach (Component component in m_Components)
                if (component is T found)
                    return found;
            return default(T);
        }

        /// <summary>
        /// Active objects only, as are the tag's.
        /// </summary>
        public static GameObject Find(string name) {
            foreach (GameObject go in Host.s_Objects)
                if (go.activeInHierarchy && go.name == name)
                    return go;
            return null;
        }

        /// <summary>
        /// Unity throws here for an undefined tag.
        /// </summary>
        public static GameObject[] FindGameObjectsWithTag(string tag) {
            return Host.s_Objects.FindAll(go => go.activeInHierarchy && go.tag == tag).ToArray();
        }
    }
}
