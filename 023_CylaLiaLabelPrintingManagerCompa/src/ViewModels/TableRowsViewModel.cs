using CylaLia.LabelPrinting.API.Models;
using CylaLia.LabelPrinting.Core;
using CylaLia.LabelPrinting.Core.Database;
using CylaLia.LabelPrinting.Core.Database.DataStructure;
using CylaLia.LabelPrinting.Core.Database.Enumerations;
using CylaLia.LabelPrinting.Core.Exceptions;
using CylaLia.LabelPrinting.Core.Profile;
using CylaLia.LabelPrinting.Manager.Infrastructure;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Mvvm;
using Microsoft.Practices.Prism.PubSubEvents;
using Microsoft.Practices.Prism.Regions;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Input;

namespace CylaLia.LabelPrinting.Manager.CompanyPreferences.ViewModels
{
    /// <summary>
    /// What the company preferences' grid screens share, as the automatic triggers screen does it: on navigation
    /// the company (DbName) is connected and the table's rows are read; rows are added and removed in the grid, and
    /// Update adds the new rows, updates the others and deletes the removed ones. TRow is the grid's row, TTR the
    /// table's (a grid row is written as ToTable gives it).
    /// </summary>
    public abstract class TableRowsViewModel<TBM, TTR, TRow> : BindableBase, IConfirmNavigationRequest, INavigationAware
        where TBM : BaseModel<TTR> where TTR : BaseTR where TRow : TTR
    {
        protected readonly IRegionManager regionManager;
        protected readonly IEventAggregator eventAggregator;
        protected readonly ISAPService sapService;
        private readonly SynchronizationContext synchronizationContext;
        private readonly List<TRow> added = new List<TRow>();
        private readonly List<TRow> removed = new List<TRow>();
        private TRow selected;
        private bool updateEnabled;
        protected IRegionNavigationJournal navigationJournal;

        protected TableRowsViewModel(IRegionManager regionManager, IEventAggregator eventAggregator, ISAPService sapService)
        {
            this.synchronizationContext = SynchronizationContext.Current ?? new SynchronizationContext();
            this.regionManager = regionManager;
            this.eventAggregator = eventAggregator;
            this.sapService = sapService;
            Rows = new ObservableCollection<TRow>();
            AddCommand = new DelegateCommand(AddCommandExecute);
            RemoveCommand = new DelegateCommand(RemoveCommandExecute);
            UpdateCommand = new DelegateCommand(UpdateCommandExecute);
            CloseCommand = new DelegateCommand(CloseCommandExecute);
        }

        public ObservableCollection<TRow> Rows { get; private set; }

        public TRow Selected
        {
            get { return selected; }
            set { SetProperty(ref selected, value); }
        }

        public bool UpdateEnabled
        {
            get { return updateEnabled; }
            set { SetProperty(ref updateEnabled, value); }
        }

        public ICommand AddCommand { get; private set; }
        public ICommand RemoveCommand { get; private set; }
        public ICommand UpdateCommand { get; private set; }
        public ICommand CloseCommand { get; private set; }

        /// <summary>The view CloseCommand names to the companies view it returns to.</summary>
        protected abstract string ViewName { get; }

        protected abstract TRow NewRow();

        protected abstract TRow FromTable(TTR tr);

        protected abstract TTR ToTable(TRow row);

        /// <summary>The rows read: all of the table's unless a screen narrows them.</summary>
        protected virtual IParameterList LoadParameters() => new DbParameters();

        protected virtual void OnNavigatedTo(NavigationContext navigationContext, string dbName) { }

        private void AddCommandExecute()
        {
            var row = NewRow();
            added.Add(row);
            Rows.Add(row);
        }

        private void RemoveCommandExecute()
        {
            if (Selected == null)
            {
                eventAggregator.GetEvent<InfoPanelEvent>().Publish(CurrentProfile.Instance.Lang.GetMessageById("NoItemSelected"), false);
                return;
            }
            // A row not stored yet is only dropped from the grid.
            if (!added.Remove(Selected)) removed.Add(Selected);
            Rows.Remove(Selected);
        }

        /// <summary>
        /// Each row is written on its own; a row that fails is counted and stays as it is (a new one is added again,
        /// a removed one deleted again, on the next Update).
        /// </summary>
        public void UpdateCommandExecute()
        {
            int errors = 0;
            foreach (var row in Rows.ToList())
            {
                try
                {
                    var tr = ToTable(row);
                    var model = (TBM)Activator.CreateInstance(typeof(TBM), sapService.PassDbService(), tr);
                    if (added.Contains(row))
                    {
                        tr.ObjectState = TRStateEnumeration.NewInstance;
                        model.Add();
                        added.Remove(row);
                        // The row keeps the number the object service gave the record, so a later update or delete reaches it.
                        typeof(TTR).GetProperty("DocEntry").SetValue(row, Convert.ToInt32(sapService.PassDbService().Transformer.GetLatestId()));
                    }
                    else
                    {
                        tr.ObjectState = TRStateEnumeration.ReaderFromSource;
                        model.Update();
                    }
                }
                catch (Exception ex)
                {
                    errors++;
                    PrintingServiceLog.Instance.Logger.Error(PrintingServiceLog.Instance.PrepareStatement(ex, "error while updating " + typeof(TTR).Name));
                }
            }
            foreach (var row in removed.ToList())
            {
                try
                {
                    var tr = ToTable(row);
                    // The database service deletes a stored record only (the Update state), as the auto triggers' save does.
                    tr.ObjectState = TRStateEnumeration.ReaderFromSource;
                    ((TBM)Activator.CreateInstance(typeof(TBM), sapService.PassDbService(), tr)).Delete();
                    removed.Remove(row);
                }
                catch (Exception ex)
                {
                    errors++;
                    PrintingServiceLog.Instance.Logger.Error(PrintingServiceLog.Instance.PrepareStatement(ex, "error while deleting " + typeof(TTR).Name));
                }
            }
            if (errors > 0)
                eventAggregator.GetEvent<InfoPanelEvent>().Publish(string.Format(CurrentProfile.Instance.Lang.GetMessageById("XErrorsDuringUpdate"), errors), false);
            else
                eventAggregator.GetEvent<InfoPanelEvent>().Publish(CurrentProfile.Instance.Lang.GetMessageById("UpdateCompleted"), false);
        }

        private void CloseCommandExecute()
        {
            var navigationParameters = new NavigationParameters();
            navigationParameters.Add("View", ViewName);
            regionManager.RequestNavigate("MainContentRegion", new Uri("CompaniesView" + navigationParameters, UriKind.Relative));
        }

        /// <summary>Reads the rows (the company must be connected) into the grid, on the captured context.</summary>
        public void Load()
        {
            var rows = sapService.GetItems<TBM, TTR>(LoadParameters()).Select(m => FromTable(m.TDT)).ToList();
            synchronizationContext.Send(s =>
            {
                Rows.Clear();
                added.Clear();
                removed.Clear();
                foreach (var row in rows) Rows.Add(row);
                OnRowsLoaded();
            }, null);
        }

        protected virtual void OnRowsLoaded() { }

        public void ConfirmNavigationRequest(NavigationContext navigationContext, Action<bool> continuationCallback)
        {
            continuationCallback(true);
        }

        public bool IsNavigationTarget(NavigationContext navigationContext) => false;

        public void OnNavigatedFrom(NavigationContext navigationContext)
        {
        }

        public void OnNavigatedTo(NavigationContext navigationContext)
        {
            navigationJournal = navigationContext.NavigationService.Journal;
            string dbName = navigationContext.Parameters["DbName"] == null ? string.Empty : navigationContext.Parameters["DbName"].ToString();
            OnNavigatedTo(navigationContext, dbName);
            Task.Run(() =>
            {
                eventAggregator.GetEvent<InfoPanelEvent>().Publish(CurrentProfile.Instance.Lang.GetMessageById("ConnectingToSAP"), true);
                sapService.Connect(dbName);
                if (!string.IsNullOrEmpty(sapService.GetError()))
                    throw new CannotConnectToSAPException(sapService.GetError());
            }).ContinueWith(h =>
            {
                if (h.Exception != null)
                {
                    foreach (Exception error in h.Exception.InnerExceptions)
                    {
                        PrintingServiceLog.Instance.Logger.Error(PrintingServiceLog.Instance.PrepareStatement(error, "Error while connecting to SAP"));
                        eventAggregator.GetEvent<InfoPanelEvent>().Publish(error.Message, false);
                    }
                    return;
                }
                try
                {
                    eventAggregator.GetEvent<InfoPanelEvent>().Publish(CurrentProfile.Instance.Lang.GetMessageById("GettingData"), true);
                    Load();
                    UpdateEnabled = true;
                    eventAggregator.GetEvent<InfoPanelEvent>().Publish(string.Empty, false);
                }
                catch (Exception error)
                {
                    PrintingServiceLog.Instance.Logger.Error(PrintingServiceLog.Instance.PrepareStatement(error, "error while reading configuration"));
                    eventAggregator.GetEvent<InfoPanelEvent>().Publish(CurrentProfile.Instance.Lang.GetMessageById("ErrorGettingConfiguration"), false);
                }
            });
        }
    }
}
