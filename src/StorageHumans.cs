/*
 * Holds the Humans avatar atlases and maps a card affiliation to the matching atlas through a
 * static Instance set in Awake.
 */
using UnityEngine;

public class StorageHumans : MonoBehaviour {
	public UIAtlas avatars_humans_units_atlas;
	public UIAtlas avatars_humans_spells_atlas;
	public UIAtlas avatars_humans_heroes_atlas;

	public static StorageHumans Instance;
	void Awake()
	{
		Instance = this;
	}

	/// <summary>
	/// The three stat affiliations share the unit atlas. Any other affiliation returns null, and
	/// the call needs Awake to have run first so Instance is set.
	/// </summary>
	public static UIAtlas GetAvatarsAtlas( Card.Affiliation affiliation_ )
	{
		UIAtlas result = null;

		switch ( affiliation_ ) {
		case Card.Affiliation.Intelligence:
		case Card.Affiliation.Agility:
		case Card.Affiliation.Strength:
			result = Instance.avatars_humans_units_atlas;
			break;
		case Card.Affiliation.Spell:
			result = Instance.avatars_humans_spells_atlas;
			break;
		case Card.Affiliation.Hero:
			result = Instance.avatars_humans_heroes_atlas;
			break;
		}

		return result;
	}
	void OnDestroy()
	{
	}
}
