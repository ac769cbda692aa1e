/*
 * Hero socket per owner: each instance registers itself in a static owner-keyed table on Awake so
 * that Get can find it. It also swaps the normal and hover meshes for hovering and runs a rotation
 * tween with an optional completion callback.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using ZalteNia;

namespace ZalteNia {
    public class ActiveHeroSocket : UserSceneObject {

        TweenRotation _tweenRotation = null;


        [SerializeField] MeshRenderer _mesh_normal  = null;
        [SerializeField] MeshRenderer _mesh_hover   = null;

        protected override void Awake() {

            base.Awake();


            _tweenRotation                  = GetComponent<TweenRotation>();


            // Keyed by the inherited Player owner; a second socket for the same owner replaces the
            // first.
            _dictionary[Player]             = this;

        }




        /// <summary>
        /// Logs an error and returns null when no socket has registered for that owner, as happens
        /// for callers that run before the socket's Awake.
        /// </summary>
        public static ActiveHeroSocket Get(UserObject.Owner player_) {

            if (!_dictionary.ContainsKey(player_)) {

                RWDebug.LogError("ActiveHeroSocket.Get: " + player_ + " doesn't exist in the dictionary");
                return null;
            }

            return _dictionary[player_];
        }




        static Dictionary<UserObject.Owner, ActiveHeroSocket> _dictionary = new Dictionary<UserObject.Owner, ActiveHeroSocket>();


        public void SetHovered(bool bHovered_) {

            RWUtils.SetEnabled(_mesh_normal,   !bHovered_, "35");
            RWUtils.SetEnabled(_mesh_hover,     bHovered_, "36");
        }


        /// <summary>
        /// In tutorial or spectate mode the tween is skipped: the callback runs at once and
        /// rotation snaps to identity. Otherwise the callback is timed to the tween duration rather
        /// than tied to the tween's own completion.
        /// </summary>
        public void PlayScrewingAnimation(System.Action onFinish_) {
            if (TutorialManager.InTutorialMode || GameManager.BSpectateMode) {
                if (onFinish_ != null)
                    onFinish_();

                transform.localRotation = Quaternion.identity;
            }
            else {
                if (onFinish_ != null)
                    RWUtils.SetTimer(this, onFinish_, _tweenRotation.duration);

                _tweenRotation.PlayForward();
            }
        }


    }
}
