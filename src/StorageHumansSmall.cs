/*
 * Holds one small Humans avatar atlas, reached through a static Instance set in Awake.
 */
using UnityEngine;

public class StorageHumansSmall : MonoBehaviour
{
	
	public UIAtlas avatars_humans_atlas_small;

	public static StorageHumansSmall Instance;
	void Awake()
	{
		Instance = this;
	}
	/// <summary>
	/// Needs Awake to have run first, because Instance is dereferenced without a check.
	/// </summary>
	public static UIAtlas GetAvatarsAtlas(  )
	{
		return Instance.avatars_humans_atlas_small;
	}
	void OnDestroy()
	{
	}
}
