/// <summary>
/// Marks a clickable object that the automatic tester may press; RWAutoTesterUtils adds ClickMe,
/// ScrollMe, DragMe, CanBeClicked and GetMB to it.
/// </summary>
public interface IRWAutoTester
{
}
