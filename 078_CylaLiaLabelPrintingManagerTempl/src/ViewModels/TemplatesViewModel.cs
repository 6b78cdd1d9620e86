/*
 * Backs the templates list screen. The constructor starts an asynchronous load of all templates
 * and appends their records to the observable Templates collection on the captured context. Add
 * and edit navigate the main content region to the edit view, and edit passes the template code.
 * Delete asks for confirmation and then deletes through the database service. Each time the list
 * is shown, OnNavigatedTo merges templates saved on the edit screen, which that screen queues in
 * the shared templates service, and then empties that queue.
 */
using CylaLia.LabelPrinting.API.Models;
using CylaLia.LabelPrinting.Core;
using CylaLia.LabelPrinting.Core.BModel;
using CylaLia.LabelPrinting.Core.Database;
using CylaLia.LabelPrinting.Core.Database.Models;
using CylaLia.LabelPrinting.Core.Profile;
using CylaLia.LabelPrinting.Manager.Infrastructure;
using CylaLia.LabelPrinting.Manager.Services;
using CylaLia.LabelPrinting.Manager.Templates.Models;
using CylaLia.LabelPrinting.Manager.Templates.Views;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Interactivity.InteractionRequest;
using Microsoft.Practices.Prism.Mvvm;
using Microsoft.Practices.Prism.PubSubEvents;
using Microsoft.Practices.Prism.Regions;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel.Composition;
using System.Linq;
using System.Threading;
using System.Windows.Input;

namespace CylaLia.LabelPrinting.Manager.Templates.ViewModels
{
    [Export]
    public class TemplatesViewModel : BindableBase, INavigationAware
    {
        #region Fields

        private const string PrinterTypesView = "TemplateView";
        private const string EditTemplateView = "EditTemplateView";
        private const string Templateid = "TemplateId";

        private readonly IRegionManager regionManager;

        /// <summary>
        /// Captured at construction so asynchronous callbacks can post collection changes back.
        /// With no current context, the default one posts to the thread pool.
        /// </summary>
        private readonly SynchronizationContext synchronizationContext;

        /// <summary>
        /// Holds the record part of each template; this is the collection the view binds to.
        /// </summary>
        private readonly ObservableCollection<TemplateTR> templates;

        private readonly IDatabaseService templatesService;

        private readonly ITemplatesService localService;

        private readonly DelegateCommand<TemplateTR> addcommand;

        private readonly DelegateCommand<TemplateTR> editcommand;

        private readonly DelegateCommand<TemplateTR> deletecommand;
        private readonly IEventAggregator eventAggregator;

        #endregion Fields

        #region Constructors

        [ImportingConstructor]
        public TemplatesViewModel(IDatabaseService templateService, IRegionManager regionManager
            , IEventAggregator eventAggregator
            , ITemplatesService localService)
        {
            this.localService = localService;
            this.eventAggregator = eventAggregator;
            ConfirmationRequest = new InteractionRequest<Confirmation>();
            synchronizationContext = SynchronizationContext.Current ?? new SynchronizationContext();

            addcommand = new DelegateCommand<TemplateTR>(AddCommandExecute);

            editcommand = new DelegateCommand<TemplateTR>(EditCommandExecute);

            deletecommand = new DelegateCommand<TemplateTR>(DeleteCommandExecute);

            templates = new ObservableCollection<TemplateTR>();

            templatesService = templateService;
            this.regionManager = regionManager;

            // The load finishes in a callback, and each loaded template's record is then added, in
            // the order returned, on the captured context.
            templatesService.BeginGetRawItems<TemplateBM, TemplateTR>(r =>
            {
                var templates = templatesService.EndGetItems<TemplateBM, TemplateTR>(r);
                synchronizationContext.Post(s =>
                {
                    foreach (var item in templates)
                    {
                        Templates.Add(item.TDT);
                    }
                }, null);
            }, null);
        }

        #endregion Constructors

        #region Properties

        public ObservableCollection<TemplateTR> Templates
        {
            get
            {
                return templates;
            }
        }

        public ICommand AddCommand
        {
            get
            {
                return addcommand;
            }
        }

        public ICommand EditCommand
        {
            get
            {
                return editcommand;
            }
        }

        public ICommand DeleteCommand
        {
            get
            {
                return deletecommand;
            }
        }

        public InteractionRequest<Confirmation> ConfirmationRequest { get; private set; }

        #endregion Properties

        #region Methods

        /// <summary>
        /// The argument is not used. Navigating without a TemplateId opens the edit screen in Add
        /// mode.
        /// </summary>
        private void AddCommandExecute(TemplateTR TDT)
        {
            regionManager.RequestNavigate("MainContentRegion", new Uri(EditTemplateView, UriKind.Relative));
        }

        private void EditCommandExecute(TemplateTR TDT)
        {
            if (TDT == null)
            {
                return;
            }
            // The parameters' string form, a query such as ?TemplateId=code, is appended to the
            // view name so the edit screen receives the code.
            NavigationParameters parameters = new NavigationParameters();
            parameters.Add(Templateid, TDT.TemplateCode);
            regionManager.RequestNavigate("MainContentRegion", new Uri(EditTemplateView + parameters, UriKind.Relative));
        }

        private void DeleteCommandExecute(TemplateTR TDT)
        {
            // Nothing is deleted until the confirmation closes; the callback forwards the user's
            // answer together with the selected record.
            ConfirmationRequest.Raise(new Confirmation
            {
                Content = "DeleteData",
                Title = "Confirmation"
            },
            c => { DeleteFromDatabase(c.Confirmed, TDT); });
        }

        /// <summary>
        /// Declining does nothing. Confirming starts a delete operation for a business model
        /// wrapping the record. When the callback runs with both Templates and the record present,
        /// a success message is published and the record is removed from the list on the captured
        /// context. Otherwise, a failure message is published.
        /// </summary>
        private void DeleteFromDatabase(bool yes, TemplateTR tr)
        {
            if (yes)
            {
                templatesService.BeginOperation<TemplateBM, TemplateTR>(TransactionType.Delete,
                    new TemplateBM(templatesService.PassDbService(), tr), r =>
                    {
                        if (Templates != null && tr != null)
                        {
                            synchronizationContext.Post(s =>
                            {
                                eventAggregator.GetEvent<InfoPanelEvent>().Publish(SingletonBaseClass<CurrentProfile>.Instance.Lang.GetMessageById("TemplateDeletedSuccesss"));
                                Templates.Remove(tr);
                            }, null);
                        }
                        else
                        {
                            eventAggregator.GetEvent<InfoPanelEvent>().Publish(SingletonBaseClass<CurrentProfile>.Instance.Lang.GetMessageById("CannotDeleteTemplate"));
                        }
                    }, null);
            }
        }

        /// <summary>
        /// Always true, so the region reuses the existing list instance and OnNavigatedTo runs on
        /// it each time.
        /// </summary>
        public bool IsNavigationTarget(NavigationContext navigationContext)
        {
            return true;
        }

        public void OnNavigatedFrom(NavigationContext navigationContext)
        {
        }

        public void OnNavigatedTo(NavigationContext navigationContext)
        {
            // Merges saved templates by TemplateCode: a match is replaced at the same index, and
            // any other is appended. For example, with A and B listed and B' and C queued, the
            // list becomes A, B', C.
            foreach (var item in localService.Retrieve())
            {
                if (Templates.Any(c => c.TemplateCode == item.TDT.TemplateCode))
                {
                    var template = Templates.Where(c => c.TemplateCode == item.TDT.TemplateCode).First();
                    var index = Templates.IndexOf(template);
                    Templates.RemoveAt(index);
                    Templates.Insert(index, item.TDT);
                }
                else
                {
                    Templates.Add(item.TDT);
                }
            }
            // Emptying the queue keeps the next visit from applying the same items again.
            localService.Clean();
        }

        #endregion Methods
    }
}
