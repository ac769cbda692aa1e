/*
 * Scene object that shows or hides one serialized effect GameObject through
 * RWUtils.SetActiveWithLog.
 */
using UnityEngine;

namespace Game
{
    public class UserSceneEffect : UserSceneObject
    {
        [SerializeField]
        private GameObject _effect;

        public void Show(bool show_)
        {
            RWUtils.SetActiveWithLog(this._effect, show_, "13");
        }
    }
}
