/*
 * Builds the small keyword panels, each a headline plus a description, shown beside an enlarged
 * card. Create spawns one from the stored prefab under the panel's table, fills its texts from the
 * multilanguage manager with English fallbacks, asks the table to reposition, and records the
 * instance in a static list. RemoveAll destroys every recorded instance, and OnDestroy keeps the
 * list in step when one is destroyed by other means.
 */
using TMPro;
using UnityEngine;
using System.Collections.Generic;

namespace Game
{

  public class GameEnlargedCardExtraInfo : MonoBehaviour
  {

    /// <summary>
    /// Selects which headline and description an info shows. Nothing produces empty texts.
    /// </summary>
    public enum Type
    {
      Nothing, //do not change order it will be affected in the editor!

      Immunity,
      BattleFormation,

      Active,
      Passive,

      Summon,
      Sacrifice,
    }

    #region VARIABLES

    /// <summary>
    /// Holds every info made through Create and not yet removed. It is shared across all instances
    /// so that RemoveAll can reach them.
    /// </summary>
    private static List<GameEnlargedCardExtraInfo> _list = new List<GameEnlargedCardExtraInfo>();

    [SerializeField]
    private TextMeshPro _tmPro_headline;

    [SerializeField]
    private TextMeshPro _tmPro_description;

    #endregion VARIABLES

    #region EVENTS

    /// <summary>
    /// If the prefab, the table transform, the spawned object or its component is missing, the call
    /// returns early and nothing is added to the list.
    /// </summary>
    public static void Create(Type type_)
    {
      var prefab_ = GameStorageManager.GetGameEnlargedCardExtraInfoPrefab();
      if (RWUtils.IsNull(prefab_, "1 prefab_") == true) return;

      var parent_ = GameEnlargedCardExtraInfosPanel.GetGridTransform();
      if (RWUtils.IsNull(parent_, "2 parent_") == true) return;

      // spawn obj

      var object_ = prefab_.Spawn(parent_);
      if (RWUtils.IsNull(object_, "3 object_") == true) return;

      var info_ = object_.GetComponent<GameEnlargedCardExtraInfo>();
      if (RWUtils.IsNull(info_, "4 info_") == true) return;

      // startup

      info_.Initiate(type_);

      // complement

      GameEnlargedCardExtraInfosPanel.UpdateTable();

      // Only objects that spawned with this component reach the list, so RemoveAll never sees a
      // partly built entry.
      _list.Add(info_);
    }

    /// <summary>
    /// Keeps the static list free of destroyed entries when an info is destroyed outside RemoveAll.
    /// </summary>
    void OnDestroy()
    {
      _list.Remove(this);
    }

    public static void RemoveAll()
    {
      if (_list.Count == 0) return;

      // The loop walks a copy so that changes to _list cannot disturb it. Object.Destroy is
      // deferred to the end of the frame, so OnDestroy's Remove runs after the Clear below and
      // finds nothing to remove.
      var list_ = new List<GameEnlargedCardExtraInfo>(_list);
      foreach (var info_ in list_)
      {
        // Entries already destroyed by other code compare as null in Unity and are skipped.
        if (RWUtils.IsNull(info_, "1") == true) continue;

        Object.Destroy(info_.gameObject);
      }

      _list.Clear();
    }

    #endregion EVENTS

    #region LOGIC

    /// <summary>
    /// Headline and description both come from the same type, so a Nothing type leaves both fields
    /// empty.
    /// </summary>
    void Initiate(Type type_)
    {
      RWUtils.RWSetText(_tmPro_headline, GetHeadlineText(type_), "1");
      RWUtils.RWSetText(_tmPro_description, GetDescriptionText(type_), "2");
    }

    /// <summary>
    /// Each case looks up a localized string under
    /// Scenes/Game/EnlargeCardTickets/Titles/&lt;type&gt;. When GetIsNullOrEmptyForMultilanguage
    /// reports that string as unusable, a built-in English title is used instead. For example, a
    /// missing BattleFormation entry yields "Battle Formation", with a space.
    /// </summary>
    string GetHeadlineText(Type type_)
    {
      switch (type_)
      {
        case Type.Active:
          {
            var sText = RWUIMultilanguageManager.GetString(new string[] { "Scenes", "Game", "EnlargeCardTickets", "Titles", "Active" });
            sText = !RWUtils.GetIsNullOrEmptyForMultilanguage(sText, "1") ? sText : "Active";

            return sText;
          }

        case Type.Passive:
          {
            var sText = RWUIMultilanguageManager.GetString(new string[] { "Scenes", "Game", "EnlargeCardTickets", "Titles", "Passive" });
            sText = !RWUtils.GetIsNullOrEmptyForMultilanguage(sText, "2") ? sText : "Passive";

            return sText;
          }

        case Type.Immunity:
          {
            var sText = RWUIMultilanguageManager.GetString(new string[] { "Scenes", "Game", "EnlargeCardTickets", "Titles", "Immunity" });
            sText = !RWUtils.GetIsNullOrEmptyForMultilanguage(sText, "3") ? sText : "Immunity";

            return sText;
          }

        case Type.BattleFormation:
          {
            var sText = RWUIMultilanguageManager.GetString(new string[] { "Scenes", "Game", "EnlargeCardTickets", "Titles", "BattleFormation" });
            sText = !RWUtils.GetIsNullOrEmptyForMultilanguage(sText, "4") ? sText : "Battle Formation";

            return sText;
          }

        case Type.Summon:
          {
            var sText = RWUIMultilanguageManager.GetString(new string[] { "Scenes", "Game", "EnlargeCardTickets", "Titles", "Summon" });
            sText = !RWUtils.GetIsNullOrEmptyForMultilanguage(sText, "5") ? sText : "Summon";

            return sText;
          }

        case Type.Sacrifice:
          {
            var sText = RWUIMultilanguageManager.GetString(new string[] { "Scenes", "Game", "EnlargeCardTickets", "Titles", "Sacrifice" });
            sText = !RWUtils.GetIsNullOrEmptyForMultilanguage(sText, "6") ? sText : "Sacrifice";

            return sText;
          }

        // Nothing, and any value outside the enum, produce an empty headline rather than an error.
        case Type.Nothing:
        default:
          {
            return string.Empty;
          }
      }
    }

    /// <summary>
    /// Follows the same lookup-then-fallback pattern as GetHeadlineText, but reads from the
    /// Descriptions branch and falls back to sentence-length English defaults.
    /// </summary>
    string GetDescriptionText(Type type_)
    {
      switch (type_)
      {
        case Type.Active:
          {
            var sText = RWUIMultilanguageManager.GetString(new string[] { "Scenes", "Game", "EnlargeCardTickets", "Descriptions", "Active" });
            sText = !RWUtils.GetIsNullOrEmptyForMultilanguage(sText, "1") ? sText : "Activates an Ability when card is played.";

            return sText;
          }

        case Type.Passive:
          {
            var sText = RWUIMultilanguageManager.GetString(new string[] { "Scenes", "Game", "EnlargeCardTickets", "Descriptions", "Passive" });
            sText = !RWUtils.GetIsNullOrEmptyForMultilanguage(sText, "2") ? sText : "Works as long as the card is on the Battlefield.";

            return sText;
          }

        case Type.Immunity:
          {
            var sText = RWUIMultilanguageManager.GetString(new string[] { "Scenes", "Game", "EnlargeCardTickets", "Descriptions", "Immunity" });
            sText = !RWUtils.GetIsNullOrEmptyForMultilanguage(sText, "3") ? sText : "Cannot be targeted by Active Abilities.";

            return sText;
          }

        case Type.BattleFormation:
          {
            var sText = RWUIMultilanguageManager.GetString(new string[] { "Scenes", "Game", "EnlargeCardTickets", "Descriptions", "BattleFormation" });
            sText = !RWUtils.GetIsNullOrEmptyForMultilanguage(sText, "4") ? sText : "Choose between several Abilities.";

            return sText;
          }

        case Type.Summon:
          {
            var sText = RWUIMultilanguageManager.GetString(new string[] { "Scenes", "Game", "EnlargeCardTickets", "Descriptions", "Summon" });
            sText = !RWUtils.GetIsNullOrEmptyForMultilanguage(sText, "5") ? sText : "Units that are brought to the Battlefield by other cards.";

            return sText;
          }

        case Type.Sacrifice:
          {
            var sText = RWUIMultilanguageManager.GetString(new string[] { "Scenes", "Game", "EnlargeCardTickets", "Descriptions", "Sacrifice" });
            sText = !RWUtils.GetIsNullOrEmptyForMultilanguage(sText, "6") ? sText : "Destroy a Unit to activate an Ability.";

            return sText;
          }

        // Unknown values behave like Nothing and yield an empty description.
        case Type.Nothing:
        default:
          {
            return string.Empty;
          }
      }
    }

    #endregion LOGIC

  }

}
