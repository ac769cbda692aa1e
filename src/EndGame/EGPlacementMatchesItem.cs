/*
 * One slot in the row of placement matches. SetState shows the marker object for a match result
 * and hides the other three. ActiveteVFX separately turns on the matching burst effect, so a
 * caller can set the state and play the effect at different times. Animations are chosen by index
 * from the names collected in Awake, and Start plays the first one.
 */
namespace EndGame
{
    using System.Collections.Generic;
    using UnityEngine;

    public class EGPlacementMatchesItem : MonoBehaviour
    {
        [SerializeField] private GameObject _inQueue;
        [SerializeField] private GameObject _won;
        [SerializeField] private GameObject _lost;
        [SerializeField] private GameObject _draw;
        [SerializeField] private GameObject _vfxWon;
        [SerializeField] private GameObject _vfxLost;
        [SerializeField] private GameObject _vfxDraw;
        private EGPlacementState _state;
        private Animation anim;
        private List<string> animNames = new List<string>();

        private void Awake()
        {
            // Runs before Start, so the name list is filled before Start plays index 0.
            anim = GetComponent<Animation>();
            animNames = RWUtils.GetAnimationsNames(anim);
        }

        private void Start()
        {
            RWUtils.RWPlay(anim, animNames, 0);
        }
        
        public void SetState(EGPlacementState state_)
        {
            // Each marker is driven by its own equality test, so any state outside the four cases
            // hides all of them.
            RWUtils.SetActiveWithLog(_inQueue, state_ == EGPlacementState.InQueue, "1");
            RWUtils.SetActiveWithLog(_won, state_ == EGPlacementState.Won, "2");
            RWUtils.SetActiveWithLog(_lost, state_ == EGPlacementState.Lost, "3");
            RWUtils.SetActiveWithLog(_draw, state_ == EGPlacementState.Draw, "4");
        }
        
        /// <summary>
        /// Only switches effects on. InQueue and any unlisted state do nothing, and this method
        /// never turns an effect off.
        /// </summary>
        public void ActiveteVFX(EGPlacementState state_)
        {
            switch(state_)
            {
                case EGPlacementState.InQueue:
                    break;
                case EGPlacementState.Won:
                    RWUtils.SetActiveWithLog(_vfxWon, true, "5");
                    break;
                case EGPlacementState.Lost:
                    RWUtils.SetActiveWithLog(_vfxLost, true, "6");
                    break;
                case EGPlacementState.Draw:
                    RWUtils.SetActiveWithLog(_vfxDraw, true, "7");
                    break;
            }
        }

        /// <summary>
        /// The index is a position in animNames, in the order RWUtils.GetAnimationsNames returned
        /// them.
        /// </summary>
        public void PlayAnimation(int index = 0)
        {
            RWUtils.RWPlay(anim, animNames, index);
        }
    }
}
