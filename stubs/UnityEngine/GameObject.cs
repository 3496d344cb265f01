// Stand-in for Unity's UnityEngine.GameObject: components, activity, tags, Find and SendMessage.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        internal readonly List<Component> m_Components = new List<Component>();
        internal bool m_ActiveSelf = true;
        internal string m_Tag = "Untagged";
        internal bool m_IsPrefab; // set on a prefab template's root: not part of the scene
        readonly RectTransform m_Transform;

        public GameObject() : this("GameObject")
        {
        }

        public GameObject(string name) : this(name, true)
        {
        }

        public GameObject(string name, params Type[] components) : this(name, true)
        {
            foreach (Type t in components)
            {
                AddComponent(t);
            }
        }

        internal GameObject(string name, bool sceneRoot)
        {
            m_Name = name;
            // Every object gets a RectTransform, even one that isn't under a canvas, so its
            // transform is always a RectTransform here; in Unity a plain GameObject has only a
            // Transform, and only UI objects have a RectTransform.
            m_Transform = new RectTransform();
            m_Transform.m_GameObject = this;
            m_Components.Add(m_Transform);
            if (sceneRoot)
            {
                EngineLoop.roots.Add(this);
            }
        }

        public Transform transform { get { return m_Transform; } }

        public GameObject gameObject { get { return this; } }

        public bool activeSelf { get { return m_ActiveSelf; } }

        // Active itself, all parents active, and in the scene (not a prefab template, not destroyed).
        public bool activeInHierarchy
        {
            get
            {
                Transform t = m_Transform;
                while (true)
                {
                    GameObject go = t.m_GameObject;
                    if (!go.m_ActiveSelf || go.m_Destroyed)
                    {
                        return false;
                    }
                    if ((object)t.m_Parent == null)
                    {
                        return !go.m_IsPrefab;
                    }
                    t = t.m_Parent;
                }
            }
        }

        internal bool inPrefab
        {
            get
            {
                Transform t = m_Transform;
                while ((object)t.m_Parent != null)
                {
                    t = t.m_Parent;
                }
                return t.m_GameObject.m_IsPrefab;
            }
        }

        public void SetActive(bool value)
        {
            if (m_ActiveSelf == value)
            {
                return;
            }
            m_ActiveSelf = value;
            EngineLoop.SyncActivity(this);
        }

        public string tag
        {
            get { return m_Tag; }
            // Any string is stored, whether or not such a tag exists, and null becomes "Untagged";
            // Unity throws for a tag that isn't defined in the project's tag list.
            set { m_Tag = value ?? "Untagged"; }
        }

        public bool CompareTag(string tag)
        {
            return m_Tag == tag;
        }

        public T GetComponent<T>()
        {
            foreach (Component c in m_Components)
            {
                if (c is T)
                {
                    return (T)(object)c;
                }
            }
            return default(T);
        }

        public Component GetComponent(Type type)
        {
            foreach (Component c in m_Components)
            {
                if (type.IsInstanceOfType(c))
                {
                    return c;
                }
            }
            return null;
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        public Component AddComponent(Type componentType)
        {
            if (typeof(Transform).IsAssignableFrom(componentType))
            {
                return m_Transform;
            }
            if (!typeof(Component).IsAssignableFrom(componentType) || componentType.IsAbstract)
            {
                Debug.LogError("AddComponent: " + componentType + " is not a component type that can be added");
                return null;
            }
            if (componentType.IsDefined(typeof(DisallowMultipleComponent), true) && GetComponent(componentType) != null)
            {
                Debug.LogWarning("Can't add component '" + componentType.Name + "' to " + name + " because such a component is already added to the game object!");
                return null;
            }
            Component c = (Component)Activator.CreateInstance(componentType, true);
            SerializedFields.InitEvents(c);
            c.m_GameObject = this;
            m_Components.Add(c);
            if (c is Behaviour)
            {
                EngineLoop.SyncBehaviour((Behaviour)c);
            }
            return c;
        }

        // Calls the named method on every behaviour of this object (engine messages such as OnCollisionEnter2D).
        public void SendMessage(string methodName, object value = null)
        {
            if (!activeInHierarchy)
            {
                return;
            }
            bool received = false;
            foreach (Component c in m_Components.ToArray())
            {
                if (!(c is Behaviour))
                {
                    continue;
                }
                MethodInfo m = EngineLoop.FindMessage(c.GetType(), methodName);
                if (m != null)
                {
                    received = true;
                    EngineLoop.CallMessage(c, m, value);
                }
            }
            if (!received)
            {
                Debug.LogError("SendMessage " + methodName + " has no receiver!");
            }
        }

        // Active scene objects only. A path ("Canvas/Button") starts at a root; a plain name matches anywhere.
        public static GameObject Find(string name)
        {
            bool path = name.Contains('/');
            string[] parts = name.TrimStart('/').Split('/');
            foreach (GameObject root in EngineLoop.roots.ToArray())
            {
                GameObject hit = Find(root, parts, 0, !path);
                if ((object)hit != null)
                {
                    return hit;
                }
            }
            return null;
        }

        // parts[index] names go; anywhere: a single name may also match further down.
        static GameObject Find(GameObject go, string[] parts, int index, bool anywhere)
        {
            if (!go.activeInHierarchy)
            {
                return null;
            }
            bool match = go.m_Name == parts[index];
            if (match && index == parts.Length - 1)
            {
                return go;
            }
            foreach (Transform child in go.m_Transform.m_Children)
            {
                GameObject hit = match ? Find(child.m_GameObject, parts, index + 1, false) : null;
                if ((object)hit == null && anywhere)
                {
                    hit = Find(child.m_GameObject, parts, index, true);
                }
                if ((object)hit != null)
                {
                    return hit;
                }
            }
            return null;
        }
    }
}
