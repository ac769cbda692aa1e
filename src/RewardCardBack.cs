/*
 * Shows the back of a reward card, applying a card-back type to its mesh.
 */
using UnityEngine;

public class RewardCardBack : MonoBehaviour
{
	#region VARIABLES

	#region unity inputs

		[SerializeField]
		private GameObject _glow;
		[SerializeField]
		private MeshRenderer _mesh;

	#endregion

	#region unity automatic

	#endregion

	#region standard c# automatic

	#endregion

	#region standard c# user defined
	/// <summary>
	/// Creates an instance under the parent, then applies the back appearance and sets an equal
	/// scale on all axes.
	/// </summary>
	public static void Create(CardBack.Type type_, Transform parent_, float scale_)
	{
        StorageManager.CreateGenericMultiPlatform<RewardCardBack>(parent_).Do<RewardCardBack>("1",(RewardCardBack x) =>
		{
			x.InitiateMeshes(type_);
			RWUtils.SetUniformScale(x.transform, scale_);
		});
	}	
	#endregion

	#region properties

	#endregion

	#endregion

	#region METHODS

	#region initiation & deinitiation

	#endregion

	#region mono behaviour

	#endregion

	#region logic 
	public void InitiateMeshes(CardBack.Type type_)
	{
		Card.SetAppearanceForBackMesh(type_, _mesh);
	}
	#endregion

	#endregion
}
