/*
 * Shows a drop zone as a pop-up window. Open activates its cards and content and slides the window
 * in with a TweenWindow one frame later. Close hides the cards and, once the hide tween ends,
 * removes the object from MenusCamera, deactivates the content and fires OnNextHideFinish once.
 * The content starts hidden one frame after Start. Open adds the object to MenusCamera and only
 * Close removes it.
 */
using UnityEngine;
using System;

namespace Game
{
    public class DynamicDropZone : DropZone // Start of DynamicDropZone
    {
        protected TweenWindow _tweenWindow;
        /// <summary>
        /// Passed with _isLocalPosition to TweenWindow.Show; both keep their defaults (origin,
        /// false) unless a subclass sets them.
        /// </summary>
        protected Vector3 _showPosition = new Vector3();

        [SerializeField]
        private GameObject _content;
        protected bool _isLocalPosition;

        /// <summary>
        /// One-shot callback, cleared right after it runs, so it must be assigned again before each
        /// Close that should trigger it.
        /// </summary>
        public System.Action OnNextHideFinish;

        protected override void Awake()
        {
            base.Awake();
            _tweenWindow = GetComponent<TweenWindow>();
        }

        protected override void Start()
        {
            base.Start();

            // Deferred one frame, so the content hides after the Start methods of this frame; the
            // null check covers an unassigned serialized field.
            RWUtils.ExecuteNextFrame(this, action_: delegate()
            {
                if(_content != null)
                {
                    _content.SetActive(false);
                }
            });
        }

        public virtual void Open()
        {
            MenusCamera.AddGameObject(gameObject);

            // reset card state and visibility
            foreach(IGameCard iCard_ in Cards)
            {
                // Open and Close touch only valid scene cards; simulation cards are skipped.
                if(iCard_.IsValid("48 iCard_") && iCard_.IsMB("50 iCard_"))
                {
                    GameCard card_ = iCard_ as GameCard;
                    card_.SetCardActive(true);
                    card_.ShowGlow(false);
                    card_.SetState(GameCard.State.Normal);
                }
            }

            RefreshCardsNames();

            if(_content.IsValid("61 _content"))
            {
                _content.SetActive(true);
            }

            // The show tween starts a frame after the content is activated and runs on the
            // real-game coroutine host rather than on this object.
            RWUtils.ExecuteNextFrame(GameManager.GetMBForRealGameCoroutines(), delegate()
            {
                if(_tweenWindow.IsValid("81 _tweenWindow"))
                {
                    _tweenWindow.Show(_showPosition, _isLocalPosition);
                }
            });
        }

        public void RefreshCardsNames()
        {
            // The same refresh runs once right away and once more on the next frame.
            System.Action action_ = delegate()
            {
                foreach(IGameCard iCard_ in Cards)
                {
                    if(iCard_.IsValid("93 iCard_") && iCard_.IsMB("95 iCard_"))
                    {
                        (iCard_ as GameCard).RefreshTextMeshComponents();
                    }
                }
            };
            action_();
            RWUtils.ExecuteNextFrame(this, action_);
        }

        public float GetShowHideDuration(bool show_)
        {
            // With no TweenWindow the duration is 0 after an error log, so callers waiting on it
            // don't wait.
            if(_tweenWindow == null)
            {
                RWDebug.LogError("DynamicDropZone.GetShowHideDuration: _weenWindow is null!");
                return 0.0f;
            }

            if(!show_)
            {
                return _tweenWindow.GetHideDuration();
            }
            else
            {
                return _tweenWindow.GetShowDuration();
            }
        }

        public virtual void Close()
        {
            foreach (IGameCard iCard_ in Cards)
            {
                if (iCard_.IsValid("95 iCard_") && iCard_.IsMB("97 iCard_"))
                {
                    GameCard card_ = iCard_ as GameCard;
                    card_.SetCardActive(false);
                    card_.SetState(GameCard.State.NormalHidden);
                }
            }

            if (_tweenWindow.IsValid("106 _tweenWindow"))
            {
                // Cleanup waits for the hide tween to finish; without a TweenWindow the same
                // cleanup runs at once in the else branch.
                _tweenWindow.Hide(null /*afterDelay_*/, delegate()
                    {
                        MenusCamera.RemoveGameObject(gameObject);
                        RWUtils.SetActiveSafe(_content, false);
                        if(OnNextHideFinish != null)
                        {
                            OnNextHideFinish(); OnNextHideFinish = null;
                        }
                    }
                );
            }
            else
            {
                MenusCamera.RemoveGameObject(gameObject);
                RWUtils.SetActiveSafe(_content, false);
                if(OnNextHideFinish != null)
                {
                    OnNextHideFinish(); OnNextHideFinish = null;
                }
            }
        }
    } // End of DynamicDropZone
} // End of namespace
