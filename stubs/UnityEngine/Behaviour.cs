// Stand-in for the Unity engine: Behaviour, a component that can be enabled and disabled. For a MonoBehaviour,
// switching enabled calls OnEnable/OnDisable when its GameObject is active, as Unity does.
namespace UnityEngine
{
    public class Behaviour : Component
    {
        #region Fields
        internal bool _bEnabled = true;
        #endregion

        #region Properties
        public bool enabled
        {
            get { return _bEnabled; }
            set
            {
                if (_bEnabled == value)
                {
                    return;
                }
                _bEnabled = value;
                MonoBehaviour behaviour = this as MonoBehaviour;
                if (behaviour != null && !_bDestroyed)
                {
                    Engine.OnBehaviourEnabledChanged(behaviour);
                }
            }
        }

        public bool isActiveAndEnabled
        {
            get { return _bEnabled && _gameObject != null && _gameObject.activeInHierarchy; }
        }
        #endregion
    }
}
