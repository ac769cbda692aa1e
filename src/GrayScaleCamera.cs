/*
 * Static switch that enables or disables the Camera on the most recently awakened instance. It
 * only logs an error if no instance exists yet.
 */
using UnityEngine;

public class GrayScaleCamera : MonoBehaviour
{
	static GrayScaleCamera instance;
	Camera _camera;

	#region Unity

	private void Awake()
	{
		instance = this;
		_camera = GetComponent<Camera>();
	}

	#endregion



	public static void SetEnable(bool bEnable_)
	{
		if (instance == null)
		{
			RWDebug.LogError("GrayScaleCamera.SetEnabled instance is null!");
			return;
		}

		instance._camera.enabled = bEnable_;
	}


}
