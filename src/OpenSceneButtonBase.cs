/// <summary>
/// A button that opens a scene: the screen fades to black and the scene loads.
/// </summary>
public abstract class OpenSceneButtonBase : Button3DBase
{
    /// <summary>
    /// Fades out over fadeDuration_ seconds and loads sceneName_. An empty name loads nothing.
    /// </summary>
    protected void LoadScene(string sceneName_, float fadeDuration_)
    {
        if (RWUtils.GetIsNullOrEmpty(sceneName_, "OpenSceneButtonBase.LoadScene " + name))
        {
            return;
        }
        RWUtils.LoadSceneWithFade(sceneName_, fadeDuration_);
    }
}
