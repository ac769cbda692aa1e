// Replacement for GoKit (global namespace): GoTweenState, where a tween is in its life.
public enum GoTweenState
{
    Running,
    Complete,
    Destroyed
}
