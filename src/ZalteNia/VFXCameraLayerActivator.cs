/*
 * In game scenes, adds this GameObject to the camera layer lists on Start and again one frame
 * later, and removes it on destroy. Outside game scenes, the component destroys itself.
 */
using UnityEngine;
using System.Collections;

namespace ZalteNia
{
public class VFXCameraLayerActivator : MonoBehaviour
{
	#region Unity

	IEnumerator Start()
	{
		if (!SceneInfo.InGame)
		{
			Destroy(this);
			yield break;
		}

		AddMe();

		yield return null;

		AddMe();
	}

	private void OnDestroy()
	{
		if (!SceneInfo.InGame)
		{
			return;
		}

		RemoveMe();
	}

	#endregion



	void AddMe()
	{
		RWUtils.AddToProperCameraLayerList(gameObject);
	}

	void RemoveMe()
	{
		RWUtils.RemoveFromCurrentLayerCameraLayerList(gameObject);
	}
}
}
