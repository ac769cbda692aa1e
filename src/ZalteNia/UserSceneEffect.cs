/*
 * A scene object whose Show turns one serialized effect object on or off.
 */
namespace ZalteNia
{
	using UnityEngine;

	public class UserSceneEffect: UserSceneObject
	{
		[SerializeField]private GameObject _effect;
		// *************************************************************************
		public void Show( bool show_ )
		{
			// Shows or hides only _effect; the component's own GameObject stays as it is.
			RWUtils.SetActiveWithLog( _effect, show_,"13" );
		}
		
	}
}
