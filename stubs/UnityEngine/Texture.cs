// Stand-in for the Unity engine: Texture, a blank picture placeholder that keeps its size (nothing is drawn).
namespace UnityEngine
{
    public class Texture : Object
    {
        #region Fields
        internal int _width;
        internal int _height;
        #endregion

        #region Properties
        public virtual int width
        {
            get { return _width; }
            set { _width = value; }
        }

        public virtual int height
        {
            get { return _height; }
            set { _height = value; }
        }
        #endregion
    }
}
