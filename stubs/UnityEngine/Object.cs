// Stand-in for Unity's UnityEngine.Object: names, Instantiate, Destroy and the "destroyed object == null" truth.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Object
    {
        internal string m_Name = "";
        internal bool m_Destroyed;

        public string name
        {
            get { return GetName(); }
            set { SetName(value); }
        }

        internal virtual string GetName() { return m_Name; }
        internal virtual void SetName(string value) { m_Name = value; }

        // A destroyed object compares equal to null, as in Unity.
        static bool IsNull(Object o)
        {
            return (object)o == null || o.m_Destroyed;
        }

        public static bool operator ==(Object x, Object y)
        {
            bool xn = IsNull(x), yn = IsNull(y);
            if (xn || yn)
            {
                return xn && yn;
            }
            return ReferenceEquals(x, y);
        }

        public static bool operator !=(Object x, Object y) { return !(x == y); }

        public static implicit operator bool(Object exists) { return !IsNull(exists); }

        public override bool Equals(object other)
        {
            Object o = other as Object;
            if (other != null && (object)o == null)
            {
                return false;
            }
            return this == o;
        }

        public override int GetHashCode() { return base.GetHashCode(); }

        public override string ToString()
        {
            return name + " (" + GetType().FullName + ")";
        }

        public static void Destroy(Object obj)
        {
            Destroy(obj, 0f);
        }

        // Destruction happens at the end of the frame (or after t seconds).
        public static void Destroy(Object obj, float t)
        {
            if (IsNull(obj))
            {
                return;
            }
            if (t > 0f)
            {
                EngineLoop.AddTimer(t, null, () => Destroy(obj));
                return;
            }
            EngineLoop.QueueDestroy(obj);
        }

        /// <summary>
        /// The body is empty, so nothing happens to the target; in Unity its root object is kept
        /// alive when a new scene loads.
        /// </summary>
        public static void DontDestroyOnLoad(Object target)
        {
        }

        public static T Instantiate<T>(T original) where T : Object { return (T)Clone(original, null, false, false, default(Vector3), default(Quaternion)); }
        public static T Instantiate<T>(T original, Transform parent) where T : Object { return (T)Clone(original, parent, false, false, default(Vector3), default(Quaternion)); }
        public static T Instantiate<T>(T original, Transform parent, bool worldPositionStays) where T : Object { return (T)Clone(original, parent, worldPositionStays, false, default(Vector3), default(Quaternion)); }
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object { return (T)Clone(original, null, false, true, position, rotation); }
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation, Transform parent) where T : Object { return (T)Clone(original, parent, false, true, position, rotation); }

        static Object Clone(Object original, Transform parent, bool worldStays, bool setPose, Vector3 position, Quaternion rotation)
        {
            if (IsNull(original))
            {
                throw new ArgumentException("The Object you want to instantiate is null.");
            }
            GameObject source = original as GameObject;
            if ((object)source == null && original is Component)
            {
                source = ((Component)original).gameObject;
            }
            if ((object)source == null)
            {
                // A plain asset: a shallow copy.
                Object copy = (Object)original.MemberwiseClone();
                copy.m_Name = original.name + "(Clone)";
                return copy;
            }

            Dictionary<Object, Object> map = new Dictionary<Object, Object>();
            GameObject clone = CloneHierarchy(source, null, map);
            clone.m_Name = source.name + "(Clone)";
            clone.m_IsPrefab = true; // no engine calls while the fields are copied
            foreach (KeyValuePair<Object, Object> pair in map)
            {
                if (pair.Key is Component && !(pair.Key is Transform))
                {
                    SerializedFields.CopyObject(pair.Key, pair.Value, map);
                }
            }

            Transform st = source.transform, ct = clone.transform;
            Vector3 worldPos = st.position;
            Quaternion worldRot = st.rotation;
            Vector3 worldScale = st.lossyScale;
            clone.m_IsPrefab = false;
            ct.Attach(parent);
            if (setPose)
            {
                ct.position = position;
                ct.rotation = rotation;
            }
            else if ((object)parent == null || worldStays)
            {
                ct.position = worldPos;
                ct.rotation = worldRot;
                ct.localScale = Transform.Divide(worldScale, (object)parent == null ? Vector3.one : parent.lossyScale);
            }
            EngineLoop.SyncActivity(clone);
            return original is GameObject ? clone : map[original];
        }

        static GameObject CloneHierarchy(GameObject src, GameObject parent, Dictionary<Object, Object> map)
        {
            GameObject go = new GameObject(src.m_Name, false);
            go.m_ActiveSelf = src.m_ActiveSelf;
            go.m_Tag = src.m_Tag;
            RectTransform s = (RectTransform)src.transform, t = (RectTransform)go.transform;
            t.CopyLocal(s);
            map[src] = go;
            map[s] = t;
            if ((object)parent != null)
            {
                t.m_Parent = parent.transform;
                parent.transform.m_Children.Add(t);
            }
            foreach (Component c in src.m_Components)
            {
                if (c is Transform)
                {
                    continue;
                }
                Component copy = (Component)Activator.CreateInstance(c.GetType(), true);
                copy.m_GameObject = go;
                if (c is Behaviour)
                {
                    ((Behaviour)copy).m_Enabled = ((Behaviour)c).m_Enabled;
                }
                go.m_Components.Add(copy);
                map[c] = copy;
            }
            foreach (Transform child in s.m_Children.ToArray())
            {
                CloneHierarchy(child.gameObject, go, map);
            }
            return go;
        }
    }
}
