/// <summary>
/// One notice for the NotificationManager: a title and a description.
/// </summary>
public class Notification
{
    public string Title;
    public string Description;

    public Notification(string title_, string description_)
    {
        Title = title_;
        Description = description_;
    }
}
