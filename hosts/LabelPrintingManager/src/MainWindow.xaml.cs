using System;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using System.Linq;
using System.Windows;
using CylaLia.LabelPrinting.Manager.Infrastructure;
using MahApps.Metro.Controls;
using Microsoft.Practices.Prism.PubSubEvents;
using Microsoft.Practices.Prism.Regions;

namespace CylaLia.LabelPrinting.Manager
{
    /// <summary>
    /// The shell: the modules' navigation items in MainNavigationRegion (in their ViewSortHint order), the
    /// view navigated to in MainContentRegion, and the information panel the modules publish to.
    /// </summary>
    [Export]
    public partial class MainWindow : MetroWindow, IPartImportsSatisfiedNotification
    {
        [Import]
        public IRegionManager RegionManager;

        [Import]
        public IEventAggregator EventAggregator;

        [Import]
        public CompositionContainer Container;

        public MainWindow()
        {
            InitializeComponent();
        }

        public void OnImportsSatisfied()
        {
            EventAggregator.GetEvent<InfoPanelEvent>().Subscribe(ShowInfo);
            RegionManager.Regions["MainContentRegion"].NavigationService.Navigated += (s, e) => ShowContent(e.Uri);
            Loaded += (s, e) => FillNavigation();
        }

        /// <summary>
        /// The navigation items the modules registered with MainNavigationRegion, created through MEF.
        /// </summary>
        void FillNavigation()
        {
            var registered = (RegionManager as Microsoft.Practices.Prism.Regions.RegionManager)?.RegisteredViews;
            if (registered == null || !registered.TryGetValue("MainNavigationRegion", out var types))
                return;
            var region = RegionManager.Regions["MainNavigationRegion"];
            foreach (var type in types.OrderBy(t => (t.GetCustomAttributes(typeof(ViewSortHintAttribute), true).FirstOrDefault() as ViewSortHintAttribute)?.Hint))
            {
                var view = Container.GetExportedValues<object>(AttributedModelServices.GetContractName(type)).FirstOrDefault();
                if (view == null) continue;
                region.Add(view);
                NavigationHost.Items.Add(view);
            }
        }

        /// <summary>
        /// The view exported under the navigation target's name (the part of the URI before its query).
        /// </summary>
        void ShowContent(Uri uri)
        {
            string name = uri.OriginalString.Split('?')[0];
            var view = Container.GetExportedValues<object>(name).FirstOrDefault();
            if (view == null) return;
            Dispatcher.Invoke(() => ContentHost.Content = view);
            var aware = (view as FrameworkElement)?.DataContext as INavigationAware ?? view as INavigationAware;
            aware?.OnNavigatedTo(new NavigationContext(RegionManager.Regions["MainContentRegion"].NavigationService, uri));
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
