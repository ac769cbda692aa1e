/// <summary>
/// Whether the player's data has arrived from the server since the login.
/// </summary>
public static class UserDataPackageExtentions
{
    public static bool IsInitiated(this UserDataPackage this_, string logIfError_ = "")
    {
        if (this_ == null || !this_.BInitiated)
        {
            if (logIfError_ != string.Empty)
            {
                RWDebug.LogWarning(logIfError_ + " UserDataPackage is not initiated yet");
            }
            return false;
        }
        return true;
    }

    public static bool IsNotInitiated(this UserDataPackage this_, string logIfError_ = "")
    {
        return IsInitiated(this_, logIfError_) == false;
    }
}
