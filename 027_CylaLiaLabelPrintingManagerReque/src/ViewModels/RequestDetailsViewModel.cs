/*
 * Backs the request-details screen. On each navigation it reads the request id from the
 * parameters, loads that request and its detail rows asynchronously, and fills the printer lists
 * synchronously. Database callbacks and background work hand their results back through the
 * synchronization context captured at construction, so bound properties are set on that context's
 * thread. The create command clones the displayed request and its details as new instances and
 * saves them the chosen number of times on a background task. It then shows the last saved copy
 * and posts a success or partial-failure message. Navigation is always confirmed, and the journal
 * stored by the latest navigation drives the back command.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Input;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Interactivity.InteractionRequest;
using Microsoft.Practices.Prism.Mvvm;
using Microsoft.Practices.Prism.PubSubEvents;
using Microsoft.Practices.Prism.Regions;
using CylaLia.LabelPrinting.Core.Database;
using CylaLia.LabelPrinting.Core.Database.DataStructure;
using CylaLia.LabelPrinting.Core.BModel;
using CylaLia.LabelPrinting.Core.Database.Enumerations;
using CylaLia.LabelPrinting.Core.Database.Models;
using CylaLia.LabelPrinting.Manager.Infrastructure;
using CylaLia.LabelPrinting.Manager.Services;
using CylaLia.LabelPrinting.Manager.Requests.Models;
using CylaLia.LabelPrinting.API.Services.DbServices;
using CylaLia.LabelPrinting.Core.Profile;
using CylaLia.LabelPrinting.Core;
using System.Collections.ObjectModel;
using CylaLia.LabelPrinting.API.Models;
using CylaLia.LabelPrinting.API.Models.BaseModels;

namespace CylaLia.LabelPrinting.Manager.Requests.ViewModels
{
    [Export]
    public class RequestDetailsViewModel : BindableBase, IConfirmNavigationRequest, INavigationAware
    {
        #region Definitions

        private const string RequestView = "ReportView";
        private const string RequestInfoView = "RequestDetailsView";
        private const string RequestId = "RequestId";
        /// <summary>
        /// Starts as Add and becomes Update once a create run finishes, whether or not any copy was
        /// saved.
        /// </summary>
        private StateEnum State;
        private bool updateenabled;
        private readonly IRegionManager regionManager;
        private readonly SynchronizationContext synchronizationContext;
        private readonly IDatabaseService requestsService;
        private ObservableCollection<RequestDetailsTR> requests;
        private ObservableCollection<SAPGroupModel> printers;
        private ObservableCollection<string> printers2;
        private IRegionNavigationJournal navigationJournal;
        /// <summary>
        /// Request id parsed in OnNavigatedTo and sent as the RequestId query value.
        /// </summary>
        private int RID;

        #endregion

        #region Commands

        private readonly DelegateCommand gobackcommand;
        private readonly DelegateCommand createarequestcommand;

        #endregion

        #region Constructor

        private readonly IEventAggregator eventAggregator;

        [ImportingConstructor]
        public RequestDetailsViewModel(IDatabaseService requestsService, IRegionManager regionManager, IEventAggregator eventAggregator)
        {
            ConfirmationRequest = new InteractionRequest<Confirmation>();
            this.eventAggregator = eventAggregator;
            // Captured so callbacks can post to the creating thread; with no current context, a
            // plain SynchronizationContext posts to the thread pool instead.
            synchronizationContext = SynchronizationContext.Current ?? new SynchronizationContext();
            this.requestsService = requestsService;
            printers = new ObservableCollection<SAPGroupModel>();
            printers2 = new ObservableCollection<string>();
            createarequestcommand = new DelegateCommand(CreateARequestCommandExecute);
            gobackcommand = new DelegateCommand(GoBackCommandExecute);
            State = StateEnum.Add;
            // Grid editing starts enabled; EditChecked later sets it to the opposite value.
            DataGridEdit = true;
        }

        #endregion

        #region Properties

        private RequestTR requestTR;
        private ObservableCollection<RequestDetailsBM> requestDetails;
        private bool datagridedit;
        public RequestTR RequestTR { get { return requestTR; } set { SetProperty(ref requestTR, value); } }
        public ObservableCollection<RequestDetailsBM> RequestDetails { get { return requestDetails; } set { SetProperty(ref requestDetails, value); } }

        public bool DataGridEdit { get { return datagridedit; } set { SetProperty(ref datagridedit, value); } }

        private int repeatCount = 1;

        /// <summary>
        /// Number of copies the create command saves; values below 1 are treated as 1 there.
        /// </summary>
        public int RepeatCount { get { return repeatCount; } set { SetProperty(ref repeatCount, value); } }
        private bool editchecked;

        /// <summary>
        /// Setting this also sets DataGridEdit to the inverse, so checking edit mode turns
        /// DataGridEdit off.
        /// </summary>
        public bool EditChecked { get { return editchecked; } set { SetProperty(ref editchecked, value); DataGridEdit = !value; } }
        #endregion

        #region Commands

        public ICommand GoBackCommand { get { return gobackcommand; } }
        public ICommand CreateARequestCommand { get { return createarequestcommand; } }

        public string Title { get; set; }

        public InteractionRequest<Confirmation> ConfirmationRequest { get; private set; }

        #endregion

        /// <summary>
        /// Queries the request by RID asynchronously. The end call runs in the completion callback,
        /// and the first returned request is posted to the captured context before it replaces
        /// RequestTR and, when it has parameters, RequestDetails.
        /// </summary>
        private void GetRequestDetails(int requestId)
        {
            var parameters = new CylaLia.LabelPrinting.Core.Database.BaseParameters()
            {
                Name = RequestId,
                ParameterType = typeof(int),
                Value = RID
            };

            this.requestsService.BeginGetItemsWithParameters<RequestBM, RequestTR>(new DbParameters(parameters), result =>
            {
                var details = this.requestsService.EndGetItems<RequestBM, RequestTR>(result);
                synchronizationContext.Post(
              callBackData =>
              {
                  // An empty result leaves the previously shown request and details untouched.
                  var requestBM = details.FirstOrDefault();
                  if (requestBM != null)
                  {

                      RequestTR = requestBM?.TDT;
                      if (requestBM?.Parameters != null)
                      {
                          RequestDetails = new ObservableCollection<RequestDetailsBM>(requestBM?.Parameters);
                      }

                  }
              }, null);
            }, null);
        }


        public ObservableCollection<SAPGroupModel> Printers { get { return printers; } set { SetProperty(ref printers, value); } }

        public ObservableCollection<string> Printers2 { get { return printers2; } set { SetProperty(ref printers2, value); } }

        /// <summary>
        /// Loads installed printers once: a non-empty Printers list returns early, so later
        /// navigations reuse the first load. Each printer code fills both the name and the
        /// description of a group model and is also added to Printers2.
        /// </summary>
        private void GetPrinters()
        {
            if (this.Printers != null && this.Printers.Count > 0)
            {
                return;
            }
            this.Printers.Clear();
            var parameters = new CylaLia.LabelPrinting.Core.Database.BaseParameters()
            {

            };
            var dBParameters = new DbParameters(parameters);
            // This query runs synchronously on the calling thread, unlike the details load.
            foreach (var printer in this.requestsService.GetItems<InstalledPrinterBM, InstalledPrinterTR>(dBParameters))
            {
                this.Printers.Add(new SAPGroupModel() { Name = printer.TDT.PrinterCode, Description = printer.TDT.PrinterCode });
                this.Printers2.Add(printer.TDT.PrinterCode);
            }
        }

        #region Command Executes

        /// <summary>
        /// Snapshots the copy count and the current data on the calling thread, then saves the
        /// copies on a background task.
        /// </summary>
        private void CreateARequestCommandExecute()
        {
            // Each new business object is built around this service, while the saves themselves go
            // through requestsService.
            var clonedService = requestsService.PassDbService();

            // For example, a RepeatCount of 0 or -2 becomes 1, and 3 stays 3.
            int copies = RepeatCount < 1 ? 1 : RepeatCount;
            RequestTR sourceTR = this.RequestTR;
            // Details are reduced to their TDT records so each copy can clone them; with no
            // details, the copies are saved without detail rows.
            var sourceDetails = this.RequestDetails == null ? new List<RequestDetailsTR>() :
            this.RequestDetails.Select(d => d.TDT).ToList();

            Task.Run(() =>
            {
                RequestBM lastSaved = null;
                int added = 0;
                for (int i = 0; i < copies; i++)
                {
                    // Each pass clones the snapshot again and marks the clone and its detail
                    // clones as new instances with status C before the Add operation. A null
                    // RequestTR makes this throw, which faults the task and is reported as 0
                    // saved.
                    RequestTR newTr = (RequestTR)sourceTR.Clone();
                    newTr.ObjectState = TRStateEnumeration.NewInstance;
                    newTr.Status = "C";
                    newTr.ReportStatus = "C";
                    var newDetails = sourceDetails.Select(d =>
                    {
                        var cloned = (RequestDetailsTR)d.Clone();
                        cloned.ObjectState = TRStateEnumeration.NewInstance;
                        return new RequestDetailsBM(clonedService, cloned);
                    }).ToList();

                    var locbase = new RequestBM(clonedService, newTr, newDetails);

                    var updateResult = requestsService.BeginOperation<RequestBM, RequestTR>(TransactionType.Add, locbase, null, null);
                    var result = requestsService.EndOperation<RequestBM, RequestTR>(updateResult);
                    // A null result stops the loop, so later copies are not attempted. For
                    // example, with 3 copies and a null on the second save, Added is 1 and Last is
                    // the first saved copy.
                    if (result == null)
                    {
                        break;
                    }
                    lastSaved = result;
                    added++;
                }
                // Carries both the last saved request and how many saves succeeded.
                return new { Last = lastSaved, Added = added };

            }).ContinueWith((task) =>
            {
                // The continuation runs whether the task succeeded or faulted, and posts back to
                // the captured context before touching bound properties.
                synchronizationContext.Post(callBackData =>
                {
                    this.State = StateEnum.Update;

                    // Result is read only when there is no exception, because reading it on a
                    // faulted task would rethrow.
                    var lastUpdated = task.Exception == null ? task.Result : null;
                    if (lastUpdated != null && lastUpdated.Last != null)
                    {
                        RequestTR = lastUpdated.Last.TDT;
                        RequestDetails = new ObservableCollection<RequestDetailsBM>(lastUpdated.Last.Parameters);
                    }

                    // The success message appears only when every requested copy was saved;
                    // otherwise the message shows saved/requested, such as (1/3).
                    if (lastUpdated != null && lastUpdated.Added == copies)
                    {
                        eventAggregator.GetEvent<InfoPanelEvent>().Publish(CurrentProfile.Instance.Lang.GetMessageById("datapublished"), false);

                    }
                    else
                    {
                        int added = lastUpdated == null ? 0 : lastUpdated.Added;
                        eventAggregator.GetEvent<InfoPanelEvent>().Publish($"{CurrentProfile.Instance.Lang.GetMessageById("couldnotupdate")} ({added}/{copies})", false);
                    }

                }, null);
            });
        }
        private void GoBackCommandExecute()
        {
            // Does nothing until OnNavigatedTo has stored a journal.
            navigationJournal?.GoBack();
        }
        #endregion

        #region Nav Aware

        void IConfirmNavigationRequest.ConfirmNavigationRequest(NavigationContext navigationContext, Action<bool> continuationCallback)
        {
            // Navigation away is always allowed without a prompt.
            continuationCallback(true);
        }

        public bool IsNavigationTarget(NavigationContext navigationContext)
        {
            // Returning true lets Prism reuse this instance for every navigation to the view.
            return true;
        }

        public void OnNavigatedFrom(NavigationContext navigationContext)
        {

        }

        public void OnNavigatedTo(NavigationContext navigationContext)
        {
            // RequestId must be present and parse as an int; otherwise this throws before anything
            // is loaded.
            RID = int.Parse(navigationContext.Parameters[RequestId].ToString());
            // Reset on each arrival because the instance is reused.
            RepeatCount = 1;
            // Only the presence of Specyfic matters: any value sets EditChecked true, which turns
            // DataGridEdit off.
            var specyfic = navigationContext.Parameters["Specyfic"];
            Title = $"Request details for RequestId {RID}";
            GetRequestDetails(RID);
            GetPrinters();
            EditChecked = specyfic != null;
            navigationJournal = navigationContext.NavigationService.Journal;
        }

        #endregion
    }


}
