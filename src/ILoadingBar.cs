/// <summary>
/// A bar that shows loading progress (0 to 1) and a line of text, fed by the asset bundle loader.
/// </summary>
public interface ILoadingBar
{
    void SetValue(float value_);

    void SetText(string text_);
}
