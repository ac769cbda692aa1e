// Stand-in for the Unity engine: BoxCollider, a box shape (centre and size in its own space).
namespace UnityEngine
{
    public class BoxCollider : Collider
    {
        #region Fields
        private Vector3 _center = Vector3.zero;
        private Vector3 _size = Vector3.one;
        #endregion

        #region Properties
        public Vector3 center
        {
            get { return _center; }
            set { _center = value; }
        }

        public Vector3 size
        {
            get { return _size; }
            set { _size = value; }
        }
        #endregion

        protected override Bounds LocalBounds()
        {
            return new Bounds(_center, _size);
        }
    }
}
