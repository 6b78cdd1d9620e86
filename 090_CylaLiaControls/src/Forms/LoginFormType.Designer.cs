namespace CylaLia.Controls.Forms
{
    public enum LoginFormType
    {
        Startup,
        Logout,
        Confirmation
    }
}
