/*
 * Declares part of Ability: two negative integer constants, one static delegate field and one
 * per-instance callback.
 */
using SimpleJSON;
using System;
using UnityEngine;
using UnityEngine.UI;

namespace Game
{
    public partial class Ability
    {
        public const int NO_ABILITY = -1;
        public const int DONT_USE_BATTLEFORMATION_DATA = -3;

        /// <summary>
        /// Being static, this one delegate is shared by every Ability and is null until assigned.
        /// </summary>
        public static ExtraActionsForChangeAffiliationDelegate _extraActions_ChangeAffiliation;

        public Action OnLanguageChanged;
    }
}
