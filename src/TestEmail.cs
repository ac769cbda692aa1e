using System.Text.RegularExpressions;

/// <summary>
/// Checks that a text has the shape of an e-mail address (name@domain.tld) before it is sent.
/// </summary>
public static class TestEmail
{
    static readonly Regex _emailRegex = new Regex(@"^[^@\s]+@[^@\s]+\.[^@\s]+$");

    public static bool IsEmail(string email_)
    {
        if (string.IsNullOrEmpty(email_))
        {
            return false;
        }
        return _emailRegex.IsMatch(email_.Trim());
    }
}
