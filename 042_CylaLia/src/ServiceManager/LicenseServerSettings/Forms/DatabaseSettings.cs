namespace CylaLia.ServiceManager.LicenseServerSettings.Forms
{
    /// <summary>
    /// The database tab of the settings window (tabDatabase). Its screen is not in the project;
    /// what remains is the selection TypeOfConverter reads (1 enables the bound control).
    /// </summary>
    public class DatabaseSettings
    {
        public static int CurrentSelection;
    }
}
