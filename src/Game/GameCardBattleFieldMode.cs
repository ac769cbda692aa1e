/*
 * Presents a card on the battlefield: its frame mesh, its power-point number and effect, its
 * shadow, and a race-tinted glow on the frame and border that reacts to hover, clickability and
 * targeting. FillGlowDictionaries supplies the per-race colours and glow strengths. Initiate must
 * come after Awake and, for glow to appear, after the dictionaries are filled, because every glow
 * path checks that they are non-empty. The glow logic then reads the same dictionaries and the
 * card's race, so the dictionaries must hold an entry for that race.
 */
using System.Collections.Generic;
using UnityEngine;
using TMPro;

namespace Game
{
    public class GameCardBattleFieldMode : MonoBehaviour
    {
        [SerializeField]
        private GameObject   _glowBurstContainer,
                            _hoverViaNetworkGlow    = null;

        [SerializeField]
        private MeshRenderer _borderGlow,
                             _meshFrame,
                             _meshShadowCaster      = null;

        [SerializeField]
        private PowerPointsChangeAnimator _powerPointsAnimator  = null;

        [SerializeField]
        private TextMeshPro _textMesh_powerPoints               = null;

        [SerializeField]
        private Transform _powerPointsEffectContainer           = null;

        /// <summary>
        /// The effect spawned by InitiateAppearance; it is kept so that a repeated call can destroy
        /// it before spawning a new one.
        /// </summary>
        private GameObject _powerPointsEffectInstance           = null;

        private GameCard        _card                           = null;
                             
        private Transform       _transform                      = null;

        /// <summary>
        /// Per-race tint for the frame, border and burst particles, filled by FillGlowDictionaries.
        /// </summary>
        private Dictionary<Card.Race,
            Color>               glowColors             = new Dictionary<Card.Race, Color>();

        /// <summary>
        /// Per-race glow amount used when the card is highlighted; zero turns the frame glow off.
        /// </summary>
        private Dictionary<Card.Race,
            float>               glowColorPowers        = new Dictionary<Card.Race, float>();
        public PowerPointsChangeAnimator PowerPointsAnimator
        {
            get
            {
                return _powerPointsAnimator;
            }
        }


        private void Awake()
        {
            // Cached once so SetParent and GetTransform reuse it; calling either before Awake
            // would hit a null reference.
            _transform = transform;
        }

        public void SetPowerPoints(int value_)
        {
            _textMesh_powerPoints.text  = value_.ToString();
            // The colour comes from the card, so the text can read differently for the same number
            // depending on the card's state.
            _textMesh_powerPoints.color = _card.GetColorForPowerPoints();
        }

        public void Initiate(GameCard card_)
        {
            // Must be set before the appearance and glow setup below, since both read the card's
            // race and power points.
            _card = card_;

            if (_meshShadowCaster)
            {
                RWUtils.SetLayer(_meshShadowCaster.gameObject, "UI");
            }

            InitiateAppearance();

            InitiateBorderGlow();
        }

        public void Show(bool bShow_)
        {
            RWUtils.SetActiveSafe(gameObject, bShow_);
        }

        public void SetParent(Transform parent_)
        {
            _transform.SetParent(parent_);
        }

        public Transform GetTransform()
        {
            return _transform;
        }

        public void SetCastShadows(bool bCast_)
        {
            if (_meshShadowCaster)
            {
                // Shadows are cast only on desktop; on other platforms this always disables the
                // renderer, whatever bCast_ is.
                _meshShadowCaster.enabled = bCast_ && RWUtils.IsDesktop;
            }
        }

        public void HoverViaNetwork(bool bHover_)
        {
            RWUtils.SetActiveSafe(_hoverViaNetworkGlow, bHover_);
        }

        public void SetAvailableTargetIndicatorActive(bool bActive_)
        {
            if (bActive_)
            {
                // An empty dictionary means no glow data was supplied, so activation does nothing;
                // deactivation below still clears the glow.
                if (glowColorPowers.Count > 0)
                {
                    SetGlow(glowColorPowers[_card.MyRace]);
                    _borderGlow.gameObject.SetActive(true);
                }
            }
            else
            {
                SetGlow(0);
                _borderGlow.gameObject.SetActive(false);
            }
        }

        public void InitiateAppearance()
        {
            _meshFrame.GetComponent<MeshFilter>().sharedMesh = StorageManager.GetCardMesh(_card.MyRace, _card.MyRarity, _card.MyAffiliation);

            // Without this, each re-initiation would add another effect under the container.
            if (_powerPointsEffectInstance)
            {
                Destroy(_powerPointsEffectInstance);
            }

            GameObject effect = StorageManager.GetPowerPointEffect(_card.MyRace);

            _powerPointsEffectInstance = RWUtils.Spawn(effect, _powerPointsEffectContainer, -1, string.Empty);

            SetPowerPoints(_card.PowerPoints);
        }

        public void FillGlowDictionaries(List<Card.Race> glowColorsRaces, List<Color> glowColorsList, List<float> glowColorsPowerList)
        {
            for (int i = 0; i < glowColorsRaces.Count; i++)
            {
                // The three lists are paired by index and must be at least as long as
                // glowColorsRaces. Adding a race already present throws, so a second call with the
                // same races fails.
                glowColors.Add(glowColorsRaces[i], glowColorsList[i]);
                glowColorPowers.Add(glowColorsRaces[i], glowColorsPowerList[i]);
            }
        }

        public void InitiateBorderGlow()
        {
            SetGlow(0);

            if (_glowBurstContainer && glowColors.Count > 0)
            {
                // Only these four races get the tinted burst and border; other races keep the
                // default materials and see no frame glow.
                if (_card.MyRace == Card.Race.Humans ||
                    _card.MyRace == Card.Race.Mercenaries ||
                    _card.MyRace == Card.Race.Monsters ||
                    _card.MyRace == Card.Race.Nature)
                {
                    // The container is switched on briefly because GetComponentsInChildren without
                    // includeInactive skips inactive children. It is switched off again once the
                    // particle materials are tinted.
                    _glowBurstContainer.SetActive(true);
                    ParticleSystem[] glowBurstParticleSystems = _glowBurstContainer.GetComponentsInChildren<ParticleSystem>();

                    foreach (ParticleSystem particleSystemInstance in glowBurstParticleSystems)
                    {
                        particleSystemInstance.GetComponent<ParticleSystemRenderer>().material.SetColor("_TintColor", glowColors[_card.MyRace]);
                    }

                    _glowBurstContainer.SetActive(false);

                    _borderGlow.gameObject.SetActive(true);
                    _borderGlow.material.SetColor("_TintColor", glowColors[_card.MyRace]);
                    // 0.189 is the resting border strength. Hover raises it to 0.5 for clickable
                    // cards, and un-hovering sets it back to 0.189.
                    _borderGlow.material.SetFloat("_GlowAmount", 0.189f);
                    _borderGlow.gameObject.SetActive(false);
                }

            }
        }

        public void Hover(bool bHover_)
        {
            if (bHover_)
            {
                // A clickable card gets the burst and the stronger border. A non-clickable card
                // only gets the frame glow, and only when no target arrow is being dragged and the
                // card is not still animating onto the field.
                if (_card.GetCanBeClicked())
                {
                    if (_glowBurstContainer)
                    {
                        _glowBurstContainer.SetActive(true);
                        ParticleSystem[] glowBurstParticleSystems = _glowBurstContainer.GetComponentsInChildren<ParticleSystem>();

                        foreach (ParticleSystem particleSystemInstance in glowBurstParticleSystems)
                        {
                            particleSystemInstance.Play();
                        }
                    }


                    if (_meshFrame && glowColorPowers.Count > 0)
                    {
                        SetGlow(glowColorPowers[_card.MyRace]);

                        _borderGlow.material.SetFloat("_GlowAmount", 0.5f);
                        _borderGlow.gameObject.SetActive(true);
                    }

                }
                else
                {
                    if (!ChoosingTargetArrow.instance.IsUpdating
                        && !_card.BPlacingOnBattleFieldAnimationInProgress
                        && _meshFrame && glowColorPowers.Count > 0)
                    {
                        SetGlow(glowColorPowers[_card.MyRace]);
                        _borderGlow.gameObject.SetActive(true);
                    }

                }

            }
            else
            {
                if (_glowBurstContainer)
                {
                    ParticleSystem[] glowBurstParticleSystems = _glowBurstContainer.GetComponentsInChildren<ParticleSystem>();

                    foreach (ParticleSystem particleSystemInstance in glowBurstParticleSystems)
                    {
                        particleSystemInstance.Stop();
                    }
                    _glowBurstContainer.SetActive(false);
                }
                if (_borderGlow)
                {
                    _borderGlow.material.SetFloat("_GlowAmount", 0.189f);
                }


                // While the target arrow is updating, the glow stays on after the pointer leaves,
                // so the card stays highlighted during targeting.
                if (!ChoosingTargetArrow.instance.IsUpdating &&
                    _meshFrame && glowColorPowers.Count > 0)
                {
                    SetGlow(0f);

                    if (_borderGlow)
                    {
                        _borderGlow.gameObject.SetActive(false);
                    }
                }


            }
        }

        public void ShowGlow(bool bGlow_)
        {
            // Clickable cards are lit. Otherwise the glow is cleared unless the pointer is over
            // the card, so a hover highlight is not removed.
            if (_card.GetCanBeClicked())
            {
                if (_meshFrame && glowColorPowers.Count > 0)
                {
                    SetGlow(glowColorPowers[_card.MyRace]);

                    _borderGlow.gameObject.SetActive(true);
                }
            }
            else if (!_card.IsMouseHoveringOnMe &&
                _meshFrame && glowColorPowers.Count > 0)
            {
                SetGlow(0f);

                _borderGlow.gameObject.SetActive(false);

            }
        }

        private void SetGlow(float glowAmount)
        {
            if (_meshFrame && glowColors.Count > 0)
            {
                // Same race filter as InitiateBorderGlow. For any other race this method changes
                // nothing, even when asked to clear the glow.
                if (_card.MyRace == Card.Race.Humans ||
                    _card.MyRace == Card.Race.Mercenaries ||
                    _card.MyRace == Card.Race.Monsters ||
                    _card.MyRace == Card.Race.Nature)
                {
                    _meshFrame.material.SetColor("_Color", glowColors[_card.MyRace]);

                    _meshFrame.material.SetFloat("_GlowAmount", glowAmount);
                }


            }
        }
    }

}
