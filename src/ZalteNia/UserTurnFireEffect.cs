/*
 * A UserSceneEffect subclass that adds nothing; it toggles through Show.
 */
namespace ZalteNia
{
	using UnityEngine;

	public class UserTurnFireEffect: UserSceneEffect
	{
	}
}
