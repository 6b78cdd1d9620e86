using System.ComponentModel.Composition;
using System.Windows;
using CylaLia.LabelPrinting.Manager.Infrastructure;
using MahApps.Metro.Controls;
using Microsoft.Practices.Prism.PubSubEvents;

namespace CylaLia.LabelPrinting.Manager
{
    /// <summary>
    /// The shell: its XAML declares the regions MainNavigationRegion (the modules' navigation items, which Prism
    /// creates from their RegisterViewWithRegion in ViewSortHint order) and MainContentRegion (the view Prism navigates
    /// to); the shell itself shows the information panel the modules publish to.
    /// </summary>
    [Export]
    public partial class MainWindow : MetroWindow, IPartImportsSatisfiedNotification
    {
        [Import]
        public IEventAggregator EventAggregator;

        public MainWindow()
        {
            InitializeComponent();
        }

        public void OnImportsSatisfied()
        {
            EventAggregator.GetEvent<InfoPanelEvent>().Subscribe(ShowInfo);
        }

        void ShowInfo(InfoClass info)
        {
            Dispatcher.Invoke(() =>
            {
                InfoText.Text = info.Message;
                InfoProgress.Visibility = info.ProgressBar ? Visibility.Visible : Visibility.Collapsed;
            });
        }
    }
}
