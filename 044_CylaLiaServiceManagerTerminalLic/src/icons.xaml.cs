namespace CylaLia.ServiceManager.TerminalLicensing
{
    /// <summary>
    /// Interaction logic for icons.xaml
    /// </summary>
    public partial class resources_icons_xaml : System.Windows.ResourceDictionary
    {
    }
}
