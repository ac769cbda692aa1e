/*
 * Drives a card's battlefield view. Initiate binds the GameCard and then sets the frame mesh and
 * material by race, rarity and affiliation. It spawns a race-specific power-point effect and
 * writes the power points as coloured text. Glow objects for hover, network hover and target
 * highlighting are toggled on request.
 */
using UnityEngine;
using ZalteNia;
using TMPro;

namespace ZalteNia
{
    public class GameCardBattleFieldMode : MonoBehaviour
    {

        [SerializeField] GameObject _borderGlow;
        [SerializeField] GameObject _targetBorderGlow;
        [SerializeField] GameObject _hoverViaNetworkGlow;
        [SerializeField] MeshRenderer _meshFrame;
        [SerializeField] PowerPointsChangeAnimator _powerPointsAnimator;
        public PowerPointsChangeAnimator PowerPointsAnimator { get { return _powerPointsAnimator; } }

        [SerializeField] TextMeshPro _textMesh_powerPoints;
        [SerializeField] Transform _powerPointsEffectContainer;
        GameObject _powerPointsEffectInstance;
        GameCard _card;

        Transform _transform;

        /// <summary>
        /// Caches the transform used by SetParent and GetTransform.
        /// </summary>
        void Awake()
        {
            _transform = transform;
        }

        /// <summary>
        /// Reads the colour from _card, so it must only run after Initiate has bound a card.
        /// </summary>
        public void SetPowerPoints(int value_)
        {
            if (RWUtils.IsNull(_textMesh_powerPoints, "1")) return;
            _textMesh_powerPoints.text = value_.ToString();
            _textMesh_powerPoints.color = _card.GetColorForPowerPoints();
        }
        /// <summary>
        /// Must run before the other methods; InitiateAppearance uses the card immediately.
        /// </summary>
        public void Initiate(GameCard card_)
        {
            _card = card_;
            InitiateAppearance();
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

        public void HoverViaNetwork(bool bHover_)
        {
            RWUtils.SetActiveSafe(_hoverViaNetworkGlow, bHover_);
        }

        public void SetAvailableTargetIndicatorActive(bool bActive_)
        {
            if (RWUtils.IsNull(_card, "1")) return;
            if (RWUtils.IsNull(_targetBorderGlow, "2")) return;
            RWUtils.SetActiveSafe(_targetBorderGlow, bActive_);
        }


        public void InitiateAppearance()
        {
            if (RWUtils.IsNull(_card, "1")) return;
            if (RWUtils.IsNull(_meshFrame, "2")) return;

            MeshFilter meshFilter = _meshFrame.GetComponent<MeshFilter>();
            if (RWUtils.IsNull(meshFilter, "3")) return;

            meshFilter.sharedMesh = StorageManager.GetCardMesh(_card.MyRace, _card.MyRarity, _card.MyAffiliation, false);
            _meshFrame.sharedMaterial = StorageManager.GetCardMaterial();

            // Destroys the previous effect first, so repeated calls keep only one spawned
            // instance.
            if (_powerPointsEffectInstance)
            {
                Destroy(_powerPointsEffectInstance);
            }

            GameObject effect = StorageManager.GetPowerPointEffect(_card.MyRace);

            _powerPointsEffectInstance = RWUtils.Spawn(effect, _powerPointsEffectContainer);

            SetPowerPoints(_card.PowerPoints);
        }
        public void Hover(bool bHover_)
        {
            // Hover and target glows do nothing until a card is bound.
            if (RWUtils.IsNull(_card, "1")) return;
            if (RWUtils.IsNull(_borderGlow, "5")) return;
            RWUtils.SetActiveSafe(_borderGlow, bHover_);
        }

    }

}
