/// <summary>
/// Paths and keys of the "Global" part of the UI texts (RWUIMultilanguageManager), with the English
/// texts used when the current language lacks one. A path holds its levels joined by '/'.
/// </summary>
public static class Global
{
    public const string Messages = "Global/Messages";
    public const string ProgressBar = "Global/ProgressBar";

    public static class MessagesKeys
    {
        public const string FacebookFailedLogin = "FacebookFailedLogin";
        public const string FacebookFailedMergeAccounts = "FacebookFailedMergeAccounts";
        public const string FailedToAuthenticate = "FailedToAuthenticate";
    }

    public static class ProgressBarKeys
    {
        public const string Authenticating = "Authenticating";
    }

    public static class DefaultStrings
    {
        public const string FacebookFailedLogin = "Facebook login failed.";
        public const string FacebookFailedMergeAccounts = "This Facebook account is already connected to another account.";
        public const string FailedToAuthenticate = "Failed to authenticate.";
    }
}
