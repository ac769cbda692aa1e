// Replacement for GoKit (global namespace): AbstractGoTween, a tween's life: its state, finishing it at once
// (complete) and dropping it (destroy). The frame loop (Go) advances it.
public abstract class AbstractGoTween
{
    public GoTweenState state = GoTweenState.Running;

    /// <summary>Jumps to the end values and calls onComplete, unless already complete or destroyed.</summary>
    public abstract void complete();

    /// <summary>Stops the tween where it is, without calling onComplete.</summary>
    public void destroy()
    {
        if (state == GoTweenState.Running)
        {
            state = GoTweenState.Destroyed;
        }
        Go.Remove(this);
    }

    /// <summary>Advances by deltaTime seconds; called by Go each frame while running.</summary>
    internal abstract void Update(float deltaTime);
}
