/*
 * Renders one day slot in the daily reward grid: a day label, a reward icon, a chest name, a glow
 * and a claimed mark. The menu calls Initiate with the slot's bundle and day number. The slot then
 * asks DailyRewardMenu where it sits relative to the next claimable item, to decide whether it is
 * claimed, next or still locked. The next slot is highlighted, glowing and bouncing only while the
 * player can collect now. Glow material, position and scale are swapped per chest type, and the
 * prefab's own glow settings, captured in Awake, are restored for other reward types.
 */
using UnityEngine;

namespace MainMenu
{
    public class DailyRewardGridItem : MonoBehaviour
    {
        [SerializeField] private SpriteRenderer _spriteRenderer = null;
        [SerializeField] private TMPro.TextMeshPro _dayNumber = null;
        [SerializeField] private GameObject _claimedIndicator = null;
        [SerializeField] private GameObject _glow = null;
        [SerializeField] private GameObject _bouncingPartsParent = null;
        [SerializeField] private TMPro.TextMeshPro _chestName = null;

        public enum Type
        {
            AlreadyCalimed,
            NextToBeClaimed,
            NotAvailableYet
        }

        /// <summary>
        /// Snapshot of a glow's shared material, local position and local scale; ApplyOn writes
        /// these values back onto a glow object.
        /// </summary>
        public class GlowParams
        {
            private Material _material;
            private Vector3 _position;
            private Vector3 _scale;

            /// <summary>
            /// Reads the values off an existing glow. If glow_ is null, the fields keep their
            /// default values (null material, zero vectors).
            /// </summary>
            public GlowParams(GameObject glow_)
            {
                if(RWUtils.IsNull(glow_, "1"))
                {
                    return;
                }

                GameObject glow = glow_;

                Material glowMaterial = RWUtils.Get(glow.GetComponent<MeshRenderer>(), "3", x => x.sharedMaterial);

                _material = glowMaterial;
                _position = glow.transform.localPosition;
                _scale = glow.transform.localScale;
            }

            public GlowParams(Material material_, Vector3 position_, Vector3 scale_)
            {
                _material = material_;
                _position = position_;
                _scale = scale_;
            }

            public void ApplyOn(GameObject glow_)
            {
                if(RWUtils.IsNull(glow_, "1"))
                {
                    return;
                }

                MeshRenderer glowMeshRenderer = glow_.GetComponent<MeshRenderer>();

                if(RWUtils.IsNull(glowMeshRenderer, "2"))
                {
                    return;
                }

                // sharedMaterial is assigned, so the renderer points at the given material asset
                // rather than at a per-renderer copy.
                glowMeshRenderer.sharedMaterial = _material;

                glow_.transform.localPosition = _position;
                glow_.transform.localScale = _scale;
            }
        }

        private GlowParams _glowDefaultParams;

        private Color _defaultTextColor;

        /// <summary>
        /// Captures the prefab's text color and glow settings before any Initiate call changes
        /// them, so non-highlighted days and non-chest slots can return to the original look.
        /// </summary>
        private void Awake()
        {
            if(RWUtils.IsValid(_dayNumber, "1"))
            {
                _defaultTextColor = _dayNumber.color;
            }

            _glowDefaultParams = new GlowParams(_glow);

        }

        /// <summary>
        /// A null bundle or a null day label stops everything here, including the glow and icon
        /// setup.
        /// </summary>
        public void Initiate(DailyRewardBundle bundle_, int dayNumber_)
        {
            if(RWUtils.IsNull(bundle_, "1"))
            {
                return;
            }

            if(RWUtils.IsNull(_dayNumber, "2"))
            {
                return;
            }

            // MultilangWithBackup_BEGIN
            string dayText = RWUIMultilanguageManager.GetString("Scenes", "MainMenu", "DailyReward", "Day");

            dayText = RWUtils.GetOtherStringIfNullOrEmptyForMultilanguage(
                _stringToCheck: dayText,
                _stringIfNull: "Day",
                _debugIdentifier: "1");

            // The label is the localized Day word plus the number, e.g. "Day 3" for dayNumber_ 3
            // with the English fallback.
            RWUtils.RWSetTextMultilanguage
            (tmPro: _dayNumber,
            text: dayText + " " + dayNumber_.ToString(),
            _debugIdentifier: string.Empty,
            forceUpdateBecauseYouMightHaveChangedLanguage: false);
            // MultilangWithBackup_END

            Type typeByIndex = GetTypeByIndex();

            // True only for the next slot and only while a reward is waiting; right after a claim
            // the flag is false, so no slot is highlighted or glowing.
            bool bDaily = RWPlayer.Me.bCanCollectDailyRewardRewardNow && typeByIndex == Type.NextToBeClaimed;

            _dayNumber.color = bDaily ? Color.white : _defaultTextColor;

            // Chest names are shown only for unclaimed chest rewards; claimed slots and other
            // reward types get empty text.
            if(RWUtils.IsValid(_chestName, "47"))
            {
                if(typeByIndex == Type.AlreadyCalimed)
                {
                    _chestName.text = string.Empty;
                }
                else if(bundle_.rewardType == RewardBundle.RewardType.Chest)
                {
                    VirtualGood.Type chestType = bundle_.GetFirstVirtualGoodType();

                    RWUtils.RWSetTextMultilanguage
                    (tmPro: _chestName,
                    text: RWUtils.GetDisplayName(chestType),
                    _debugIdentifier: string.Empty,
                    forceUpdateBecauseYouMightHaveChangedLanguage: false);
                }
                else
                {
                    _chestName.text = string.Empty;
                }
            }
            
            //GLOW
            if(RWUtils.IsValid(_glow, "60"))
            {
                // The glow is switched on or off before its look is set. A glow without a
                // MeshRenderer returns here, which also skips InitiateIcon.
                _glow.SetActive(bDaily);

                MeshRenderer glowMeshRenderer = _glow.GetComponent<MeshRenderer>();

                if(RWUtils.IsNull(glowMeshRenderer, "46"))
                {
                    return;
                }

                // Chest rewards get the chest-specific glow. Any other reward restores the values
                // captured in Awake, which also undoes an earlier chest override on a reused slot.
                if(bundle_.rewardType == RewardBundle.RewardType.Chest)
                {
                    VirtualGood.Type firstVirtualGoodType = bundle_.GetFirstVirtualGoodType();

                    GlowParams glowParams = GetChestGlowParams(firstVirtualGoodType);

                    glowParams.ApplyOn(_glow);
                }
                else
                {
                    _glowDefaultParams.ApplyOn(_glow);
                }
            }

            InitiateIcon(bundle_, typeByIndex);
        }

        /// <summary>
        /// Builds glow settings for a chest from its orange glow material plus a fixed local offset
        /// and scale for each type; e.g. chest2 gives position (3, -10, 0) and scale (290, 280,
        /// 280). Unknown types log an error and fall back to (0, -6, 0) and (290, 280, 280).
        /// </summary>
        private GlowParams GetChestGlowParams(VirtualGood.Type type_)
        {
            Material overrideMaterialForProcessing = TexturesStorageManager.GetChestIconOrangeGlowMaterial(type_);

            RWUtils.IsNull(overrideMaterialForProcessing, "1 " + type_);

            Vector3 localPosition = Vector3.one;
            Vector3 scale = Vector3.one;

            switch(type_)
            {
                case VirtualGood.Type.chest1:
                {
                    localPosition = new Vector3(0f, -8f, 0f);
                    scale = new Vector3(280f, 270f, 270f);
                    break;
                }

                case VirtualGood.Type.chest2:
                {
                    localPosition = new Vector3(3f, -10f, 0f);
                    scale = new Vector3(290f, 280f, 280f);
                    break;
                }

                case VirtualGood.Type.chest3:
                {
                    localPosition = new Vector3(2f, -4f, 0f);
                    scale = new Vector3(290f, 280f, 280f);
                    break;
                }
                
                case VirtualGood.Type.chest4:
                {
                    localPosition = new Vector3(-3f, -7f, 0f);
                    scale = new Vector3(290f, 290f, 290f);
                    break;
                }

                case VirtualGood.Type.chest5:
                {
                    localPosition = new Vector3(0f, -4f, 0f);
                    scale = new Vector3(290f, 290f, 290f);
                    break;
                }

                case VirtualGood.Type.chest6:
                {
                    localPosition = new Vector3(0f, -6f, 0f);
                    scale = new Vector3(290f, 290f, 290f);
                    break;
                }

                default:
                {
                    localPosition = new Vector3(0f, -6f, 0f);
                    scale = new Vector3(290f, 280f, 280f);
                    RWDebug.LogError("No case found for type " + type_);
                    break;
                }
            }

            return new GlowParams(overrideMaterialForProcessing, localPosition, scale);
        }

        /// <summary>
        /// The icon sprite depends on both the slot type and the bundle; a missing sprite returns
        /// before the bounce is updated.
        /// </summary>
        private void InitiateIcon(DailyRewardBundle bundle_, Type type_)
        {
            if(RWUtils.IsNull(bundle_, "1"))
            {
                return;
            }

            Sprite sprite = TexturesStorageManager.GetDailyRewardGridItemIcon(type_, bundle_);

            if(RWUtils.IsNull(sprite, "1 " + bundle_.rewardType))
            {
                return;
            }

            RWUtils.RWSetSprite(_spriteRenderer, sprite, "136");
            
            // The bounce is always stopped first, so calling Initiate again restarts it on the
            // highlighted slot and leaves every other slot still.
            if(RWPlayer.Me.bCanCollectDailyRewardRewardNow && type_ == Type.NextToBeClaimed)
            {
                BounceTween.Stop(_bouncingPartsParent, true);

                BounceTween.Begin(_bouncingPartsParent, 1.5f, 3f);
            }
            else
            {
                BounceTween.Stop(_bouncingPartsParent, true);    
            }
        }

        /// <summary>
        /// Compares this slot's index in the menu with the index of the next claimable item on the
        /// current page. With next index 3, slot 1 is AlreadyCalimed, slot 3 is NextToBeClaimed and
        /// slot 5 is NotAvailableYet. A slot the menu does not know (index -1) counts as
        /// NotAvailableYet.
        /// </summary>
        public Type GetTypeByIndex()
        {
            int currentSelectablePageIndex = DailyRewardMenu.GetIndexForNextItemForCurrentPage();

            int thisIndex = DailyRewardMenu.GetIndexOf(this);

            if(thisIndex == -1)
            {
                return Type.NotAvailableYet;
            }
            else
            {
                if(currentSelectablePageIndex == thisIndex)
                {
                    return Type.NextToBeClaimed;
                }
                else if(currentSelectablePageIndex > thisIndex)
                {
                    return Type.AlreadyCalimed;
                }
                else if(currentSelectablePageIndex < thisIndex)
                {
                    return Type.NotAvailableYet;
                }
            }

            return Type.NotAvailableYet;
        }

        /// <summary>
        /// Only toggles the claimed marker; it does not change the slot type, which always comes
        /// from GetTypeByIndex.
        /// </summary>
        public void MarkAsClaimed(bool bMarked_)
        {
            RWUtils.SetActiveWithLog(_claimedIndicator, bMarked_, "1");
        }

        /// <summary>
        /// Editor context menu helper that fills the serialized references by looking up children
        /// with the name fragments Icon, Sign, Number, Glow, Bouncing and TextMeshPro ChestName.
        /// </summary>
        [ContextMenu("Get All GameObjects")]
        private void Editor_GetAllGameObjects()
        {
            _spriteRenderer = RWUtils.GetComponentSafe<SpriteRenderer>
            (RWUtils.Editor_GetChildThatContainsStringInName(transform, "Icon"));

            _claimedIndicator = RWUtils.GetGameObjectSafe
            (RWUtils.Editor_GetChildThatContainsStringInName(transform, "Sign"));

            _dayNumber = RWUtils.GetComponentSafe<TMPro.TextMeshPro>
            (RWUtils.Editor_GetChildThatContainsStringInName(transform, "Number"));

            _glow = RWUtils.GetGameObjectSafe
            (RWUtils.Editor_GetChildThatContainsStringInName(transform, "Glow"));

            _bouncingPartsParent = RWUtils.GetGameObjectSafe
            (RWUtils.Editor_GetChildThatContainsStringInName(transform, "Bouncing"));

            _chestName = RWUtils.GetComponentSafe<TMPro.TextMeshPro>
            (RWUtils.Editor_GetChildThatContainsStringInName(transform, "TextMeshPro ChestName"));

        }
    }
}
