/*
 * Registers each socket by owner in a static map during Awake so other code can fetch it with Get.
 * It toggles normal and hover meshes and plays a rotation tween. A callback fires after the
 * tween's duration, or at once in tutorial mode, where the rotation is reset instead.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using Game;

namespace Game
{
    public class ActiveHeroSocket : UserSceneObject
    {
        /// <summary>
        /// A later socket with the same owner overwrites the earlier entry.
        /// </summary>
        private static Dictionary<UserObject.Owner, ActiveHeroSocket> _dictionary = new Dictionary<UserObject.Owner, ActiveHeroSocket>();

        private TweenRotation _tweenRotation;

        [SerializeField]
        private MeshRenderer _mesh_normal;

        [SerializeField]
        private MeshRenderer _mesh_hover;


        protected override void Awake()
        {
            base.Awake();

            _tweenRotation = this.GetComponent<TweenRotation>();

            _dictionary[Player] = this;
        }

        public static ActiveHeroSocket Get(UserObject.Owner player_)
        {
            if (!_dictionary.ContainsKey(player_))
            {
                RWDebug.LogError("ActiveHeroSocket.Get: " + player_ + " doesn't exist in the dictionary");
                return null;
            }

            return _dictionary[player_];
        }

        public void SetHovered(bool b_hovered)
        {
            // Exactly one of the two meshes is visible at any time.
            _mesh_normal.enabled = !b_hovered;
            _mesh_hover.enabled = b_hovered;
        }

        public void PlayScrewingAnimation(Action onFinish_)
        {
            if (TutorialManager.InTutorialMode)
            {
                if (onFinish_ != null)
                    onFinish_.Invoke();

                transform.localRotation = Quaternion.identity;
            }
            else
            {
                // The callback is timed by the tween's duration, not by the tween reporting
                // completion.
                if (onFinish_ != null)
                    RWUtils.SetTimer(this, onFinish_, _tweenRotation.duration);

                this._tweenRotation.PlayForward();
            }
        }
    }
}
