// Stand-in for the Unity engine: GameObject, a named node of the scene with a Transform and components.
// SetActive drives the MonoBehaviour lifecycle of the whole subtree (Awake, OnEnable, OnDisable), as Unity does;
// GetComponent* look up by type (interfaces too), Find/FindWithTag search the active objects of the loaded scenes.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        #region Fields
        internal readonly List<Component> _components = new List<Component>();
        private Transform _transform;
        internal bool _bActiveSelf = true;
        private string _tag = "Untagged";
        private int _layer;
        #endregion

        #region Constructors
        public GameObject() : this("New Game Object")
        {
        }

        public GameObject(string name) : this(name, null)
        {
        }

        public GameObject(string name, params Type[] components)
        {
            this.name = name;
            _transform = new Transform();
            _transform._gameObject = this;
            _components.Add(_transform);
            Engine.RegisterNewRoot(this);
            if (components != null)
            {
                foreach (Type type in components)
                {
                    AddComponent(type);
                }
            }
        }

        /// <summary>Used by Instantiate: a bare object whose components are added without running the lifecycle.</summary>
        internal GameObject(string name, bool bBare)
        {
            this.name = name;
            _transform = new Transform();
            _transform._gameObject = this;
            _components.Add(_transform);
        }
        #endregion

        #region Properties
        public Transform transform
        {
            get { return _transform; }
        }

        public GameObject gameObject
        {
            get { return this; }
        }

        public bool activeSelf
        {
            get { return _bActiveSelf; }
        }

        /// <summary>Active itself and through all its parents, and part of a scene (a prefab asset is not).</summary>
        public bool activeInHierarchy
        {
            get
            {
                if (_bDestroyed)
                {
                    return false;
                }
                Transform t = _transform;
                while (t._parent != null)
                {
                    if (!t._gameObject._bActiveSelf)
                    {
                        return false;
                    }
                    t = t._parent;
                }
                return t._gameObject._bActiveSelf && !t._gameObject._bAsset;
            }
        }

        public string tag
        {
            get { return _tag; }
            // Any tag is stored here, unlike Unity, which reports an error when the tag is not
            // defined in the project's tag list.
            set { _tag = value; }
        }

        public int layer
        {
            get { return _layer; }
            // Any int is stored here, unlike Unity, which accepts only layers 0 to 31 and logs an
            // error for other values.
            set { _layer = value; }
        }

        /// <summary>Set on the root of a prefab asset (see Engine.NewPrefab): not in a scene, no lifecycle.</summary>
        internal bool _bAsset;

        internal SceneManagement.SceneManager.SceneData _sceneData;
        #endregion

        #region Methods
        public void SetActive(bool value)
        {
            if (_bActiveSelf == value || _bDestroyed)
            {
                return;
            }
            bool bWasActive = activeInHierarchy;
            _bActiveSelf = value;
            Engine.OnActiveChanged(this, bWasActive);
        }

        public bool CompareTag(string tag)
        {
            return _tag == tag;
        }

        /// <summary>An object named after the shape with a MeshFilter (a blank mesh of that name), a
        /// MeshRenderer and a collider (a BoxCollider for the cube, a plain Collider otherwise).</summary>
        public static GameObject CreatePrimitive(PrimitiveType type)
        {
            GameObject go = new GameObject(type.ToString());
            Mesh mesh = new Mesh();
            mesh.name = type.ToString();
            go.AddComponent<MeshFilter>().sharedMesh = mesh;
            go.AddComponent<MeshRenderer>();
            // Unlike this stub, Unity gives each primitive its built-in mesh of that shape and a
            // matching collider: a SphereCollider for the sphere, a CapsuleCollider for the
            // capsule and cylinder, and a MeshCollider for the plane and quad. Here the mesh is
            // blank and every shape but the cube gets a plain Collider.
            if (type == PrimitiveType.Cube)
            {
                go.AddComponent<BoxCollider>();
            }
            else
            {
                go.AddComponent<Collider>();
            }
            return go;
        }

        public static GameObject Find(string name)
        {
            if (string.IsNullOrEmpty(name))
            {
                return null;
            }
            if (name.Contains("/"))
            {
                bool bRooted = name.StartsWith("/");
                string path = name.TrimStart('/');
                int slash = path.IndexOf('/');
                string first = slash < 0 ? path : path.Substring(0, slash);
                foreach (GameObject go in Engine.EnumerateSceneObjects(true))
                {
                    if (go.name != first || (bRooted && go.transform._parent != null))
                    {
                        continue;
                    }
                    Transform found = slash < 0 ? go.transform : go.transform.Find(path.Substring(slash + 1));
                    if (found != null && found.gameObject.activeInHierarchy)
                    {
                        return found.gameObject;
                    }
                }
                return null;
            }
            foreach (GameObject go in Engine.EnumerateSceneObjects(true))
            {
                if (go.name == name)
                {
                    return go;
                }
            }
            return null;
        }

        public static GameObject FindWithTag(string tag)
        {
            return FindGameObjectWithTag(tag);
        }

        public static GameObject FindGameObjectWithTag(string tag)
        {
            // A tag that is not defined just finds nothing here and returns null, unlike Unity,
            // which throws a UnityException for it.
            foreach (GameObject go in Engine.EnumerateSceneObjects(true))
            {
                if (go._tag == tag)
                {
                    return go;
                }
            }
            return null;
        }

        #endregion

        #region AddComponent
        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        public Component AddComponent(Type componentType)
        {
            if (componentType == typeof(Transform) || componentType == _transform.GetType())
            {
                return _transform;
            }
            if (typeof(Transform).IsAssignableFrom(componentType))
            {
                return ReplaceTransform(componentType);
            }
            AddRequiredComponents(componentType);
            Component component = AddComponentBare(componentType);
            Engine.OnComponentAdded(component);
            return component;
        }

        /// <summary>Instantiate: the copy gets the same kind of Transform as the original.</summary>
        internal void AddComponentBareTransform(Type transformType)
        {
            ReplaceTransform(transformType);
        }

        /// <summary>AddComponent of a kind of Transform (RectTransform): it takes the place of the Transform,
        /// with the same parent, children and pose, as in Unity.</summary>
        private Transform ReplaceTransform(Type transformType)
        {
            Transform old = _transform;
            Transform replacement = (Transform)Activator.CreateInstance(transformType, true);
            replacement._gameObject = this;
            replacement.TakePlaceOf(old);
            _components[_components.IndexOf(old)] = replacement;
            _transform = replacement;
            old._bDestroyed = true;
            return replacement;
        }

        /// <summary>Adds first the components that [RequireComponent] on the type names and that are missing.</summary>
        private void AddRequiredComponents(Type componentType)
        {
            foreach (RequireComponent required in componentType.GetCustomAttributes(typeof(RequireComponent), true))
            {
                foreach (Type type in new Type[] { required.m_Type0, required.m_Type1, required.m_Type2 })
                {
                    if (type != null && GetComponent(type) == null)
                    {
                        AddComponent(type);
                    }
                }
            }
        }

        /// <summary>Creates and attaches the component without calling Awake/OnEnable.</summary>
        internal Component AddComponentBare(Type componentType)
        {
            if (componentType.IsAbstract || !typeof(Component).IsAssignableFrom(componentType))
            {
                throw new ArgumentException("AddComponent: " + componentType + " is not a concrete Component type.");
            }
            Component component = (Component)Activator.CreateInstance(componentType, true);
            component._gameObject = this;
            ObjectCloner.FillSerializedDefaults(component);
            _components.Add(component);
            return component;
        }
        #endregion

        #region GetComponent
        private static bool Matches(Component c, Type type)
        {
            return !c._bDestroyed && type.IsInstanceOfType(c);
        }

        public T GetComponent<T>()
        {
            return (T)(object)GetComponent(typeof(T));
        }

        public Component GetComponent(Type type)
        {
            foreach (Component c in _components)
            {
                if (Matches(c, type))
                {
                    return c;
                }
            }
            return null;
        }

        public Component GetComponent(string type)
        {
            foreach (Component c in _components)
            {
                if (!c._bDestroyed && (c.GetType().Name == type || c.GetType().FullName == type))
                {
                    return c;
                }
            }
            return null;
        }

        public T[] GetComponents<T>()
        {
            List<T> result = new List<T>();
            foreach (Component c in _components)
            {
                if (Matches(c, typeof(T)))
                {
                    result.Add((T)(object)c);
                }
            }
            return result.ToArray();
        }

        public Component[] GetComponents(Type type)
        {
            List<Component> result = new List<Component>();
            foreach (Component c in _components)
            {
                if (Matches(c, type))
                {
                    result.Add(c);
                }
            }
            return result.ToArray();
        }

        public T GetComponentInChildren<T>()
        {
            return (T)(object)GetComponentInChildren(typeof(T), false);
        }

        public T GetComponentInChildren<T>(bool includeInactive)
        {
            return (T)(object)GetComponentInChildren(typeof(T), includeInactive);
        }

        public Component GetComponentInChildren(Type type)
        {
            return GetComponentInChildren(type, false);
        }

        public Component GetComponentInChildren(Type type, bool includeInactive)
        {
            foreach (GameObject go in Engine.EnumerateSubtree(this, !includeInactive))
            {
                Component c = go.GetComponent(type);
                if (c != null)
                {
                    return c;
                }
            }
            return null;
        }

        public T[] GetComponentsInChildren<T>()
        {
            return GetComponentsInChildren<T>(false);
        }

        public T[] GetComponentsInChildren<T>(bool includeInactive)
        {
            List<T> result = new List<T>();
            GetComponentsInChildren<T>(includeInactive, result);
            return result.ToArray();
        }

        private void GetComponentsInChildren<T>(bool includeInactive, List<T> result)
        {
            result.Clear();
            foreach (GameObject go in Engine.EnumerateSubtree(this, !includeInactive))
            {
                foreach (Component c in go._components)
                {
                    if (Matches(c, typeof(T)))
                    {
                        result.Add((T)(object)c);
                    }
                }
            }
        }

        public Component[] GetComponentsInChildren(Type type, bool includeInactive = false)
        {
            List<Component> result = new List<Component>();
            foreach (GameObject go in Engine.EnumerateSubtree(this, !includeInactive))
            {
                foreach (Component c in go._components)
                {
                    if (Matches(c, type))
                    {
                        result.Add(c);
                    }
                }
            }
            return result.ToArray();
        }

        public T GetComponentInParent<T>()
        {
            return (T)(object)GetComponentInParent(typeof(T), false);
        }

        public T GetComponentInParent<T>(bool includeInactive)
        {
            return (T)(object)GetComponentInParent(typeof(T), includeInactive);
        }

        public Component GetComponentInParent(Type type, bool includeInactive = false)
        {
            for (Transform t = _transform; t != null; t = t._parent)
            {
                if (!includeInactive && !t._gameObject.activeInHierarchy)
                {
                    continue;
                }
                Component c = t._gameObject.GetComponent(type);
                if (c != null)
                {
                    return c;
                }
            }
            return null;
        }

        #endregion

        #region SendMessage
        public void SendMessage(string methodName)
        {
            SendMessage(methodName, null, SendMessageOptions.RequireReceiver);
        }

        public void SendMessage(string methodName, object value)
        {
            SendMessage(methodName, value, SendMessageOptions.RequireReceiver);
        }

        public void SendMessage(string methodName, SendMessageOptions options)
        {
            SendMessage(methodName, null, options);
        }

        /// <summary>Calls the method on every MonoBehaviour of this object (disabled ones too, not when the
        /// object is inactive), with the value when the method takes one parameter.</summary>
        public void SendMessage(string methodName, object value, SendMessageOptions options)
        {
            bool bReceived = false;
            if (activeInHierarchy)
            {
                foreach (Component c in _components.ToArray())
                {
                    MonoBehaviour behaviour = c as MonoBehaviour;
                    if (behaviour != null && !behaviour._bDestroyed && Engine.InvokeMessage(behaviour, methodName, value))
                    {
                        bReceived = true;
                    }
                }
            }
            if (!bReceived && options == SendMessageOptions.RequireReceiver)
            {
                Engine.LogError("SendMessage " + methodName + " has no receiver!");
            }
        }

        #endregion
    }
}
