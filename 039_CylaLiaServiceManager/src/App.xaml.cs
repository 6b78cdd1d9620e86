using System.Windows;

namespace CylaLia.ServiceManager
{
    /// <summary>
    /// Starts the service manager's MainWindow (StartupUri in App.xaml).
    /// </summary>
    public partial class App : Application
    {
    }
}
