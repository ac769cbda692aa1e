// Stand-in for the Unity engine: Light, lights nothing and keeps its settings.
namespace UnityEngine
{
    /// <summary>
    /// Keeps only intensity, range and spotAngle; Unity's Light also has type, colour and shadow
    /// settings.
    /// </summary>
    public class Light : Behaviour
    {
        #region Fields
        private float _intensity = 1f;
        private float _range = 10f;
        private float _spotAngle = 30f;
        #endregion

        #region Properties
        public float intensity
        {
            get { return _intensity; }
            set { _intensity = value; }
        }

        public float range
        {
            get { return _range; }
            set { _range = value; }
        }

        public float spotAngle
        {
            get { return _spotAngle; }
            set { _spotAngle = value; }
        }
        #endregion
    }
}
