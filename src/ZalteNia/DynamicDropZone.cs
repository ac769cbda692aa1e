/*
 * Runs a drop zone whose card panel opens and closes like a window, driven by a TweenWindow on the
 * same object. Awake caches the TweenWindow, and Start hides the content one frame after the base
 * registers the zone. Open adds the object to the menus camera, wakes the cards, shows the content
 * and plays the show tween a frame later. Close hides the cards and, once the hide tween ends or
 * at once without one, removes the object from the camera, deactivates the content and fires
 * OnNextHideFinish.
 */
using System;
using UnityEngine;

namespace ZalteNia {
    public class DynamicDropZone : DropZone {
        protected TweenWindow _tweenWindow;
        protected Vector3 _showPosition = default(Vector3);
        [SerializeField] private GameObject _content;
        protected bool _isLocalPosition;
        /// <summary>
        /// One-shot callback: the next Close invokes it after its cleanup and then sets it to null,
        /// so later closes do not run it again.
        /// </summary>
        public Action OnNextHideFinish;

        protected override void Awake() {
            base.Awake();
            _tweenWindow = GetComponent<TweenWindow>();
        }

        protected override void Start() {
            base.Start();
            // The content panel starts hidden; deactivation is deferred by one frame, after
            // base.Start has already put the zone into AllDropZonesInGame.
            this.ExecuteNextFrame(() => {
                if (_content != null) {
                    _content.SetActive(false);
                }
            });
        }

        /// <summary>
        /// Only valid cards that pass IsMB are activated, unglowed and set to Normal; other entries
        /// in Cards are left untouched.
        /// </summary>
        public virtual void Open() {
            MenusCamera.AddGameObject(gameObject);
            foreach (var card in Cards) {
                if (card.IsValid("48 iCard_") && card.IsMB("50 iCard_")) {
                    GameCard l_card = card as GameCard;
                    l_card.SetCardActive(true);
                    l_card.ShowGlow(false);
                    l_card.SetState(GameCard.State.Normal);
                }
            }
            RefreshAppearance();
            _content.SetActiveWithLog(true, "61");
            // The show tween is deferred a frame on the GameManager's coroutine host, so it starts
            // after the content was activated; _showPosition and _isLocalPosition are passed as
            // they stand.
            GameManager.GetMBForRealGameCoroutines().ExecuteNextFrame(() => {
                if (_tweenWindow.IsValid("81 _tweenWindow")) {
                    _tweenWindow.Show(_showPosition, _isLocalPosition);
                }
            });
        }

        /// <summary>
        /// The per-card refresh also waits one frame and then walks whatever Cards holds at that
        /// moment.
        /// </summary>
        protected virtual void RefreshAppearance() {
            this.ExecuteNextFrame(() => {
                foreach (var card in Cards) {
                    card.Cast<GameCard>("1").Do(x => {
                        x.RefreshTextMeshComponents();
                        x.FitScaleInsideDropZone(false);
                        x.SetState(GameCard.State.Normal);
                    });
                }
            });
        }

        /// <summary>
        /// show_ true gives the show duration and false the hide duration; with no TweenWindow it
        /// logs and returns 0.
        /// </summary>
        public float GetShowHideDuration(bool show_) {
            if (_tweenWindow == null) {
                RWDebug.LogError("DynamicDropZone.GetShowHideDuration: _weenWindow is null!");
                return 0f;
            }

            return !show_ ? _tweenWindow.GetHideDuration() : _tweenWindow.GetShowDuration();
        }

        public virtual void Close() {
            foreach (var card in Cards) {
                if (card.IsValid("95 iCard_") && card.IsMB("97 iCard_")) {
                    GameCard l_card = card as GameCard;
                    l_card.SetCardActive(false);
                    l_card.SetState(GameCard.State.NormalHidden);
                }
            }
            // Both branches do the same cleanup; with a tween it waits for the hide-finished
            // callback, so the content stays visible until the tween ends.
            if (_tweenWindow.IsValid("106 _tweenWindow")) {
                _tweenWindow.Hide(null, () => {
                    MenusCamera.RemoveGameObject(gameObject);
                    _content.SetActiveSafe(false);
                    if (OnNextHideFinish != null) {
                        OnNextHideFinish();
                        OnNextHideFinish = null;
                    }
                });
            }
            else {
                MenusCamera.RemoveGameObject(gameObject);
                _content.SetActiveSafe(false);
                if (OnNextHideFinish != null) {
                    OnNextHideFinish();
                    OnNextHideFinish = null;
                }
            }
        }
    }
}
