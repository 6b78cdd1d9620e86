using System;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using System.Linq;
using System.Threading;
using CommonServiceLocator;
using CylaLia.LabelPrinting.Core;
using CylaLia.LabelPrinting.Core.Profile;
using CylaLia.LabelPrinting.Manager.Infrastructure;
using CylaLia.LabelPrinting.Manager.Templates.Models;
using CylaLia.LabelPrinting.Manager.Templates.ViewModels;
using Microsoft.Practices.Prism.MefExtensions;
using Microsoft.Practices.Prism.MefExtensions.Regions;
using Microsoft.Practices.Prism.PubSubEvents;
using Microsoft.Practices.Prism.Regions;
using Xunit;

// The tests write the one profile da.xml the manager reads: one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace CylaLia.LabelPrinting.Manager.Services.Tests
{
    /// <summary>
    /// J17, a template added (078): the templates screen's Add opens the edit screen in the content region, its Save
    /// stores the template through the manager's DatabaseService, and its Cancel goes back through the region's
    /// navigation journal to the templates screen, which then lists the saved template. Prism (stubs/Prism) composed
    /// with MEF as the bootstrapper composes it; the WPF views are stood in for by their names (see below).
    /// </summary>
    public class TemplateEditNavigationTests
    {
        [Fact]
        public void TemplateAdded_SaveThenCancel_GoesBackThroughTheJournalToTheListWithIt()
        {
            string code = "T" + Guid.NewGuid().ToString("N").Substring(0, 8);
            ServiceDatabase.Create();
            Action restore = ServiceDatabase.Profile();
            try
            {
                SingletonBaseClass<CurrentProfile>.Instance.InitializeLanguage();   // the screens' messages, as App loads them
                // Prism's MEF parts (those of its assembly that load without WPF) and 078's screens over 095's service
                var container = new CompositionContainer(new TypeCatalog(typeof(MefServiceLocatorAdapter), typeof(EventAggregator), typeof(MefRegionManager),
                    typeof(MefRegionNavigationService), typeof(MefRegionNavigationJournal), typeof(MefRegionNavigationContentLoader),
                    typeof(DatabaseService), typeof(TemplatesViewModel), typeof(EditTemplateViewModel), typeof(TemplateService),
                    typeof(TemplatesView), typeof(EditTemplateView)));
                container.ComposeExportedValue(container);
                var locator = container.GetExportedValue<IServiceLocator>();
                ServiceLocator.SetLocatorProvider(() => locator);
                var regionManager = container.GetExportedValue<IRegionManager>();
                regionManager.Regions.Add(new SingleActiveRegion { Name = "MainContentRegion" });   // the shell's ContentControl
                var region = regionManager.Regions["MainContentRegion"];

                regionManager.RequestNavigate("MainContentRegion", new Uri("TemplatesView", UriKind.Relative));   // the templates tab
                var list = container.GetExportedValue<TemplatesViewModel>();
                list.AddCommand.Execute(null);
                var edit = Assert.IsType<EditTemplateView>(region.ActiveViews.Single()).DataContext;

                edit.TemplateBM.TDT.TemplateCode = code;
                edit.TemplateBM.TDT.TemplateName = "Box label";
                edit.ExecuteCommand.Execute(null);
                // saved once the form is cleared for the next template (the save's last step)
                for (int i = 0; i < 100 && (edit.State != StateEnum.Saved || edit.TemplateBM.TDT.TemplateCode != null); i++) Thread.Sleep(100);
                Assert.Equal(StateEnum.Saved, edit.State);
                Assert.Equal("Box label", ServiceDatabase.Sql(ServiceDatabase.Schema, "SELECT \"TEMPLATENAME\" FROM \"CT_LP_PRINTINGTEMPLATES\" WHERE \"TEMPLATECODE\" = @p0", code));

                edit.CancelCommand.Execute(null);

                Assert.IsType<TemplatesView>(region.ActiveViews.Single());
                Assert.Equal("TemplatesView", region.NavigationService.Journal.CurrentEntry.Uri.OriginalString);
                Assert.Contains(list.Templates, t => t.TemplateCode == code);
            }
            finally
            {
                restore();
                ServiceDatabase.Sql(ServiceDatabase.Schema, "DELETE FROM \"CT_LP_PRINTINGTEMPLATES\" WHERE \"TEMPLATECODE\" = @p0", code);
            }
        }

        // Stand-ins of the WPF views (which do not load under Mono): named and exported as 078's views, each with its
        // view model as DataContext, to which it hands Prism's navigation calls as Prism hands them to a view's DataContext.
        public abstract class ViewOf<T> : IConfirmNavigationRequest where T : class
        {
            protected ViewOf(T viewModel) { DataContext = viewModel; }
            public T DataContext { get; private set; }
            public void ConfirmNavigationRequest(NavigationContext c, Action<bool> callback)
            {
                if (DataContext is IConfirmNavigationRequest confirm) confirm.ConfirmNavigationRequest(c, callback); else callback(true);
            }
            public bool IsNavigationTarget(NavigationContext c) => ((INavigationAware)DataContext).IsNavigationTarget(c);
            public void OnNavigatedFrom(NavigationContext c) => ((INavigationAware)DataContext).OnNavigatedFrom(c);
            public void OnNavigatedTo(NavigationContext c) => ((INavigationAware)DataContext).OnNavigatedTo(c);
        }

        [Export("TemplatesView")]
        public class TemplatesView : ViewOf<TemplatesViewModel>
        {
            [ImportingConstructor] public TemplatesView(TemplatesViewModel viewModel) : base(viewModel) { }
        }

        [Export("EditTemplateView"), PartCreationPolicy(CreationPolicy.NonShared)]
        public class EditTemplateView : ViewOf<EditTemplateViewModel>
        {
            [ImportingConstructor] public EditTemplateView(EditTemplateViewModel viewModel) : base(viewModel) { }
        }
    }
}
