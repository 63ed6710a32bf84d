/*
 * Tests whether a string has email shape: exactly one @, no inner whitespace, and a dot with text
 * on both sides after the @.
 */
namespace IXNEREN.Simuland4.Feedback;

using System.Text.RegularExpressions;

/// Pure email validity test.
internal static class EmailValidator
{
    private static readonly Regex Pattern = new("^[^@\\s]+@[^@\\s]+\\.[^@\\s]+$", RegexOptions.Compiled | RegexOptions.CultureInvariant);

    public static bool IsValid(string? email)
    {
        if (string.IsNullOrWhiteSpace(email))
            return false;

        return Pattern.IsMatch(email.Trim());
    }
}
