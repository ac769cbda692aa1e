// Stand-in for the Unity engine: Scene, a handle on a scene that SceneManager loaded (name, build index,
// root objects).
using System.Collections.Generic;

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        #region Fields
        private readonly int _handle;
        #endregion

        internal Scene(int handle)
        {
            _handle = handle;
        }

        private SceneManager.SceneData Data
        {
            get { return SceneManager.FindSceneData(_handle); }
        }

        #region Properties
        public string name
        {
            get { return Data == null ? null : Data.Name; }
        }

        public int buildIndex
        {
            get { return Data == null ? -1 : Data.BuildIndex; }
        }

        #endregion

        #region Methods
        public bool IsValid()
        {
            return Data != null;
        }

        /// <summary>
        /// An invalid scene gives an empty array in this stub, unlike Unity, which throws an
        /// ArgumentException.
        /// </summary>
        public GameObject[] GetRootGameObjects()
        {
            List<GameObject> result = new List<GameObject>();
            if (Data != null)
            {
                foreach (Transform t in Data.Roots)
                {
                    result.Add(t.gameObject);
                }
            }
            return result.ToArray();
        }

        public static bool operator ==(Scene a, Scene b)
        {
            return a._handle == b._handle;
        }

        public static bool operator !=(Scene a, Scene b)
        {
            return a._handle != b._handle;
        }

        public override bool Equals(object other)
        {
            return other is Scene && ((Scene)other)._handle == _handle;
        }

        public override int GetHashCode()
        {
            return _handle;
        }
        #endregion
    }
}
