using System.Collections.Generic;
using TMPro;
using UnityEngine;

namespace ZalteNia
{
    /// <summary>
    /// One line of the enlarged card's ability history: which card's ability was applied to the
    /// card and what that ability says. Tickets are stacked downwards under
    /// EnlargedCard.AbilityEffectHistoryTickets_Holder, SIZE apart, and all removed together.
    /// </summary>
    public class AbilityEffectHistoryTicket : MonoBehaviour
    {
        #region Static
        /// <summary>
        /// The height of one ticket; EnlargedCard moves the holder up by as much per extra ticket.
        /// </summary>
        public const float SIZE = 100f;

        private static List<AbilityEffectHistoryTicket> _tickets = new List<AbilityEffectHistoryTicket>();
        #endregion

        #region Fields
        [SerializeField] private TextMeshPro _textMesh_cardName = null;
        [SerializeField] private TextMeshPro _textMesh_description = null;

        private AppliedAbility _appliedAbility;
        #endregion

        #region Properties
        public AppliedAbility MyAppliedAbility { get { return _appliedAbility; } }
        #endregion

        #region Static methods
        public static void ResetStaticVariables()
        {
            _tickets = new List<AbilityEffectHistoryTicket>();
        }

        /// <summary>
        /// Creates the ticket of appliedAbility_ under the holder, below the tickets already shown.
        /// Null when there is no holder or the ticket can't be created.
        /// </summary>
        public static AbilityEffectHistoryTicket Create(AppliedAbility appliedAbility_)
        {
            if (RWUtils.IsNull(appliedAbility_, "AbilityEffectHistoryTicket.Create appliedAbility_")) return null;

            GameObject holder_ = EnlargedCard.AbilityEffectHistoryTickets_Holder;
            if (RWUtils.IsNull(holder_, "AbilityEffectHistoryTicket.Create holder")) return null;

            AbilityEffectHistoryTicket ticket_ = StorageManager.CreateGenericMultiPlatform<AbilityEffectHistoryTicket>(holder_.transform);
            if (RWUtils.IsNull(ticket_, "AbilityEffectHistoryTicket.Create ticket")) return null;

            ticket_.Initiate(appliedAbility_, _tickets.Count);
            RWUtils.SetLayer(ticket_.gameObject, holder_.GetLayer(), true);

            _tickets.Add(ticket_);

            return ticket_;
        }

        public static void RemoveAll()
        {
            foreach (AbilityEffectHistoryTicket ticket_ in _tickets)
            {
                if (ticket_ != null)
                {
                    Destroy(ticket_.gameObject);
                }
            }

            _tickets.Clear();
        }
        #endregion

        #region Methods
        private void Initiate(AppliedAbility appliedAbility_, int index_)
        {
            _appliedAbility = appliedAbility_;

            transform.localPosition = new Vector3(0f, -index_ * SIZE, 0f);

            Card.Params byCard_ = appliedAbility_.ByCardParamsWhenApplied;

            string name_ = byCard_ != null ? byCard_.name : string.Empty;
            string description_ = byCard_ != null && byCard_.abilityParams != null ? byCard_.abilityParams.description : string.Empty;

            RWUtils.Do(_textMesh_cardName, "AbilityEffectHistoryTicket name", x => x.text = name_);
            RWUtils.Do(_textMesh_description, "AbilityEffectHistoryTicket description", x => x.text = description_);
        }
        #endregion
    }
}
