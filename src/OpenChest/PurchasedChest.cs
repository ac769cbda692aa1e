/*
 * Drives the 3D chest that the player opens in the shop. Each chest registers itself under its
 * type in a static dictionary on Awake and starts inactive. ToggleTo resets the current chest and
 * runs DropChest on the chosen one, and that chest accepts clicks only after its drop animation. A
 * click asks OpenChestManager to open the virtual good. The success callback checks the GSData
 * reply before OpenChest fills the earned card slots, plays the opening sequence and shows the
 * panel. ClickBlocker is enabled on click and released on failure, on a bad reply, or at the end
 * of the sequence outside first-chest onboarding.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using GameSparks.Core; 


namespace OpenChest
{
    public class PurchasedChest : ChestBase, IRWAutoTester
    {
        /// <summary>
        /// Members are cast to int for PlayAnimation and GetAnimationLength, so reordering them
        /// changes which animation index each one selects.
        /// </summary>
        public enum AnimationType
        {
            Hover,             
            Idle,              
            Open,              
            DroppingOnTable,   
            Shake,             
        }
        [SerializeField]
        GameObject _camera;
        [SerializeField]
        List<GameObject> _mouseHoverEffects;   
        [SerializeField]
        List<GameObject> _openEffects; 
        [SerializeField]
        GameObject _droppingDustEffectPrefab; 
        [SerializeField]
        Transform _effectsContainer;    
        [SerializeField]
        GameObject content; 

        /// <summary>
        /// One chest per type. A later Awake with the same _type replaces the earlier entry.
        /// </summary>
        static Dictionary<VirtualGood.Type, PurchasedChest> _dicitonary = new Dictionary<VirtualGood.Type, PurchasedChest>(); 

        Vector3 _defaultPosition;
        Vector3 _contentDefaultPosition;
        bool _bCanBeClicked;
        /// <summary>
        /// Shared by all chests: the type that ToggleTo dropped last, which defaults to the enum's
        /// first value. The success callback compares it with _type to ignore a reply for a chest
        /// that is no longer current.
        /// </summary>
        static VirtualGood.Type _currentType;

        public static PurchasedChest CurrentChestToOpen;
       
        [SerializeField]
        AudioClip _openSound;
        [SerializeField]
        AudioClip _droppingSound;
        [SerializeField]
        AudioClip _hoverSound;

        AudioSource _audioSource;

        protected override void Awake()
        {
            base.Awake();
            _dicitonary[_type] = this;
            _audioSource = GetComponent<AudioSource>();
            Deactivate();
            // Captured after Deactivate. Deactivating does not change the local position, so this
            // is still the resting spot that ResetPositions restores.
            _defaultPosition = transform.localPosition;
            // The content's resting local position. The hover lift tweens up from it and back to
            // it, and ResetPositions restores it.
            _contentDefaultPosition = RWUtils.Get(content, "1", x => x.transform.localPosition);
        }


        /// <summary>
        /// If _currentType is not registered, this returns before doing anything, so the requested
        /// chest is not dropped either. The old chest is reset before the new one drops, so two
        /// chests are never active together. Asking for the current type resets that chest and
        /// drops it again.
        /// </summary>
        public static void ToggleTo(VirtualGood.Type type_)
        {
            if (RWUtils.IsKeyNotValid(_dicitonary, _currentType, "38"))
                return;

            _dicitonary[_currentType].DeactivateAndReset();


            if (RWUtils.IsKeyNotValid(_dicitonary, type_, "40"))
                return;

            RWUtils.StartCoroutine(_dicitonary[type_].DropChest());
            // Updated only after the drop has started and only for a registered type, so a failed
            // lookup keeps the previous current type.
            _currentType = type_;

            CurrentChestToOpen = _dicitonary[type_];
        }

        private void OnDestroy()
        {
            if (CurrentChestToOpen == this)
                CurrentChestToOpen = null;
        }

        public IEnumerator DropChest()
        {
            Debug.Log("Dropping Chest");        
            // The world position is saved before the chest is moved out of view, and restored when
            // the drop animation starts.
            Vector3 _position = transform.position;  
            transform.position = Constants.OUT_OF_VIEW;      
            // Each activation step waits a frame before the chest reappears at its saved position.
            yield return null;
            gameObject.SetActive(true);
            yield return null;
            Debug.Log("Dropping Chest 2");
            RWUtils.SetActiveWithLog(content, true, "67");
            yield return null;

            PlayAnimation((int)AnimationType.DroppingOnTable, true);
            transform.position = _position;
            PlayDroppingSound();

            float animDuration_ = GetAnimationLength((int)AnimationType.DroppingOnTable);

            // Clicks are accepted only once the full drop animation length has passed.
            RWUtils.SetTimer(RWUtils.GetMBForCurrentScene(),
                () => { _bCanBeClicked = true; },
                animDuration_);

            // Dust plays half a second before the drop ends, and never before it starts. For
            // example, a 1.2 s animation waits 0.7 s, while a 0.3 s animation gives -0.2, which is
            // clamped to 0.
            float offset_ = animDuration_ + -0.5f;
            offset_ = Mathf.Clamp(offset_, 0, float.MaxValue);
            yield return CoroutinesYieldsCollection.GetForDuration(offset_);

            PlayDustEffect();

            // The hint hand appears after 1 s until the first chest has been opened, and after 5 s
            // afterwards.
            if (UserProfile.OnBoardingStatus < Constants.UserOnBoardingStatus.Shop_OpenedFirstChest)
            {
                ShopOpenChestHand.ShowAfterDuration(1.0f);
            }
            else
            {
                ShopOpenChestHand.ShowAfterDuration(5.0f);
            }
        }

         void DeactivateAndReset()
        {
            Deactivate(); 
            RWUtils.Do(_mouseHoverEffects, x => RWUtils.Emit(x, true));
            
            
            StopHoverEffect();
            PlayOpenEffect(false);
            // Both flags are cleared so the next drop starts unhovered and unclickable. This also
            // stops OnHover's duplicate check from swallowing the first hover after the drop.
            _bMouseIsOverMe = false;
            _bCanBeClicked = false;
            ResetPositions();
        }
         void Deactivate()
        {
            gameObject.SetActive(false);
            RWUtils.SetActiveSafe(content, false);
        }

        void ResetPositions()
        {
            transform.localPosition = _defaultPosition;
            RWUtils.Do(content, "1", x => x.transform.localPosition = _contentDefaultPosition);
        }
        
        /// <summary>
        /// Ignored until the chest is clickable. A repeated state is ignored so that repeated enter
        /// or exit events do not restart the sound and effects. On desktop the content rises 10
        /// units over 0.3 s with the Hover animation, and leaving tweens it back with Idle. The
        /// hover effects run on every platform.
        /// </summary>
        void OnHover(bool isOver)
        {
            if (!_bCanBeClicked)
                return;

            if (_bMouseIsOverMe == isOver)
                return;

            _bMouseIsOverMe = isOver;
            PlayHoverSound(isOver);

            if (RWUtils.IsDesktop)
            {
                if (isOver)
                {
                    RWUtils.TweenPositionTo(
                        RWUtils.GetTransform(content, "1"),
                        _contentDefaultPosition + Vector3.up * 10,
                        0.3f,
                        null,
                        null,
                        false
                    );

                    PlayAnimation((int)AnimationType.Hover);
                }
                else
                {
                    RWUtils.TweenPositionTo(
                        RWUtils.GetTransform(content, "2"),
                        _contentDefaultPosition,
                        0.3f,
                        null,
                        null,
                        false
                    );

                    PlayAnimation((int)AnimationType.Idle);
                }
            }

            if (isOver)
                PlayHoverEffect(true);
            else
                StopHoverEffect();
        }

        void PlayHoverSound(bool bPlay_)
        {
            if (!_audioSource)
                return;
            if (!_hoverSound)
                return;
            if (bPlay_)
            {
                _audioSource.clip = _hoverSound;
                _audioSource.Play();
            }
            else
            {
                // Stops only if the hover clip is the one loaded, so leaving the chest does not
                // cut off another clip on the same source.
                if (_audioSource.clip == _hoverSound)
                {
                    if (_audioSource.isPlaying)
                        _audioSource.Stop();
                }
            }
        }
        void PlayDroppingSound()
        {
            if (!_droppingSound)
                return;
            SoundsManager.Play(_droppingSound);
        }
        void PlayOpenSound()
        {
            if (!_openSound)
                return;
            SoundsManager.Play(_openSound);
        }

        void OnClick()
        {
            if (!_bCanBeClicked)
                return;
            // Cleared first, so further clicks are ignored while the request is pending.
            _bCanBeClicked = false;
            ShopOpenChestHand.CancelShowTimer();
            ShopOpenChestHand.Hide();

            ClickBlocker.Enabled = true;   
            if (RWUtils.IsDesktop)
                StopHoverEffect();

            // Stops any running lift tween so the content does not keep moving while the chest
            // opens.
            RWUtils.Do(RWUtils.GetComponentSafe<TweenPosition>(content), x => RWUtils.Stop(x));

            LoadingCircle.Show();

            // The type is sent by its enum name.
            OpenChestManager.OpenVirtualGood(_type.ToString(),
                OnOpenVirtualGoodSucceeded,
                OnOpenVirtualGoodFailed);

        }

        void OnOpenVirtualGoodSucceeded(GSData data_)
        {
            CurrentChestToOpen = null;
            // The loading circle hides after one second whatever the reply holds.
            RWUtils.SetTimer(1f, LoadingCircle.Hide);

            // The shown chest has changed since the click, so this reply is dropped without
            // opening anything.
            if (_currentType != _type)
                return;

            // The reply must contain data, then a "reward" object, then a "cards" id list. If any
            // of these is missing, the bad-response message is shown, which also releases
            // ClickBlocker.
            if (RWUtils.IsNull(data_, "180"))
            {
                ShowOpenVirtualGoodBadResponseMessage();
                return;
            }

            GSData reward_ = data_.GetGSData("reward");

            if (RWUtils.IsNull(reward_, "185"))
            {
                ShowOpenVirtualGoodBadResponseMessage();
                return;
            }


                List<int> cardsIds_ = reward_.GetIntList("cards");           

            if (RWUtils.IsNull(cardsIds_, "186"))
            {
                ShowOpenVirtualGoodBadResponseMessage();
                return;
            }

            // Onboarding is advanced after the coroutine starts. OpenChest reads the status only
            // after its delays, so on a first opening it sees Shop_OpenedFirstChest and shows the
            // onboarding hand.
            RWUtils.StartCoroutine(OpenChest(cardsIds_));

            if (UserProfile.OnBoardingStatus < Constants.UserOnBoardingStatus.Shop_OpenedFirstChest)
            {
                UserProfile.UpdateUserOnBoardingStatus(Constants.UserOnBoardingStatus.Shop_OpenedFirstChest);                
            }
            // Reports the received cards and the spent chest type to analytics.
            ZalteNiaAnalytics.ResourcesEvents.Source.OpenChest(cardsIds_);
            ZalteNiaAnalytics.ResourcesEvents.Sink.OpenChest(_currentType);

        }

        void OnOpenVirtualGoodFailed(string string_)
        {
            // _bCanBeClicked stays false, so this chest cannot be clicked again until ToggleTo
            // drops it again.
            CurrentChestToOpen = null;
            LoadingCircle.Hide();
            ClickBlocker.Enabled = false;
            ShowOpenVirtualGoodFailedErrorMessage();
        }

        /// <summary>
        /// Fills the EarnedCardsPanel slots in order with the returned ids, 0.1 s apart. Slots past
        /// the end of the list get -1, fail the same params check and are hidden.
        /// </summary>
        IEnumerator OpenChest(List<int> cardsIds_)
        {
            // Advances only for filled slots, so each non-null slot takes the next id in order.
            int counter_ = 0;
            WaitForSeconds delay_ = CoroutinesYieldsCollection.GetForDuration(0.1f);
            yield return delay_;
            {
                foreach (EarnedCard iCard_ in EarnedCardsPanel.Cards)
                {
                    if (RWUtils.IsNull(iCard_, "1"))
                        continue;

                    int id_ = RWUtils.Get(cardsIds_, counter_, "2", -1);
                    Card.Params params_ = Card.Params.GetCopyByID(id_);
                    iCard_.gameObject.SetActive(params_ != null);

                    if (RWUtils.IsNull(params_, "id " + id_))
                        continue;

                    iCard_.InitiateParams(params_, true);

                    // The NewCards check keeps an id from being listed twice, for example when one
                    // chest holds the same card twice. The id is added to the local profile either
                    // way.
                    if (!UserProfile.CurrentData.CardsIDs.Contains(id_) && !RWPlayer.Me.NewCards.Contains(id_))
                    {
                        RWPlayer.Me.NewCards.Add(id_);
                    }
                    UserProfile.CurrentData.AddCardIDLocally(id_);
                    counter_++;

                    // One slot is filled every 0.1 s.
                    yield return delay_;
                }
            }
            // After the last slot, the waits are 0.25 s to the open animation, 0.4 s to the sound,
            // 0.45 s to the shake, 0.25 s to the slowdown, 0.25 s to the panel and 0.25 s to the
            // restore, 1.85 s in all. WaitForSeconds runs on scaled time, so the two waits at 0.85
            // speed last about 0.29 s each in real time.
            yield return CoroutinesYieldsCollection.GetForDuration(0.25f);
            PlayAnimation((int)AnimationType.Open);

            // Decrements the count only when the type is present.
            if (RWUtils.IsKeyValid(RWPlayer.Me.VirtualGoodsAmounts, _type, "247"))
                RWPlayer.Me.VirtualGoodsAmounts[_type]--;//this is the physical amount of chesest on the shelf. (the amount the user owns is in the user profile.)

            yield return CoroutinesYieldsCollection.GetForDuration(0.4f);
            PlayOpenSound();

            yield return CoroutinesYieldsCollection.GetForDuration(0.45f);

            if (_camera != null)
                _camera.GetComponent<CameraShakeScript>().ShakeCamera(6, 0.4f);

            float slowSpeed_ = 0.85f;

            yield return CoroutinesYieldsCollection.GetForDuration(0.25f);
            // Slows down only from normal speed, and speed is restored only if it is still at the
            // slow value, so any other timeScale set in between is left alone.
            if (Time.timeScale == 1f)
                Time.timeScale = slowSpeed_;

            yield return CoroutinesYieldsCollection.GetForDuration(0.25f);

            EarnedCardsPanel.Show();

            yield return CoroutinesYieldsCollection.GetForDuration(0.25f);

            if (Time.timeScale == slowSpeed_)//just in case currentlu in pause or something
                Time.timeScale = 1.0f;

            if (_animation)
            {
                if (_animation.gameObject.activeSelf)
                {
                    _animation.gameObject.SetActive(false);//deactivate and reactivate fixes some weird bugs
                    _animation.gameObject.SetActive(true);
                }
                // The fractured chest is spawned only if the animation object is active, but bloom
                // is decreased in both cases.
                RWUtils.Do(_animation.GetComponent<SpawnFracturedChestScript>(), lSpawnScript_ =>
                {
                    if (_animation.gameObject.activeSelf)
                        lSpawnScript_.SpawnFracturedChest();

                    lSpawnScript_.DecreaseBloom();
                });
            }


            // During onboarding the hand appears after 1 s and ClickBlocker stays enabled here.
            // Otherwise the block is released after 3 s.
            if (UserProfile.OnBoardingStatus == Constants.UserOnBoardingStatus.Shop_OpenedFirstChest)
            {
                yield return CoroutinesYieldsCollection.GetForDuration(1.0f);
                EarnedCardsPanel.ActivateOnBoardingHand();

            }
            else
            {
                yield return CoroutinesYieldsCollection.GetForDuration(3.0f);
                ClickBlocker.Enabled = false;
            }
        }

        /// <summary>
        /// Does not touch ClickBlocker, because OnOpenVirtualGoodFailed has already released it.
        /// </summary>
        void ShowOpenVirtualGoodFailedErrorMessage()
        {
            string msg_ = RWUIMultilanguageManager.GetString("Scenes", "Login", "ErrorText", "ServerError");
            msg_ = RWUtils.GetOtherStringIfNullOrEmptyForMultilanguage(
                msg_,
                "Error in the server, Please try again in a few minutes",
                "251");

            GenericTextMessage.Show(msg_);
        }
        /// <summary>
        /// Uses the same localized key as the failure message and differs only in its fallback
        /// text. It releases ClickBlocker itself, because the success path has not done so.
        /// </summary>
        void ShowOpenVirtualGoodBadResponseMessage()
        {
            string msg_ = RWUIMultilanguageManager.GetString("Scenes", "Login", "ErrorText", "ServerError");
            msg_ = RWUtils.GetOtherStringIfNullOrEmptyForMultilanguage(
                msg_,
                "Error in the server, Please contact the support.",
                "251");
            ClickBlocker.Enabled = false;
            GenericTextMessage.Show(msg_);
        }
       

        void PlayOpenEffect(bool bPlay_)
        {
            PlayListEffect(_openEffects, bPlay_);

        }

        /// <summary>
        /// Returns while the chest is inactive, because a coroutine cannot be started on an
        /// inactive object. Otherwise each hover effect shrinks away through Rescale.
        /// </summary>
        void StopHoverEffect()
        {
            if (!isActiveAndEnabled)
                return;

            RWUtils.Do(_mouseHoverEffects, "1", lEffects_ =>
            {
                for (int i = 0; i < lEffects_.Count; i++)
                {
                    RWUtils.Do(RWUtils.Get(lEffects_, i, string.Empty + i, null), x =>
                          StartCoroutine(Rescale(x, 0.1f, 1.0025f)));//looks nice
                }
            });

           
        }
        void PlayHoverEffect(bool bPlay_)
        {


            // Scales are reset to one before the effects are activated, because Rescale leaves
            // them shrunk.
            RWUtils.Do(_mouseHoverEffects, "1", lEffects_ =>
             {
                 for (int i = 0; i < lEffects_.Count; i++)
                 {
                     RWUtils.Do(
                         RWUtils.Get(lEffects_, i, string.Empty + i, null),
                         x => x.transform.localScale = Vector3.one);
                 }
                 PlayListEffect(lEffects_, bPlay_);
             });

           

        }
        void PlayListEffect(List<GameObject> effects_, bool bPlay_)
        {
            effects_.ForEach(x => RWUtils.SetActiveSafe(x, bPlay_));
        }



        void PlayDustEffect()
        {
            RWUtils.Spawn(_droppingDustEffectPrefab, _effectsContainer, 3f, string.Empty);
        }

        /// <summary>
        /// Shrinks all axes equally every 0.01 s until x is at or below 0, then deactivates the
        /// object. The step grows by the multiplier while half of x is at least the step. For
        /// example, from scale 1 with step 0.1, 0.5 ≥ 0.1 raises the step to 0.10025 and x falls to
        /// about 0.9. The last step can push the scale below zero before deactivation.
        /// </summary>
        IEnumerator Rescale(GameObject go_, float rescaleAmount, float rescaleMultiplier)
        {
            if (RWUtils.IsNull(go_, "1"))
                yield break;
            
            Vector3 scale_ = go_.transform.localScale;
            WaitForSeconds wait_ = new WaitForSeconds(0.01f);

            while (scale_.x > 0)
            {
                if (scale_.x / 2f >= rescaleAmount)
                    rescaleAmount *= rescaleMultiplier;
                 
                scale_ -= new Vector3(rescaleAmount, rescaleAmount, rescaleAmount);

                // Checked on every tick because the object may be destroyed during the wait. The
                // local scale_ keeps counting down regardless.
                if (go_)
                    go_.transform.localScale = scale_;
                yield return wait_;

            }
            RWUtils.SetActiveWithLog(go_, false, "371");
        }
    }


}
