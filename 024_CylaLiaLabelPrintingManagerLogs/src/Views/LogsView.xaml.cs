using CylaLia.LabelPrinting.Manager.Logs.ViewModels;
using System.ComponentModel.Composition;
using System.Windows.Controls;

namespace CylaLia.LabelPrinting.Manager.Logs.Views
{
    /// <summary>
    /// The logs screen that LogsNavigationItem navigates to ("LogsView"): the service's error logs and the
    /// day's log file, with LogsViewModel's commands.
    /// </summary>
    [Export("LogsView")]
    public partial class LogsView : UserControl
    {
        public LogsView()
        {
            InitializeComponent();
        }

        [Import]
        public LogsViewModel ViewModel
        {
            set
            {
                DataContext = value;
                value.RefreshExecute();
            }
        }
    }
}
