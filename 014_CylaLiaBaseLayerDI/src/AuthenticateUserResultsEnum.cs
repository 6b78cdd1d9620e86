/*
 * Result codes for a user authentication check: only a username and password match is zero, and
 * every failure code is negative, so the sign alone separates success from failure.
 */
namespace CylaLia.BaseLayer.DI
{
    public enum AuthenticateUserResultsEnum
    {
        aturUsernamePasswordMatch = 0,
        aturWrongDomainName = -8034,
        aturNotConnectedToCompany = -8033,
        aturDBErrors = -8032,
        aturLogOnUserNotAdmin = -8031,
        aturPasswordExpired = -8025,
        aturUserHasBeenLocked = -8024,
        aturBadUserOrPassword = -8023,
    }
}
