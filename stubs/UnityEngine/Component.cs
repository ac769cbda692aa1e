// Stand-in for the Unity engine: Component, a part attached to a GameObject. Forwards transform, name, tag,
// GetComponent* and SendMessage to its GameObject, as Unity does.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Component : Object
    {
        #region Fields
        /// <summary>
        /// In Unity a component always has the GameObject it was added to. Here this field can be
        /// null. Then transform gives null and name is kept on the component itself, while tag,
        /// CompareTag, every GetComponent* and SendMessage throw NullReferenceException.
        /// </summary>
        internal GameObject _gameObject;
        #endregion

        #region Properties
        public GameObject gameObject
        {
            get { return _gameObject; }
        }

        public Transform transform
        {
            get { return _gameObject == null ? null : _gameObject.transform; }
        }

        public override string name
        {
            get { return _gameObject == null ? base.name : _gameObject.name; }
            set
            {
                if (_gameObject == null)
                {
                    base.name = value;
                }
                else
                {
                    _gameObject.name = value;
                }
            }
        }

        public string tag
        {
            get { return _gameObject.tag; }
            set { _gameObject.tag = value; }
        }

        public bool CompareTag(string tag)
        {
            return _gameObject.CompareTag(tag);
        }
        #endregion

        #region GetComponent
        public T GetComponent<T>()
        {
            return _gameObject.GetComponent<T>();
        }

        public Component GetComponent(Type type)
        {
            return _gameObject.GetComponent(type);
        }

        public Component GetComponent(string type)
        {
            return _gameObject.GetComponent(type);
        }

        public T[] GetComponents<T>()
        {
            return _gameObject.GetComponents<T>();
        }

        public Component[] GetComponents(Type type)
        {
            return _gameObject.GetComponents(type);
        }

        public T GetComponentInChildren<T>()
        {
            return _gameObject.GetComponentInChildren<T>(false);
        }

        public T GetComponentInChildren<T>(bool includeInactive)
        {
            return _gameObject.GetComponentInChildren<T>(includeInactive);
        }

        public Component GetComponentInChildren(Type type)
        {
            return _gameObject.GetComponentInChildren(type, false);
        }

        public Component GetComponentInChildren(Type type, bool includeInactive)
        {
            return _gameObject.GetComponentInChildren(type, includeInactive);
        }

        public T[] GetComponentsInChildren<T>()
        {
            return _gameObject.GetComponentsInChildren<T>(false);
        }

        public T[] GetComponentsInChildren<T>(bool includeInactive)
        {
            return _gameObject.GetComponentsInChildren<T>(includeInactive);
        }

        public Component[] GetComponentsInChildren(Type type, bool includeInactive = false)
        {
            return _gameObject.GetComponentsInChildren(type, includeInactive);
        }

        public T GetComponentInParent<T>()
        {
            return _gameObject.GetComponentInParent<T>(false);
        }

        public T GetComponentInParent<T>(bool includeInactive)
        {
            return _gameObject.GetComponentInParent<T>(includeInactive);
        }

        public Component GetComponentInParent(Type type)
        {
            return _gameObject.GetComponentInParent(type, false);
        }

        #endregion

        #region SendMessage
        public void SendMessage(string methodName)
        {
            _gameObject.SendMessage(methodName, null, SendMessageOptions.RequireReceiver);
        }

        public void SendMessage(string methodName, object value)
        {
            _gameObject.SendMessage(methodName, value, SendMessageOptions.RequireReceiver);
        }

        public void SendMessage(string methodName, SendMessageOptions options)
        {
            _gameObject.SendMessage(methodName, null, options);
        }

        public void SendMessage(string methodName, object value, SendMessageOptions options)
        {
            _gameObject.SendMessage(methodName, value, options);
        }

        #endregion
    }
}
