/*
 * Runs the drop zone that holds one player's hero card and the hero avatar built from it. Each
 * instance registers itself by Player in a static dictionary on Awake, and the static methods use
 * it to run the intro and moving-to-socket animations on every registered hero. The first card
 * added initiates the hero: it stores HeroCard, sets the avatar sprite and runs callbacks queued
 * through AddOnNextInitiated. Hover, press, click and drag input is forwarded to HeroCard and the
 * owner's ActiveHeroSocket, and BUsedAbility blocks clicks and drags once set.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace ZalteNia {
    public class UserActiveHero : DropZone, IUserActiveHero {
        [SerializeField] private SpriteRenderer _spriteRenderer_avatar;
        [SerializeField] private MeshRenderer mesh_frame;

        [SerializeField] private GameObject _glowGameObject;
        [SerializeField] private GameObject _blackCover;
        [SerializeField] private GameObject _hoverViaNetworkGlowGameObject;
        /// <summary>
        /// Holds the long-press coroutine started on press, so that release or drag-out can stop it
        /// before it hovers.
        /// </summary>
        private Coroutine _waitForLongPressCoroutineCache;
        public GameObject GlowEffect;
        public GameObject HeroSocketEffect;

        public IGameCard HeroCard { get; set; }
        /// <summary>
        /// GameCard form of HeroCard, set in Initiate; the drag handlers use it only when it is
        /// non-null.
        /// </summary>
        private GameCard HeroCardMB;

        public bool BUsedAbility { get; set; }

        /// <summary>
        /// Callbacks queued before the first Initiate; once _bInitiated is true, AddOnNextInitiated
        /// runs new actions at once instead.
        /// </summary>
        private Action _onNextInitiated = null;
        private bool _bInitiated = false;

        /// <summary>
        /// Shared by all instances, with one hero per owner; an Awake for an owner already present
        /// replaces the earlier entry.
        /// </summary>
        private static Dictionary<UserObject.Owner, UserActiveHero> _dictionary = new Dictionary<UserObject.Owner, UserActiveHero>();
            
        private Animation _animation;

        protected override void Awake() {
            base.Awake();
            _animation = GetComponent<Animation>();
            _dictionary[Player] = this;
        }

        protected override void Start() {
            base.Start();
            // Added to the enlarged-card camera here and removed by the moving-to-socket chain.
            EnlargedCardCamera.AddGameObject(gameObject);
        }

        public void HoverViaNetwork(bool bHover_)
        {
            _hoverViaNetworkGlowGameObject.SetActiveSafe(bHover_);
        }

        public void AddOnNextInitiated(Action action_) {
            if (_bInitiated) {
                if (action_ != null) {
                    action_();
                }
            }
            else {
                _onNextInitiated += action_;
            }
        }

        /// <summary>
        /// Smoothing and grid flags from the caller are ignored: the base call gets bSmooth_ false
        /// and default true for the rest. Only the first card reaches Initiate, since Initiate sets
        /// _bInitiated.
        /// </summary>
        public override void AddCard(IGameCard card_, bool bSmooth_ = true, bool bIncludeZ_ = true, bool bUpdateGrid_ = true) {
            base.AddCard(card_, false);
            if (!_bInitiated) {
                Initiate(card_);
            }
        }

        /// <summary>
        /// Only Player2's chain carries onFinish_, so the caller's callback runs once. Every other hero
        /// gets a chain of its own.
        /// </summary>
        public static void PlayMovingToSocketAnimations(Action onFinish_) {
            if (!TutorialManager.InTutorialMode && !GameManager.BSpectateMode) {
                SoundsManager.PlayMovingToSocketAnimationSound();
            }
            foreach (var activeHero in _dictionary.Values) {
                if (activeHero.IsValid("74 activeHero_")) {
                    // Starts as the caller's callback only for Player2; every other owner's chain
                    // starts empty.
                    Action heroOnFinish_ = onFinish_;
                    if (activeHero.Player != UserObject.Owner.Player2) {
                        heroOnFinish_ = null;
                    }
                    // Delegates are immutable, so this += builds a new chain per hero and leaves
                    // onFinish_ itself unchanged.
                    heroOnFinish_ += () => {
                        EnlargedCardCamera.RemoveGameObject(activeHero.gameObject); // changing parent messes with camera culling system so we add it to the RemoveGameObject
                    };
                    // A hero that is not active and enabled gets no coroutine, so its chain,
                    // including Player2's onFinish_, does not run.
                    if (activeHero.isActiveAndEnabled) {
                        activeHero.StartCoroutine(activeHero.PlayMovingToSocketAnimation(heroOnFinish_));
                    }
                }
                else if (activeHero.Player == UserObject.Owner.Player2) {
                    if (onFinish_ != null) {
                        onFinish_();
                    }
                }
            }
        }

        /// <summary>
        /// Plays the owner's intro clip, waits for it, then hands the hero to the socket's screwing
        /// animation with onFinish_. Whenever the animation, a matching state or the socket is
        /// missing, safeRoutine_ places the hero directly and finishes instead.
        /// </summary>
        private IEnumerator PlayMovingToSocketAnimation(Action onFinish_) {
            ActiveHeroSocket activeHeroSocket_ = ActiveHeroSocket.Get(Player);

            // Fallback placement: under the socket's parent at local zero, or, with no socket, at
            // a fixed world point whose y is 4.5 for the opponent and -4.5 for the local player;
            // then UI layer and onFinish_.
            Action safeRoutine_ = () => {
                if (activeHeroSocket_.IsValid("110 activeHeroSocket_")) {
                    transform.parent = activeHeroSocket_.transform.parent;
                    transform.localPosition = Vector3.zero;
                }
                else {
                    transform.position = new Vector3(6.952001f, !this.IsMine() ? 4.5f : -4.5f);
                }
                gameObject.SetLayer("UI");
                if (onFinish_ != null) {
                    onFinish_();
                }
            };

            if (_animation.IsNull("106 _animation")) {
                safeRoutine_();
                yield break;
            }           
            // Picks the state whose name contains "Opponent" or "Self"; if several match, the last
            // one enumerated wins.
            string searchFor_ = !this.IsMine() ? "Opponent" : "Self";
            AnimationState animationState_ = null;
            foreach (AnimationState tempState_ in _animation) {
                if (tempState_.name.Contains(searchFor_)) {
                    animationState_ = tempState_;
                }
            }
            
            if (animationState_.IsNull("131 animationState_")) {
                safeRoutine_();
                yield break;
            }

            if (TutorialManager.InTutorialMode || GameManager.BSpectateMode) // If we don't skip then tutorial will freeze for some reason (don't know why). It's ok to skip
            {
                animationState_.SnapToEnd();
            }
             _animation.clip = animationState_.clip;
             _animation.Play();

        // For the Barrymore hero a smoke trail plays and the avatar sprite and frame are hidden
        // while the clip runs; they are shown again after the wait.
        if (HeroCard.Get<IGameCard, bool>("164", x => x.ID == GameCardID.CardBarrymore)) {
            StartSmokeTrail();
            _spriteRenderer_avatar.Do("167", x => x.enabled = false);
            mesh_frame.Do("168", x => x.enabled = false);
        }

            // The wait ends when the clip stops or after more than 10 seconds of accumulated
            // deltaTime; at 60 fps that cap is roughly 600 frames.
            float safeTimer_ = 0f;
            while (_animation.IsPlaying(animationState_.name)) {
                if (safeTimer_ > 10f) {
                    RWDebug.LogError("115 safeTimer_ was used!");
                    break;
                }
                safeTimer_ += Time.deltaTime; 
                yield return null;
            }
            
            // The socket is checked again because it may have gone during the wait.
            if(activeHeroSocket_.IsNull("125 activeHeroSocket_")) {
                safeRoutine_();
                yield break;
            }
            // Appended after the existing chain, so the UI layer is set after the camera removal
            // and the caller's callback run.
            onFinish_ += () => {
                gameObject.SetLayer("UI");
            };

            if (HeroCard.Get<IGameCard, bool>("196", x => x.ID == GameCardID.CardBarrymore)) {
                _spriteRenderer_avatar.Do("198", x => x.enabled = true);
                mesh_frame.Do("199", x => x.enabled = true);
            }
            // Unlike the fallback, local position is not zeroed here; placement is left to the
            // screwing animation.
            transform.parent = activeHeroSocket_.transform.parent;
            activeHeroSocket_.PlayScrewingAnimation(onFinish_);
            
            // Outside tutorial and spectate mode the board shakes and the socket effect spawns; it
            // is destroyed after its first child's particle duration plus max start lifetime plus
            // 1 second, e.g. 2 + 1.5 + 1 = 4.5 s. Any exception is logged, not rethrown.
            if (!TutorialManager.InTutorialMode && !GameManager.BSpectateMode) {
                try {
                    if(HeroSocketEffect != null) {
                        GameActions.ShakeBoard(0.2f, 0.17f, 0.1f, 0.004f, 0.1f);
                        GameObject socketEffect = Instantiate(HeroSocketEffect, this.transform);
                        Destroy(socketEffect, socketEffect.transform.GetChild(0).GetComponent<ParticleSystem>().main.duration + socketEffect.transform.GetChild(0).GetComponent<ParticleSystem>().main.startLifetime.constantMax + 1);
                    }
                    else {
                        Debug.Log("Hero Socket FX missing in inspector.");
                    }
                }
                catch (Exception e) {
                    RWDebug.LogError("205 " + e);
                }
            }
        }

        /// <summary>
        /// A null card returns before _bInitiated is set, so queued callbacks stay pending for a
        /// later card. The sprite is set only when the card casts to GameCard; queued callbacks run
        /// once and are cleared.
        /// </summary>
        public void Initiate(IGameCard card_) {
            if (card_.IsNull("1")) {
                return;
            }
            HeroCard = card_;
            HeroCardMB = card_.Cast<GameCard>("214");
            
            if (HeroCardMB) {
                Sprite sprite_ = HeroCardMB.GetProperAvatarSprite();
                _spriteRenderer_avatar.Do("217", x => x.sprite = sprite_);
            }

            if (_onNextInitiated != null) {
                _onNextInitiated();
                _onNextInitiated = null;
            }
            _bInitiated = true;
        }

        /// <summary>
        /// On mobile a drag-out acts as a release (long-press stopped, hover off); on desktop it
        /// just unhovers.
        /// </summary>
        private void OnDragOut(GameObject draggedObject_) {
            if (GameManager.BSpectateMode)
                return;
            if (!GameManager.IsValid)
                return;
            if (!GameManager.Me.BGameHasBegan)
                return;

            if (RWUtils.IsMobile) {
                if (!BCanBeHoveredInMobile) {
                    return;
                }
                OnPress(false);
            }
            else {
                Hover(false);
            }
        }

        /// <summary>
        /// False while the local player's hand is enlarged for mobile, which blocks hover, press
        /// and drag on the hero there.
        /// </summary>
        private bool BCanBeHoveredInMobile {
            get {
                return !OwnerTools.GetHandMB(RWNetworkManager.GetMyPlayer()).IsEnlargedForMobile;
            }
        }

        /// <summary>
        /// Desktop returns at once; on mobile a press hovers only after a 0.1 s hold, and release
        /// cancels the wait and unhovers.
        /// </summary>
        private void OnPress(bool isPressed) {
            if (RWUtils.IsDesktop) {
                return;
            }

            if (!BCanBeHoveredInMobile) {
                return;
            }

            if (isPressed) {
                _waitForLongPressCoroutineCache = StartCoroutine(WaitForLongPress());
            }
            else {
                this.Stop(_waitForLongPressCoroutineCache); // this is run on hover leave on mobile so it's anticipated that there can be an &null error
                Hover(false);
            }
        }

        private IEnumerator WaitForLongPress() {
            yield return CoroutinesYieldsCollection.GetForDuration(0.1f);
            Hover(true);
        }

        private void OnHover(bool isOver) {
            if (RWUtils.IsMobile) {
                return;
            }

            Hover(isOver);
        }

        /// <summary>
        /// The socket's hover state follows only when the hero card's own Hover returns true.
        /// </summary>
        public void Hover(bool isOver) {
            if (!GameManager.Me.BGameHasBegan) {
                return;
            }

            if (CardDragDropBase.CurrentlyDragged != null) {
                return;
            }

            if (!HeroCard.Cast<GameCard>("285").Get(x => x.Hover(isOver))) {
                return;
            }
            ActiveHeroSocket.Get(Player).Do("286", x => x.SetHovered(isOver));
        }
        
        /// <summary>
        /// On mobile a click only collapses an enlarged hand and never plays the hero. On desktop
        /// an unused, draggable hero is played through PlayCardOnBothSides, and the pass button is
        /// disabled when that returns true.
        /// </summary>
        public void OnClick() {
            if(GameManager.BSpectateMode)
                return;
            if (!GameManager.IsValid)
                return;
            if (!GameManager.Me.BGameHasBegan)
                return;
            if (HeroCard.IsNull("227 HeroCard")) {
                return;
            }

            if (RWUtils.IsMobile) {
                UserHand l_hand = OwnerTools.GetHandMB(RWUtils.Me);
                if (l_hand.IsEnlargedForMobile) {
                    l_hand.EnlargeHandForMobile(false);
                }

                return;
            }

            if (BUsedAbility) {
                RWDebug.Log("ActiveHero.OnClick: Hero was already used!");
                return;
            }

            if (HeroCard.IsMB("242 HeroCard")) 
            {
                GameCard l_gameCard = (GameCard)HeroCard;
                if (!l_gameCard.GetCanBeDragged()) {
                    return;
                }
                if(HeroCard.PlayCardOnBothSides(false)) {
                    PassButton.DisableForCardDragging(true);
                }
            }
        }

        /// <summary>
        /// Only the local owner's unused hero starts a drag, which is simulated on the hero card;
        /// OnDrag then forwards each delta to it.
        /// </summary>
        private void OnDragStart() {
            if(GameManager.BSpectateMode)
                return;
            if (!GameManager.IsValid)
                return;
            if (!GameManager.Me.BGameHasBegan)
                return;
            if (HeroCard.IsNull("246 HeroCard")) {
                return;
            }

            if (!this.IsMine()) {
                return;
            }

            if (BUsedAbility) {
                RWDebug.Log("ActiveHero.OnDragStart: Hero was already used!");
                return;
            }

            if (RWUtils.IsMobile && !BCanBeHoveredInMobile) {
                return;
            }

            if(HeroCardMB) {
                HeroCardMB.SimulateDrag(false);
            }
        }

        private void OnDrag(Vector2 delta_) {
            if(HeroCardMB) {
                HeroCardMB.OnDrag(delta_);
            }
        }

        public void SetGlowActive(bool bActive_) {
            _glowGameObject.SetActiveSafe(bActive_);
        }

        public void SetUsed() {
            BUsedAbility = true;
            RefreshAvatarAppearance();
        }

        /// <summary>
        /// A hero whose ability is a permanent passive keeps its cover as it is; otherwise the
        /// black cover shows exactly when BUsedAbility is true.
        /// </summary>
        public void RefreshAvatarAppearance() {
            if (HeroCard.IsValid("277 HeroCard")) {
                if (HeroCard.MyAbility != null && HeroCard.MyAbility.IsPermanentPassive)
                    return;
                else
                    _blackCover.SetActive(BUsedAbility);
            }
        }

        /// <summary>
        /// Skipped in tutorial and spectate mode; otherwise every registered hero plays its intro
        /// clip.
        /// </summary>
        public static void StartAnimations() {
            if (!TutorialManager.InTutorialMode && !GameManager.BSpectateMode) {
                foreach (var activeHero in _dictionary.Values) {
                    activeHero.StartAnimation();
                }
            }
        }

        /// <summary>
        /// Mobile and desktop use different intro clips.
        /// </summary>
        private void StartAnimation() {
            if (RWUtils.IsMobile) {
                _animation.Play("ActiveHeroBeginning_Mobile");
                try {
                if(GlowEffect != null) {
                }
                else {
                    Debug.Log("Glow FX missing in inspector.");
                    }
                }
                catch (Exception e) {
                    RWDebug.LogError("414 " + e);
                }
            }
            else {
                _animation.Play("ActiveHeroBeginning");
                try {
                if(GlowEffect != null) {
                }
                else {
                    Debug.Log("Glow FX missing in inspector.");
                    }
                }
                catch (Exception e) {
                    RWDebug.LogError("435 " + e);
                    }
                }
        }

        /// <summary>
        /// Loads the smoke prefab from the global VFX bundle, parents it to the hero and destroys
        /// it after particle duration plus max start lifetime plus 1 second; failures are logged.
        /// </summary>
        private void StartSmokeTrail() {
            try {
                GameObject prefab = StorageManager.GetPrefab("vfx_ActiveHero_Smoke_v1", RWAssetBundle.Type.GlobalVfx);
                if (prefab != null) {
                    GameObject smokeTrailEffect = Instantiate(prefab, transform);
                    ParticleSystem particleSystem = smokeTrailEffect.transform.GetChild(0).GetComponent<ParticleSystem>();
                    
                    Destroy(smokeTrailEffect, particleSystem.main.duration + particleSystem.main.startLifetime.constantMax + 1);
                } else {
                    Debug.Log("Smoke Trail Effect missing in inspector.");
                }
            }
            catch (Exception e) {
                RWDebug.LogError("414 " + e);
            }
        }
    }
}
