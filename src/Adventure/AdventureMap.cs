using UnityEngine;

namespace Adventure
{
    /// <summary>
    /// The map of an adventure tier, created by the AdventureManager in the AdventureMapPanel. It
    /// places itself and its stage marks at the current stage; the map can be dragged.
    /// </summary>
    public class AdventureMap : MapBase, IRWAutoTester
    {
        /// <summary>
        /// The tiers of the adventure, bought one after the other.
        /// </summary>
        public enum Type
        {
            TypeA,
            TypeB,
            TypeC,
            TypeD,
            TypeE,
        }

        public static AdventureMap Tester
        {
            get { return _instance as AdventureMap; }
        }

        /// <summary>
        /// Marks and position for stage_, animated from the stage before.
        /// </summary>
        public static void ShowStage(int stage_, bool bAnimate_)
        {
            if (RWUtils.IsNull(_instance, "AdventureMap instance"))
            {
                return;
            }
            SetStage(stage_, bAnimate_);
        }

        /// <summary>
        /// The auto tester drags the map to bring a reward into view.
        /// </summary>
        private void OnDrag(Vector2 delta_)
        {
            transform.localPosition += new Vector3(delta_.x, delta_.y, 0f);
        }
    }
}
