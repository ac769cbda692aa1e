/// <summary>
/// The fields of the create-account form. Current is the form being filled on the login screen;
/// the settings form on mobile builds its own.
/// </summary>
public class RegistrationInfo
{
    public static RegistrationInfo Current = new RegistrationInfo();

    public string EMail = string.Empty;
    public string UserName = string.Empty;
    public string Password = string.Empty;
    public string Country = string.Empty;
    public string SecretQuastion = string.Empty;
    public string AnswerToSecretQuestion = string.Empty;
    public string DateOfBirth = string.Empty;
}
