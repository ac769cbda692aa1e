// Stand-in for the Unity engine: UnityEngine.Object, the base of every engine object. Holds the name and the
// instance id; Instantiate (clones a whole GameObject hierarchy: serialized fields are copied and references
// inside the copied hierarchy point at the copies, as Unity does), Destroy (deferred to the end of the frame,
// or after a delay), DestroyImmediate, DontDestroyOnLoad, FindObject(s)OfType; and Unity's "a destroyed object
// equals null" through operator ==/!= and the implicit bool.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Object
    {
        #region Fields
        private static int s_nextInstanceId;
        private int _instanceId;
        private string _name = "";
        internal bool _bDestroyed;
        /// <summary>Destroy was called without delay; the object goes at the end of the frame.</summary>
        internal bool _bPendingDestroy;
        #endregion

        public Object()
        {
            _instanceId = System.Threading.Interlocked.Decrement(ref s_nextInstanceId);
        }

        #region Identity
        public virtual string name
        {
            get { return _name; }
            set { _name = value ?? ""; }
        }

        public int GetInstanceID()
        {
            return _instanceId;
        }

        /// <summary>True for null and for an object that has been destroyed, as Unity's == null.</summary>
        internal static bool IsDead(Object o)
        {
            return ReferenceEquals(o, null) || o._bDestroyed;
        }

        public static bool operator ==(Object a, Object b)
        {
            bool bDeadA = IsDead(a);
            bool bDeadB = IsDead(b);
            if (bDeadA || bDeadB)
            {
                return bDeadA && bDeadB;
            }
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b)
        {
            return !(a == b);
        }

        public static implicit operator bool(Object o)
        {
            return !IsDead(o);
        }

        public override bool Equals(object other)
        {
            if (other == null)
            {
                return _bDestroyed;
            }
            Object o = other as Object;
            return !ReferenceEquals(o, null) && this == o;
        }

        public override int GetHashCode()
        {
            return _instanceId;
        }

        public override string ToString()
        {
            return name + " (" + GetType().FullName + ")";
        }
        #endregion

        #region Instantiate
        public static Object Instantiate(Object original)
        {
            return Clone(original, null, false);
        }

        public static Object Instantiate(Object original, Transform parent)
        {
            return Clone(original, parent, false);
        }

        public static Object Instantiate(Object original, Transform parent, bool instantiateInWorldSpace)
        {
            return Clone(original, parent, instantiateInWorldSpace);
        }

        public static T Instantiate<T>(T original) where T : Object
        {
            return (T)Clone(original, null, false);
        }

        public static T Instantiate<T>(T original, Transform parent) where T : Object
        {
            return (T)Clone(original, parent, false);
        }

        public static T Instantiate<T>(T original, Transform parent, bool instantiateInWorldSpace) where T : Object
        {
            return (T)Clone(original, parent, instantiateInWorldSpace);
        }

        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            return Clone(original, null, false, t => t.SetPositionAndRotation(position, rotation));
        }

        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation, Transform parent)
        {
            return Clone(original, parent, false, t => t.SetPositionAndRotation(position, rotation));
        }

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            return (T)Clone(original, null, false, t => t.SetPositionAndRotation(position, rotation));
        }

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation, Transform parent) where T : Object
        {
            return (T)Clone(original, parent, false, t => t.SetPositionAndRotation(position, rotation));
        }

        /// <summary>Copies original (a GameObject or component: its whole GameObject; any other object: a
        /// shallow copy); place sets the copy's pose before its scripts wake.</summary>
        private static Object Clone(Object original, Transform parent, bool bWorldSpace, Action<Transform> place = null)
        {
            if (IsDead(original))
            {
                throw new ArgumentException("The Object you want to instantiate is null.");
            }
            GameObject sourceObject = original as GameObject;
            Component sourceComponent = original as Component;
            if (sourceComponent != null)
            {
                sourceObject = sourceComponent.gameObject;
            }
            if (sourceObject == null)
            {
                // Any other object, such as a Material or ScriptableObject, gets a memberwise copy
                // whose collections and other reference fields stay shared with the original.
                // Setting a value on a copied Material therefore changes the original too, while
                // Unity's copy is independent.
                Object copy = (Object)original.MemberwiseCloneObject();
                copy._name = original.name + "(Clone)";
                return copy;
            }
            Dictionary<Object, Object> map = ObjectCloner.CloneHierarchy(sourceObject, parent, bWorldSpace, place);
            return map[original];
        }

        private object MemberwiseCloneObject()
        {
            Object copy = (Object)MemberwiseClone();
            copy._instanceId = System.Threading.Interlocked.Decrement(ref s_nextInstanceId);
            return copy;
        }
        #endregion

        #region Destroy
        public static void Destroy(Object obj)
        {
            Engine.QueueDestroy(obj, 0f);
        }

        public static void Destroy(Object obj, float t)
        {
            Engine.QueueDestroy(obj, t);
        }

        public static void DestroyImmediate(Object obj)
        {
            Engine.DestroyNow(obj);
        }

        public static void DestroyImmediate(Object obj, bool allowDestroyingAssets)
        {
            // allowDestroyingAssets is ignored and the object goes at once either way; Unity
            // refuses to destroy an asset unless it is true.
            Engine.DestroyNow(obj);
        }

        public static void DontDestroyOnLoad(Object target)
        {
            GameObject go = target as GameObject;
            Component component = target as Component;
            if (component != null)
            {
                go = component.gameObject;
            }
            if (go == null)
            {
                return;
            }
            SceneManagement.SceneManager.MoveToDontDestroyOnLoad(go.transform.root.gameObject);
        }
        #endregion

        #region Find
        public static T FindObjectOfType<T>() where T : Object
        {
            return (T)FindObjectOfType(typeof(T));
        }

        public static Object FindObjectOfType(Type type)
        {
            foreach (Object o in Engine.EnumerateLiveComponents(type))
            {
                return o;
            }
            return null;
        }

        public static T[] FindObjectsOfType<T>() where T : Object
        {
            List<T> result = new List<T>();
            foreach (Object o in Engine.EnumerateLiveComponents(typeof(T)))
            {
                result.Add((T)o);
            }
            return result.ToArray();
        }

        public static Object[] FindObjectsOfType(Type type)
        {
            return new List<Object>(Engine.EnumerateLiveComponents(type)).ToArray();
        }
        #endregion
    }
}
