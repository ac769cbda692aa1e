/*
 * Maps each board owner to its name label. Each display registers itself in Awake, and SetName
 * writes to the label for that owner, logging an error if none is registered.
 */
namespace Game
{
	using System.Collections.Generic;
	using UnityEngine;
	using TMPro;

	public class UserNameDisplay : SideMonoBehaviour
	{
		[SerializeField] TextMeshPro _textMesh_name = null;

		static Dictionary<UserObject.Owner, UserNameDisplay> _dictionary = new Dictionary<UserObject.Owner, UserNameDisplay>();

		void Awake()
		{
			// Assigning through the indexer means a later display for the same owner replaces the
			// earlier one instead of throwing.
			_dictionary[GetOwner()] = this;
		}

		public static void SetName( UserObject.Owner player_, string name_)
		{
			if( _dictionary.ContainsKey( player_ ) == false )
			{
				RWDebug.LogError("UserNameDisplay.SetName: key not exist in dictionary: " + player_);
				return;
			}

			if(RWUtils.IsNull(_dictionary[ player_ ], "1"))
			return;

			RWUtils.RWSetText(_dictionary[ player_ ]._textMesh_name, name_, "2");
		}
	}
}
