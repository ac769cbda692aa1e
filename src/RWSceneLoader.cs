using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Loads a scene after at least minTime seconds. With screenshot the current picture stays on
/// screen until the new scene replaces it; without, the screen fades to black over minTime.
/// </summary>
public static class RWSceneLoader
{
    public static void Load(string sceneName_, float minTime = 0f, bool screenshot = false)
    {
        if (RWUtils.GetIsNullOrEmpty(sceneName_, "RWSceneLoader.Load sceneName_"))
        {
            return;
        }
        if (!screenshot)
        {
            RWUtils.LoadSceneWithFade(sceneName_, Mathf.Max(minTime, 0.01f));
            return;
        }
        MBInstance.Instance.StartCoroutine(LoadAfterCoroutine(sceneName_, minTime));
    }

    static IEnumerator LoadAfterCoroutine(string sceneName_, float minTime_)
    {
        UICamera.ignoreAllEvents = true;
        if (minTime_ > 0f)
        {
            yield return CoroutinesYieldsCollection.GetForDuration(minTime_);
        }
        UICamera.ignoreAllEvents = false;
        SceneManager.LoadScene(sceneName_);
    }
}
