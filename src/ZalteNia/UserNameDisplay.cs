using ZalteNia;
using TMPro;
using UnityEngine;

namespace ZalteNia
{
    /// <summary>
    /// Per-side name label; the static SetName finds the display for the given owner through Get.
    /// </summary>
    public class UserNameDisplay : SideMonoBehaviour<UserNameDisplay>
    {
        #region Fields & Properties
        [SerializeField] private TextMeshPro _textMesh_name;
        #endregion


        #region Static Methods
        public static void SetName(UserObject.Owner player_, string name_)
        {
            UserNameDisplay nameDisplay = Get(player_);
            // With no display for that owner, the name is dropped.
            if(RWUtils.IsNull(nameDisplay, "1"))
                return;

            RWUtils.RWSetTextMultilanguage(nameDisplay._textMesh_name, name_, "2");
        }
        #endregion
    }
}
