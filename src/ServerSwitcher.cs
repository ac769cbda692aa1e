/*
 * Startup step that always ends by loading the intro scene. Outside iOS, or when RWDebug.IsDebug
 * is set, it loads the intro at once. Otherwise it selects the live server, downloads a version
 * string with one fallback address, and sets IsPreview when that string differs from the local
 * version.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;


public class ServerSwitcher : MonoBehaviour 
{

	private const bool WORK_IN_DEBUG = false;

	private IEnumerator Start()
	{
		if( !RWUtils.IsIOS )
		{
			SceneManager.LoadScene( Constants.GetIntroSceneName() );
			yield break;
		}

		if( RWDebug.IsDebug )
		{
			SceneManager.LoadScene( Constants.GetIntroSceneName() );
		}
		else
		{
			RWServerDetails.Current = RWServerDetails.Type.Live;
			WWW www = new WWW( "https://version-host.example/IOSLiveVersion.txt" );
			yield return www;
			if( www.error != null )
			{
				Debug.LogError( www.error );
				www = new WWW( "https://version-mirror.example/IOSLiveVersion.txt" );
				yield return www;
			}

			if( www.error != null )
			{
				Debug.LogError( www.error );
			}

			Debug.Log( "Got version: " + www.text );
			// An empty reply, as when both downloads fail, leaves IsPreview false.
			if( www.text.HasContent() )
			{
				RWServerDetails.IsPreview = www.text != RWServerDetails.GetVersion();
			}
			else
			{
				RWServerDetails.IsPreview = false;
			}
			Debug.Log( "IsPreview: " + RWServerDetails.IsPreview ); 
			SceneManager.LoadScene( Constants.GetIntroSceneName() );
		}

	}

}
