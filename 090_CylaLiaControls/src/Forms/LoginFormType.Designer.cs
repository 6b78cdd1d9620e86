namespace CylaLia.Controls.Forms
{
    public enum LoginFormType
    {
        Startup,
        Logout,
        Confirmation,
        // Names the callers use: the first login at start, a login again after the session ended
        // or the user logged out, and a supervisor's confirmation (the user name preset).
        FirstLogin = Startup,
        LoginAgain = Logout,
        LoginWithDomain = Logout,
        UserAndPassword = Confirmation,
        LogOnForManager = Confirmation
    }
}
