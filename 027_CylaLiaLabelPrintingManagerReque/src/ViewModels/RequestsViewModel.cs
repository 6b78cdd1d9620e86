namespace CylaLia.LabelPrinting.Manager.Requests.ViewModels
{
    using CylaLia.LabelPrinting.API.Models;
    using CylaLia.LabelPrinting.API.Models.BaseModels;
    using CylaLia.LabelPrinting.API.Services.DbServices;
    using CylaLia.LabelPrinting.Core;
    using CylaLia.LabelPrinting.Core.Database;
    using CylaLia.LabelPrinting.Core.Database.Data.SAPTableRepresentation;
    using CylaLia.LabelPrinting.Core.Database.DataStructure;
    using CylaLia.LabelPrinting.Core.Database.Models;
    using CylaLia.LabelPrinting.Core.Profile;
    using CylaLia.LabelPrinting.Core.Services.Connections;
    using CylaLia.LabelPrinting.Manager.Infrastructure;
    using CylaLia.LabelPrinting.Manager.Infrastructure.Helpers;
    using CylaLia.LabelPrinting.Manager.Services;
    using CylaLia.LabelPrinting.Manager.Requests.Models;
    using CylaLia.LabelPrinting.Manager.Requests.Views;
    using CylaLia.LabelPrinting.WebApiClient;
    using Microsoft.Practices.Prism;
    using Microsoft.Practices.Prism.Commands;
    using Microsoft.Practices.Prism.Interactivity.InteractionRequest;
    using Microsoft.Practices.Prism.Mvvm;
    using Microsoft.Practices.Prism.PubSubEvents;
    using Microsoft.Practices.Prism.Regions;
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.ComponentModel;
    using System.ComponentModel.Composition;
    using System.Linq;
    using System.Threading;
    using System.Threading.Tasks;
    using System.Windows;
    using System.Windows.Data;
    using System.Windows.Input;

    /// <summary>
    /// View Model for the Requests views. It contains the logic for the actions that can be invoked from the UI.
    /// </summary>
    [Export]
    public class RequestsViewModel : BindableBase, INavigationAware
    {
        /// <summary>
        /// Gets the interaction request object for triggering the confirmation UI from the view model
        /// </summary>
        public InteractionRequest<Confirmation> ConfirmationRequest { get; private set; }

        /// <summary>
        /// The request info view name
        /// </summary>
        private const string RequestInfoView = "RequestDetailsView";

        /// <summary>
        /// The request id parameter key
        /// </summary>
        private const string RequestId = "RequestId";

        /// <summary>
        /// The default number of requests returned by a list query.
        /// </summary>
        private const int DefaultResultLimit = 10;

        /// <summary>
        /// The default number of days between FromDate and ToDate.
        /// </summary>
        private const int DefaultDateRangeInDays = 7;

        /// <summary>
        /// Part of search by template name. Dictionary templateCode - template name
        /// </summary>
        private Dictionary<string, string> templateDictCache = new Dictionary<string, string>();

        /// <summary>
        /// Part of search by template name. Dictionary templateCode+DbName - template name
        /// </summary>
        private Dictionary<string, string> templateDictCacheNames;

        /// <summary>
        /// The base request service
        /// </summary>
        private readonly IDatabaseService requestsService;

        /// <summary>
        /// Caches the parameter mapper list per company, keyed by company database name.
        /// </summary>
        private readonly Dictionary<string, List<ParameterMapperTR>> parameterMapperCache
            = new Dictionary<string, List<ParameterMapperTR>>();

        /// <summary>
        /// The parameter mappings of the company database of the selected request.
        /// </summary>
        public static List<ParameterMapperTR> ParameterMapper = null;

        /// <summary>
        /// The region manager used for programmatic region navigation
        /// </summary>
        private readonly IRegionManager regionManager;

        /// <summary>
        /// The synchronization context for async calls
        /// </summary>
        private readonly SynchronizationContext synchronizationContext;

        /// <summary>
        /// All requests in the collection.
        /// </summary>
        private ObservableCollection<RequestTR> requests;

        /// <summary>
        /// The templates.
        /// </summary>
        private readonly ObservableCollection<TemplateTR> templates;

        private List<RunParametersTR> AllParameters;
        private List<ErrorLogTR> AllErrors;

        public static List<string> RequestDetailsListKeys;

        public static List<string> RequestDetailsListValues;

        public static Dictionary<string, string> RequestDetailsDict;

        public static Dictionary<string, string> RequestsDict;

        public static Dictionary<string, string> ParametersMappingsDict;

        /// <summary>
        /// The run templates
        /// </summary>
        public static List<string> RunTemplates;


        public static List<string> CurrentParameters;



        /// <summary>
        /// The requests lcv
        /// </summary>
        private ListCollectionView requestsLCV;

        /// <summary>
        /// The selected request
        /// </summary>
        private RequestTR selected;

        /// <summary>
        /// The selected run parameter
        /// </summary>
        private RunParametersTR selectedRunParameter;

        /// <summary>
        /// The apply command
        /// </summary>
        private readonly DelegateCommand applycommand;

        /// <summary>
        /// The refresh command
        /// </summary>
        private readonly DelegateCommand refreshcommand;

        /// <summary>
        /// The information command
        /// </summary>
        private readonly DelegateCommand infocommand;

        /// <summary>
        /// The retry this request command
        /// </summary>
        private readonly DelegateCommand retrythisrequestcommand;

        /// <summary>
        /// The copy request command
        /// </summary>
        private readonly DelegateCommand copyrequestcommand;

        /// <summary>
        /// The copy request specyfic printer command
        /// </summary>
        private readonly DelegateCommand copyrequestspecyficprintercommand;

        /// <summary>
        /// The details switch command
        /// </summary>
        private readonly DelegateCommand detailsswitchcommand;

        /// <summary>
        /// The details command
        /// </summary>
        private readonly DelegateCommand detailscommand;

        /// <summary>
        /// Command that toggles the RequestId From/To popup
        /// </summary>
        private readonly DelegateCommand toggleRequestIdPopupCommand;

        /// <summary>
        /// Command that clears the RequestId From/To range and re-applies the filter
        /// </summary>
        private readonly DelegateCommand clearRequestIdFilterCommand;

        /// <summary>
        /// The clear filters command
        /// </summary>
        private readonly DelegateCommand clearfilterscommand;

        /// <summary>
        /// The request cleanup wizard command
        /// </summary>
        private readonly DelegateCommand requestcleanupwizardcommand;

        /// <summary>
        /// The show log command
        /// </summary>
        private readonly DelegateCommand showlogcommand;

        /// <summary>
        /// The request id range filter values (null = no bound on that side)
        /// </summary>
        private long? requestIdFrom;

        /// <summary>
        /// The request id range filter values (null = no bound on that side)
        /// </summary>
        private long? requestIdTo;

        /// <summary>
        /// Whether the RequestId From/To popup is currently open
        /// </summary>
        private bool requestIdPopupOpen;

        /// <summary>
        /// The event aggregator
        /// </summary>
        private readonly IEventAggregator eventAggregator;

        /// <summary>
        /// The result limit for the number of requests resulted by the query.
        /// </summary>
        private int resultlimit;

        /// <summary>
        /// The from date for the requests date range.
        /// </summary>
        private DateTime fromDate;

        /// <summary>
        /// The to date for the requests date range.
        /// </summary>
        private DateTime toDate;

        /// <summary>
        /// The parameters search query
        /// </summary>
        private DbParameters paramters;

        /// <summary>
        /// The is hana flag
        /// </summary>
        private bool isHana;

        /// <summary>
        /// The details switch.
        /// </summary>
        private bool detailsSwitch;

        /// <summary>
        /// The is loading flag
        /// </summary>
        private bool isLoading;

        /// <summary>
        /// The filters
        /// </summary>
        private ObservableCollection<GridColumnFilter> _filters;

        /// <summary>
        /// The request errors
        /// </summary>
        private ObservableCollection<ErrorLogTR> requesterrors;

        /// <summary>
        /// The run parameters
        /// </summary>
        private ObservableCollection<RunParametersTR> runparameters;

        /// <summary>
        /// The run parameters
        /// </summary>
        private ObservableCollection<NameValue> runparametersnamevalue;

        /// <summary>
        /// The request details
        /// </summary>
        private ObservableCollection<RequestDetailsTR> requestDetails;

        // The id of the request whose details were last loaded
        long lastRequestId = 0;

        /// <summary>
        /// The filter predicate of the requests view
        /// </summary>
        private Predicate<object> _resFilter;

        /// <summary>
        /// The height of the details row when the details panel is open
        /// </summary>
        private static readonly GridLength OpenDetailsRowHeight = GridLength.Auto;

        private string _MarkAll = CurrentProfile.Instance.Lang.GetMessageById("markall");

        private string _UnmarkAll = CurrentProfile.Instance.Lang.GetMessageById("unmarkall");

        /// <summary>
        /// Gets or sets the "mark all" caption.
        /// </summary>
        public string MarkAll
        {
            get { return _MarkAll; }
            set { SetProperty(ref _MarkAll, value, "MarkAll"); }
        }

        /// <summary>
        /// Gets or sets the "unmark all" caption.
        /// </summary>
        public string UnmarkAll
        {
            get { return _UnmarkAll; }
            set { SetProperty(ref _UnmarkAll, value, "UnmarkAll"); }
        }

        /// <summary>
        /// Gets or sets whether the details panel is shown. Switching it on reloads the details of the selected request.
        /// </summary>
        public bool DetailsSwitch
        {
            get { return detailsSwitch; }
            set
            {
                // The row height follows the requested value even when the value does not change.
                if (value)
                    DetailsRowHeight = OpenDetailsRowHeight;
                else
                    DetailsRowHeight = new GridLength(0);

                // The reload happens only when the switch actually turns on and a request is
                // selected. Reading the getter does the loading.
                if (SetProperty(ref detailsSwitch, value, "DetailsSwitch") && value && selected != null)
                {
                    lastRequestId = 0;
                    // reading Selected loads the details of the selected request
                    _ = Selected;
                }
            }
        }

        /// <summary>
        /// Gets or sets whether the database is HANA.
        /// </summary>
        public bool IsHana
        {
            get { return isHana; }
            set { SetProperty(ref isHana, value, "IsHana"); }
        }

        /// <summary>
        /// Gets or sets whether requests are being loaded.
        /// </summary>
        public bool IsLoading
        {
            get { return isLoading; }
            set
            {
                // Apply and Refresh are disabled while a load is running. Their CanExecute depends
                // on IsLoading, so they must be re-queried when it changes.
                if (SetProperty(ref isLoading, value, "IsLoading"))
                {
                    applycommand.RaiseCanExecuteChanged();
                    refreshcommand.RaiseCanExecuteChanged();
                }
            }
        }

        /// <summary>
        /// Gets or sets the height of the details row.
        /// </summary>
        public GridLength DetailsRowHeight
        {
            get { return detailsRowHeight; }
            set { SetProperty(ref detailsRowHeight, value, "DetailsRowHeight"); }
        }

        private GridLength detailsRowHeight = new GridLength(0);

        /// <summary>
        /// Initializes a new instance of the <see cref="RequestsViewModel" /> class.
        /// </summary>
        [ImportingConstructor]
        public RequestsViewModel(IDatabaseService requestsService, IDatabaseService templateService, IRegionManager regionManager, IEventAggregator eventAggregator)
        {
            ConfirmationRequest = new InteractionRequest<Confirmation>();
            this.eventAggregator = eventAggregator;
            // When the constructor runs off the UI thread, a plain SynchronizationContext is used.
            // Its Post runs callbacks on the thread pool and not on the dispatcher.
            this.synchronizationContext = SynchronizationContext.Current ?? new SynchronizationContext();
            this.applycommand = new DelegateCommand(this.ApplyCommandExecute, () => !IsLoading);
            this.refreshcommand = new DelegateCommand(this.RefreshCommandExecute, () => !IsLoading);
            this.infocommand = new DelegateCommand(this.InfoCommandExecute);
            retrythisrequestcommand = new DelegateCommand(this.RetryThisRequestCommandExecute);
            copyrequestcommand = new DelegateCommand(this.CopyRequestCommandExecute);
            copyrequestspecyficprintercommand = new DelegateCommand(this.CopyRequestSpecyficPrinterCommandExecute);
            detailscommand = new DelegateCommand(this.DetailsCommandExecute);
            toggleRequestIdPopupCommand = new DelegateCommand(this.ToggleRequestIdPopupExecute);
            clearRequestIdFilterCommand = new DelegateCommand(this.ClearRequestIdFilterExecute);
            clearfilterscommand = new DelegateCommand(this.ClearFiltersExecute);
            requestcleanupwizardcommand = new DelegateCommand(this.RequestCleanupWizardCommandExecute);
            showlogcommand = new DelegateCommand(this.ShowLogCommandExecute, () => Selected != null);
            detailsswitchcommand = new DelegateCommand(this.DetailsSwitchCommandExecute);
            this.requests = new ObservableCollection<RequestTR>();
            AllErrors = new List<ErrorLogTR>();
            AllParameters = new List<RunParametersTR>();
            this.requestsService = requestsService;
            this.regionManager = regionManager;
            ResetHeaderToDefaults();
            templateDictCacheNames = new Dictionary<string, string>();
            RunTemplates = new List<string>();
            CurrentParameters = new List<string>();
            this.Parameters = new DbParameters();

            this.IsHana = this.requestsService.CloneDbService().Connection is HanaDbConnection;
            // GetParameters reads FromDate, ToDate and ResultLimit, so ResetHeaderToDefaults must
            // run before it. Otherwise the first query would use default DateTime values and a
            // limit of zero.
            GetParameters(this.IsHana);

            // The first load starts before the column filters and the collection view exist. Its
            // results are applied later on the synchronization context.
            GetRequests();

            _filters = new ObservableCollection<GridColumnFilter>();

            _resFilter = new Predicate<object>(FilterFunction);

            GridColumnFilter companydbName = new GridColumnFilter("CompanyDatabase", this, typeof(RequestTR));
            _filters.Add(companydbName);

            GridColumnFilter requester = new GridColumnFilter("Requester", this, typeof(RequestTR));
            _filters.Add(requester);

            GridColumnFilter status = new GridColumnFilter("Status", this, typeof(RequestTR));
            _filters.Add(status);

            GridColumnFilter reportstatus = new GridColumnFilter("ReportStatus", this, typeof(RequestTR));
            _filters.Add(reportstatus);

            GridColumnFilter transactiontype = new GridColumnFilter("TransactionType", this, typeof(RequestTR));
            _filters.Add(transactiontype);

            GridColumnFilter printer = new GridColumnFilter("Printer", this, typeof(RequestTR));
            _filters.Add(printer);

            this.runparametersnamevalue = new ObservableCollection<CylaLia.LabelPrinting.Manager.Requests.Models.NameValue>();
        }

        /// <summary>
        /// Gets or sets the parameters of the requests query.
        /// </summary>
        public CylaLia.LabelPrinting.Core.Database.DataStructure.DbParameters Parameters
        {
            get { return paramters; }

            set { SetProperty(ref paramters, value, "Parameters"); }
        }

        /// <summary>
        /// Gets or sets the result limit for the number of requests resulted by the query.
        /// </summary>
        public int ResultLimit
        {
            get { return resultlimit; }
            set { SetProperty(ref resultlimit, value, "ResultLimit"); }
        }

        /// <summary>
        /// Gets or sets the start date for the requests date range.
        /// </summary>
        public DateTime FromDate
        {
            get { return fromDate; }
            set { SetProperty(ref fromDate, value, "FromDate"); }
        }

        /// <summary>
        /// Gets or sets the end date for the requests date range.
        /// </summary>
        public DateTime ToDate
        {
            get { return toDate; }
            set { SetProperty(ref toDate, value, "ToDate"); }
        }

        /// <summary>
        /// Gets or sets the grid filters.
        /// </summary>
        public ObservableCollection<GridColumnFilter> GridFilters
        {
            get { return _filters; }
            set { SetProperty(ref _filters, value, "GridFilters"); }
        }

        /// <summary>
        /// Gets or sets the requests collection view.
        /// </summary>
        public ListCollectionView RequestsLCV
        {
            get
            {
                return this.requestsLCV;
            }

            set
            {
                SetProperty(ref requestsLCV, value, "RequestsLCV");
            }
        }

        /// <summary>
        /// Gets or sets the requests.
        /// </summary>
        public ObservableCollection<RequestTR> Requests
        {
            get
            {
                return this.requests;
            }

            set
            {
                SetProperty(ref requests, value, "Requests");
            }
        }

        /// <summary>
        /// Gets or sets the request errors.
        /// </summary>
        public ObservableCollection<ErrorLogTR> RequestErrors
        {
            get
            {
                return requesterrors;
            }
            set
            {
                SetProperty(ref requesterrors, value, "RequestErrors");
            }
        }
        /// <summary>
        /// Gets or sets the run parameters.
        /// </summary>
        public ObservableCollection<RunParametersTR> RunParameters
        {
            get
            {
                return runparameters;
            }

            set
            {
                SetProperty(ref runparameters, value, "RunParameters");
            }
        }

        /// <summary>
        /// Gets or sets the run parameters name value.
        /// </summary>
        public ObservableCollection<CylaLia.LabelPrinting.Manager.Requests.Models.NameValue> Runparametersnamevalue
        {
            get
            {
                return runparametersnamevalue;
            }

            set
            {
                SetProperty(ref runparametersnamevalue, value, "Runparametersnamevalue");
            }
        }


        /// <summary>
        /// Gets or sets the request details.
        /// </summary>
        public ObservableCollection<RequestDetailsTR> RequestDetails
        {
            get
            {
                return this.requestDetails;
            }

            set
            {
                SetProperty(ref requestDetails, value, "RequestDetails");
            }
        }

        /// <summary>
        /// Returns the template name for a code in a company database, falling back to the code as
        /// text. Only names that are found are cached, so codes with no name are queried again
        /// every time.
        /// </summary>
        private string getTemplateName(String DbName, int templateCode)
        {
            string result = templateCode.ToString();

            if (string.IsNullOrEmpty(DbName))
            {
                return result;
            }
            // The cache key is the database name joined directly to the code. For example "DB1"
            // and 23 give "DB123", which is the same key as "DB12" with 3.
            if (templateDictCacheNames.ContainsKey(DbName + templateCode.ToString()))
            {
                templateDictCacheNames.TryGetValue(DbName + templateCode.ToString(), out result);

            }
            else
            {

                try
                {

                    var templateMapper = ((IService)this.requestsService).PassDbService().GetObjects<TemplatesDefinitionTR>(new DbParameters(DbName, new BaseParameters { Name = "DocEntry", ParameterType = typeof(int), Value = templateCode })).FirstOrDefault();


                    if (templateMapper != null)
                    {
                        if (!String.IsNullOrEmpty(templateMapper.U_Name))
                        {

                            result = templateMapper.U_Name;
                            templateDictCacheNames.Add(DbName + templateCode.ToString(), result);
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Lookup errors are logged and the code text is returned in place of a name.
                    SingletonBaseClass<PrintingServiceLog>.Instance.Logger.Error(SingletonBaseClass<PrintingServiceLog>.Instance.PrepareStatement(ex, "Error while getTemplateName"));
                }
            }
            return result;
        }

        public RunParametersTR SelectedRunParameter
        {
            get => selectedRunParameter;
            // Setting null clears the displayed name/value pairs. A non-null value rebuilds them
            // from that run parameter row.
            set
            {
                SetProperty(ref selectedRunParameter, value, "SelectedRunParameter");
                if (selectedRunParameter != null)
                {
                    FillRunParameters(selectedRunParameter);
                }
                else
                {
                    Runparametersnamevalue.Clear();
                }
            }
        }

        private void FillRunParameters(RunParametersTR rp)
        {
            // First throws if rp's TemplateCode (a name by now) has no entry in templateDictCache.
            // The cache is filled by the Selected run parameter callback, so this needs details to
            // have been loaded first.
            var templateCode =
                templateDictCache.Where(k => k.Value == rp.TemplateCode)
                                 .First()
                                 .Key;

            // This looks up by the raw template code recovered from the cache, because
            // ParameterMapper is keyed by code and not by name.
            var parameterNames = getRunParameters(templateCode)
                .GroupBy(a => a)
                .Select(z => z.Key)
                .ToList();

            CurrentParameters = parameterNames;

            Runparametersnamevalue.Clear();

            foreach (var pn in parameterNames)
            {
                var requestParameterName = pn;
                if (requestParameterName == "NumberOfCopies")
                    requestParameterName = "NoOfCopies";

                try
                {
                    Runparametersnamevalue.Add(new NameValue
                    {
                        Name = pn,
                        Value = rp[requestParameterName].ToString()
                    });
                }
                catch (Exception ex)
                {
                    SingletonBaseClass<PrintingServiceLog>.Instance.Logger.Error(
                        SingletonBaseClass<PrintingServiceLog>.Instance.PrepareStatement(ex, "Error while get template parameter")
                    );
                }
            }
        }

        /// <summary>
        /// Gets or sets the selected request. Reading it loads the errors, run parameters and details
        /// of a newly selected request when the details panel is switched on.
        /// </summary>
        public RequestTR Selected
        {
            get
            {
                if (selected != null)
                {
                    // lastRequestId records the last request handled. Resetting it to 0 forces a
                    // reload on the next read.
                    if (selected.RequestId == lastRequestId)
                    {
                        return selected;
                    }

                    lastRequestId = selected.RequestId;

                    // Details are only loaded when they are toggled on
                    if (!detailsSwitch)
                    {
                        return selected;
                    }

                    // The parameter is declared as int while RequestId is passed as its own value.
                    // The same parameter object is shared by all three queries.
                    BaseParameters parameter = new BaseParameters()
                    {
                        Name = RequestId,
                        ParameterType = typeof(int),
                        Value = selected.RequestId
                    };

                    // The three queries complete independently and in any order. Each one posts
                    // its result to the captured context on its own.
                    requestsService.BeginGetItemsWithParameters<ErrorLogBM, ErrorLogTR>(new DbParameters(new[] { parameter }), r =>
                    {
                        IEnumerable<ErrorLogBM> data = ((IService)requestsService).EndGetItems<ErrorLogBM, ErrorLogTR>(r);

                        synchronizationContext.Post(y =>
                        {
                            RequestErrors = new ObservableCollection<ErrorLogTR>(data.Select(c => c.TDT));
                        }, null);
                    }, null);

                    requestsService.BeginGetItemsWithParameters<RunParametersBM, RunParametersTR>(new DbParameters(new[] { parameter }), r =>
                    {
                        IEnumerable<RunParametersBM> data = ((IService)requestsService).EndGetItems<RunParametersBM, RunParametersTR>(r);

                        synchronizationContext.Post(y =>
                        {
                            RunParameters = new ObservableCollection<RunParametersTR>(data.Select(c => c.TDT));
                            // RunTemplates holds the raw template codes because the names are
                            // substituted only later in this callback.
                            RunTemplates = RunParameters.Select(a => a.TemplateCode).ToList();

                            // Everything below runs only if details are still switched on when the
                            // posted callback runs. The panel may have been closed since the query
                            // started.
                            try
                            {
                                if (detailsSwitch)
                                {
                                    // Reading Selected here goes through the getter again. It
                                    // returns without reloading because lastRequestId already
                                    // matches.
                                    string DbName = Selected?.CompanyDatabase;
                                    templateDictCache.Clear();

                                    // template codes, taken before they are replaced by the template names
                                    List<string> codes = data.Select(e => e.TDT.TemplateCode).ToList();

                                    foreach (RunParametersBM item in data)
                                    {
                                        // Convert.ToInt16 throws on codes that are not numeric or
                                        // are outside Int16 range. The outer catch then logs the
                                        // error and stops the rest of this block.
                                        item.TDT.TemplateCode = getTemplateName(DbName, Convert.ToInt16(item.TDT.TemplateCode));
                                    }

                                    int i = -1;
                                    foreach (RunParametersBM item in data)
                                    {
                                        i++;
                                        string name;
                                        // The cache maps raw code to template name. A code seen
                                        // twice keeps its first name and is not added again, which
                                        // avoids a duplicate-key error.
                                        templateDictCache.TryGetValue(codes[i], out name);
                                        if (name == null)
                                        {
                                            templateDictCache.Add(codes[i], item.TDT.TemplateCode);
                                        }
                                    }

                                    Runparametersnamevalue.Clear();

                                    // ParameterMapper must be loaded for this company before
                                    // getRunParameters is called. Otherwise that call would read
                                    // another database's mappings or a null list.
                                    getParametersMappings(DbName);
                                    // Parameter names come from the first template only. GroupBy
                                    // followed by Key removes duplicate names.
                                    CurrentParameters = getRunParameters(RunTemplates.FirstOrDefault())
                                        .GroupBy(a => a)
                                        .Select(z => z.Key)
                                        .ToList();

                                    // If there are no run parameters, requestInfoItem is null. The
                                    // lookup below then throws for each name, and each failure is
                                    // only logged.
                                    RunParametersBM requestInfoItem = data.FirstOrDefault();

                                    foreach (var nparam in CurrentParameters)
                                    {
                                        var requestParameterName = nparam;
                                        // The mapper uses "NumberOfCopies" while the run parameter
                                        // row uses "NoOfCopies", so the name is translated before
                                        // the indexer lookup.
                                        if (requestParameterName == "NumberOfCopies")
                                            requestParameterName = "NoOfCopies";

                                        try
                                        {
                                            Runparametersnamevalue.Add(new NameValue
                                            {
                                                Name = nparam,
                                                Value = requestInfoItem.TDT[requestParameterName].ToString()
                                            });
                                        }
                                        catch (Exception ex)
                                        {
                                            SingletonBaseClass<PrintingServiceLog>.Instance.Logger.Error(
                                                SingletonBaseClass<PrintingServiceLog>.Instance.PrepareStatement(
                                                    ex, "Error while get template parameter"));
                                        }
                                    }
                                }
                            }
                            catch (Exception ex)
                            {
                                SingletonBaseClass<PrintingServiceLog>.Instance.Logger.Error(
                                    SingletonBaseClass<PrintingServiceLog>.Instance.PrepareStatement(
                                        ex, "Error while get template name"));
                            }
                        }, null);
                    }, null);

                    // This try only covers starting the query. Failures inside the callbacks are
                    // not caught here.
                    try
                    {
                        requestsService.BeginGetItemsWithParameters<RequestDetailsBM, RequestDetailsTR>(new DbParameters(new[] { parameter }), r =>
                        {
                            IEnumerable<RequestDetailsBM> details = ((IService)requestsService).EndGetItems<RequestDetailsBM, RequestDetailsTR>(r);


                            synchronizationContext.Post(y =>
                            {
                                var filteredDetails = details.Select(c => c.TDT).ToList();
                                // The property is assigned, so a change notification for
                                // RequestDetails is raised. The next line reads the new
                                // collection through the getter.
                                RequestDetails = new ObservableCollection<RequestDetailsTR>(filteredDetails);
                                // ToDictionary throws on a duplicate PKey or a null PKey. That
                                // exception happens inside the posted callback and is not caught
                                // by the try around the Begin call.
                                RequestDetailsDict = RequestDetails.ToDictionary(a => a.PKey, b => b.PValue);
                            }, null);
                        }, null);
                    }
                    catch (Exception ex)
                    {
                        SingletonBaseClass<PrintingServiceLog>.Instance.Logger.Error(
                            SingletonBaseClass<PrintingServiceLog>.Instance.PrepareStatement(ex, "Error while get details"));
                    }
                }

                return selected;

            }

            set
            {
                // CurrentParameters is cleared on every assignment, even when the same request is
                // set again.
                CurrentParameters = null;
                SetProperty(ref selected, value, "Selected");
                // ShowLog is enabled only while a request is selected.
                showlogcommand.RaiseCanExecuteChanged();
            }
        }

        public ICommand ApplyCommand => this.applycommand;

        public ICommand RefreshCommand => this.refreshcommand;

        public ICommand InfoCommand => this.infocommand;

        public ICommand RetryThisRequestCommand => this.retrythisrequestcommand;

        public ICommand CopyRequestCommand => this.copyrequestcommand;

        public ICommand CopyRequestSpecyficPrinterCommand => this.copyrequestspecyficprintercommand;

        public ICommand DetailsSwitchCommand => this.detailsswitchcommand;


        public ICommand DetailsCommand => this.detailscommand;

        /// <summary>
        /// Command that toggles the RequestId From/To popup
        /// </summary>
        public ICommand ToggleRequestIdPopupCommand => this.toggleRequestIdPopupCommand;

        /// <summary>
        /// Command that clears the RequestId From/To range and re-applies the filter
        /// </summary>
        public ICommand ClearRequestIdFilterCommand => this.clearRequestIdFilterCommand;

        /// <summary>
        /// The clear filters command
        /// </summary>
        public ICommand ClearFiltersCommand => this.clearfilterscommand;

        /// <summary>
        /// The request cleanup wizard command
        /// </summary>
        public ICommand RequestCleanupWizardCommand => this.requestcleanupwizardcommand;

        /// <summary>
        /// The show log command, which opens the processing steps of the selected request
        /// </summary>
        public System.Windows.Input.ICommand ShowLogCommand => this.showlogcommand;

        /// <summary>
        /// Gets or sets the request id range filter's lower bound.
        /// </summary>
        public long? RequestIdFrom
        {
            get { return requestIdFrom; }
            set
            {
                SetProperty(ref requestIdFrom, value, "RequestIdFrom");
                OnPropertyChanged("RequestIdFilterEnabled");
            }
        }

        /// <summary>
        /// Gets or sets the request id range filter's upper bound.
        /// </summary>
        public long? RequestIdTo
        {
            get { return requestIdTo; }
            set
            {
                SetProperty(ref requestIdTo, value, "RequestIdTo");
                OnPropertyChanged("RequestIdFilterEnabled");
            }
        }

        /// <summary>
        /// Gets or sets whether the RequestId From/To popup is currently open
        /// </summary>
        public bool RequestIdPopupOpen
        {
            get { return requestIdPopupOpen; }
            set { SetProperty(ref requestIdPopupOpen, value, "RequestIdPopupOpen"); }
        }

        /// <summary>
        /// Gets whether the RequestId range filter has any value set.
        /// </summary>
        public bool RequestIdFilterEnabled
        {
            get { return requestIdFrom.HasValue || requestIdTo.HasValue; }
        }

        /// <summary>
        /// The filter function
        /// </summary>
        /// <param name="entity">The entity.</param>
        /// <returns></returns>
        private bool FilterFunction(object entity)
        {
            try
            {
                // A row is hidden when any enabled column filter has its value unticked (entry set
                // to false). Values that do not appear in a filter's collection are kept.
                foreach (GridColumnFilter cl in GridFilters.Where(p => p.FilterEnabled()))
                {
                    string entityValue = cl.getValue(entity);
                    bool remove = cl.Collection.Any(p => p.Value == false && p.Key == entityValue);
                    if (remove)
                    {
                        return false;
                    }
                }

                if (entity is RequestTR request)
                {
                    // Both bounds are inclusive. A null bound leaves that side open.
                    if (requestIdFrom.HasValue && request.RequestId < requestIdFrom.Value) return false;
                    if (requestIdTo.HasValue && request.RequestId > requestIdTo.Value) return false;
                }

                return true;
            }
            catch (Exception)
            {

                return false;
            }
        }

        /// <summary>
        /// Gets distinct values for given model property for rows that are currently in the grid.
        /// </summary>
        /// <param name="name">The name.</param>
        /// <returns></returns>
        public List<string> GetRequestFields(string name)
        {
            var values = new List<string>();

            foreach (RequestTR item in Requests)
            {
                // GetProperty returns null for an unknown name, which fails this call. Null
                // property values are skipped.
                object value = item.GetType().GetProperty(name).GetValue(item);
                if (value != null)
                    values.Add(value.ToString());
            }

            return values.Distinct().ToList();
        }

        /// <summary>
        /// Gets or sets the filter.
        /// </summary>
        public Predicate<object> Filter
        {
            get { return _resFilter; }
            set { SetProperty(ref _resFilter, value, "Filter"); }
        }

        /// <summary>
        /// Refreshes the view.
        /// </summary>
        public void RefreshView()
        {
            // RefreshView requires OnNavigatedTo to have created RequestsLCV first. Before that it
            // throws a NullReferenceException.
            RequestsLCV.IsLiveFiltering = true;
            RequestsLCV.Filter = Filter;
            RequestsLCV.Refresh();
        }

        /// <summary>
        /// Rebuilds the query from FromDate, ToDate and ResultLimit. All three parameter lists are
        /// cleared first, so any earlier bounds or filters on Parameters are dropped.
        /// </summary>
        private void GetParameters(bool isHana)
        {
            this.Parameters.BetweenParameters.Clear();
            this.Parameters.InParameters.Clear();
            this.Parameters.BaseParameters.Clear();
            if (!isHana)
            {
                this.Parameters.BetweenParameters.Add(new BetweenParameters()
                {
                    Name = "DateTime",
                    ParameterType = typeof(DateTime),
                    lowerValue = new DateTime(FromDate.Year, FromDate.Month, FromDate.Day, 0, 0, 0).ToString("yyyy-MM-dd"),
                    upperValue = new DateTime(toDate.Year, toDate.Month, toDate.Day, 23, 59, 59).AddDays(1).ToString("yyyy-MM-dd"),
                });
            }
            else
            {
                // HANA bounds are DateTime values spanning 00:00:00 of FromDate to 23:59:59 of
                // ToDate, with no extra day.
                this.Parameters.BetweenParameters.Add(new BetweenParameters()
                {
                    Name = "DateTime",
                    ParameterType = typeof(DateTime),
                    lowerValue = new DateTime(FromDate.Year, FromDate.Month, FromDate.Day, 0, 0, 0),
                    upperValue = new DateTime(toDate.Year, toDate.Month, toDate.Day, 23, 59, 59),
                });
            }
            // The row limit is copied into the query here, so a changed ResultLimit only takes
            // effect after GetParameters runs again.
            Parameters.RecordCount = this.ResultLimit;
        }

        /// <summary>
        /// Loads the requests.
        /// </summary>
        private void GetRequests()
        {
            this.IsLoading = true;
            // The DbParameters instance is captured now. Later edits to the same object by
            // GetParameters can still affect a query that has not run yet.
            var query = this.Parameters;

            // The query runs on the thread pool, and the results are posted back to the captured
            // context so that the bound collection only changes there.
            Task.Run<IList<RequestTR>>(() => ((IService)requestsService).PassDbService().GetObjects<RequestTR>(query))
                .ContinueWith(loaded =>
                    this.synchronizationContext.Post(s =>
                    {
                        try
                        {
                            // On failure, each inner exception is logged and shown, and the list
                            // keeps its previous rows.
                            if (loaded.Exception != null)
                            {
                                foreach (var ex in loaded.Exception.InnerExceptions)
                                {
                                    SingletonBaseClass<PrintingServiceLog>.Instance.Logger.Error(SingletonBaseClass<PrintingServiceLog>.Instance.PrepareStatement(ex, "Error retrieving requests"));
                                    eventAggregator.GetEvent<InfoPanelEvent>().Publish(ex.Message, false);
                                }

                                return;
                            }


                            // The same collection instance is refilled instead of replaced, so the
                            // collection view built over it stays valid.
                            requests.Clear();
                            requests.AddRange(loaded.Result);
                        }
                        finally { this.IsLoading = false; }
                    }, null));
        }

        /// <summary>
        /// Executes the apply command action, reloading requests from server
        /// </summary>
        private void ApplyCommandExecute()
        {
            GetParameters(this.IsHana);
            this.GetRequests();
        }

        /// <summary>
        /// Executes the refresh command action, reloading requests from server
        /// </summary>
        private void RefreshCommandExecute()
        {
            this.GetRequests();
        }

        /// <summary>
        /// Executes the info command action.
        /// </summary>
        private void InfoCommandExecute()
        {
            if (Selected == null)
            {
                return;
            }

            NavigationParameters navigationParameters = new NavigationParameters();
            navigationParameters.Add(RequestId, Selected.RequestId);

            this.regionManager.RequestNavigate("MainContentRegion", new Uri(RequestInfoView + navigationParameters, UriKind.Relative));
        }

        /// <summary>
        /// Executes the retry this request command action.
        /// </summary>
        private void RetryThisRequestCommandExecute()
        {
            if (Selected == null)
            {
                eventAggregator.GetEvent<InfoPanelEvent>().Publish(CurrentProfile.Instance.Lang.GetMessageById("NoRequestSelected"), false);
                return;
            }

            // Retry is refused for statuses F, C, P and PE. Every other status is reset to C so
            // that it is processed again.
            if (Selected.Status == "F")
            {
                eventAggregator.GetEvent<InfoPanelEvent>().Publish(CurrentProfile.Instance.Lang.GetMessageById("CannotRetrySuccess"), false);
                return;
            }

            if (Selected.Status == "C")
            {
                eventAggregator.GetEvent<InfoPanelEvent>().Publish(CurrentProfile.Instance.Lang.GetMessageById("CannotRetryNew"), false);
                return;
            }

            if (Selected.Status == "P" || Selected.Status == "PE")
            {
                eventAggregator.GetEvent<InfoPanelEvent>().Publish(CurrentProfile.Instance.Lang.GetMessageById("CannotRetryProcessed"), false);
                return;
            }


            // The rows are marked Modified so that the updates below are written back to the
            // existing request and its parameters.
            var request = new RequestBM(((IService)requestsService).PassDbService(), Selected);

            request.TDT.ObjectState = CylaLia.LabelPrinting.Core.Database.Enumerations.TRStateEnumeration.ReaderFromSource;
            if (request.Parameters != null)
            {
                foreach (var item in request.Parameters)
                {
                    item.TDT.ObjectState = CylaLia.LabelPrinting.Core.Database.Enumerations.TRStateEnumeration.ReaderFromSource;
                }
            }


            var oldstatus = Selected.Status;
            try
            {
                request.UpdateRemark("");
                request.UpdateRequest("C");
                request.UpdateReportRequest("C");
                // The grid row is updated locally to match, so no reload is needed to show the new
                // status.
                Selected.Status = "C";
                Selected.ReportStatus = "C";
                RequestsLCV.Refresh();
                eventAggregator.GetEvent<InfoPanelEvent>().Publish(CurrentProfile.Instance.Lang.GetMessageById("RequestRenew"), false);
            }
            catch (Exception ex)
            {
                // On failure, only the business object's status is restored. The Selected row was
                // not changed before the failing call unless the failure came after the local
                // update.
                request.TDT.Status = oldstatus;
                eventAggregator.GetEvent<InfoPanelEvent>().Publish(CurrentProfile.Instance.Lang.GetMessageById("ErrorUpdatingRequestStatus"), false);
                SingletonBaseClass<PrintingServiceLog>.Instance.Logger.Error(SingletonBaseClass<PrintingServiceLog>.Instance.PrepareStatement(ex, "Error while updating this request "));
            }
        }

        /// <summary>
        /// Executes the copy request specyfic printer command action.
        /// </summary>
        private void CopyRequestSpecyficPrinterCommandExecute()
        {
            NavigationParameters navigationParameters = new NavigationParameters();

            if (selected != null)
            {
                navigationParameters.Add(RequestId, selected.RequestId);

                navigationParameters.Add("Specyfic", "true");
                this.regionManager.RequestNavigate("MainContentRegion", new Uri(RequestInfoView + navigationParameters, UriKind.Relative));
            }
        }

        /// <summary>
        /// Executes the copy request command action.
        /// </summary>
        private void CopyRequestCommandExecute()
        {
            // The copy works on a clone of the database service so that its insert does not share
            // state with the list service. The clone is taken before the null check.
            var dbService = ((ICloneable)((IService)this.requestsService).PassDbService()).Clone() as IDbService;

            if (Selected == null)
            {
                eventAggregator.GetEvent<InfoPanelEvent>().Publish(CurrentProfile.Instance.Lang.GetMessageById("NoRequestSelected"), false);
                return;
            }

            var request = new RequestBM(dbService, Selected);

            // Marking rows NotModified together with Add makes a new request from the selected
            // one's data. The original keeps its row.
            request.TDT.ObjectState = CylaLia.LabelPrinting.Core.Database.Enumerations.TRStateEnumeration.ReaderFromSource;


            request.TDT.Remarks = "Mirror from request " + request.TDT.RequestId.ToString();


            var oldstatus = request.TDT.Status;


            try
            {
                request.TDT.Status = "C";
                request.TDT.ReportStatus = "C";
                // The copy is stamped with the current time and status C, so it may fall outside
                // the current date range until the range is changed.
                request.TDT.DateTime = DateTime.Now;

                // The Parameters list is used without a null check here, unlike in retry.
                foreach (var item in request.Parameters)
                {
                    item.TDT.ObjectState = CylaLia.LabelPrinting.Core.Database.Enumerations.TRStateEnumeration.ReaderFromSource;
                }
                request.Add();
                eventAggregator.GetEvent<InfoPanelEvent>().Publish(CurrentProfile.Instance.Lang.GetMessageById("RequestHasBeenAdded"), false);

            }
            catch (Exception ex)
            {
                request.TDT.Status = oldstatus;
                eventAggregator.GetEvent<InfoPanelEvent>().Publish(CurrentProfile.Instance.Lang.GetMessageById("ErrorAddingNewRequest"), false);
                SingletonBaseClass<PrintingServiceLog>.Instance.Logger.Error(SingletonBaseClass<PrintingServiceLog>.Instance.PrepareStatement(ex, "Error adding new request "));
            }

        }

        /// <summary>
        /// Executes the details switch command action.
        /// </summary>
        private void DetailsSwitchCommandExecute()
        {

        }

        /// <summary>
        /// Executes the details command action.
        /// </summary>
        private void DetailsCommandExecute()
        {
            NavigationParameters navigationParameters = new NavigationParameters();

            if (selected != null)
            {
                navigationParameters.Add(RequestId, selected.RequestId);

                this.regionManager.RequestNavigate("MainContentRegion", new Uri(RequestInfoView + navigationParameters, UriKind.Relative));
            }
        }

        private void ToggleRequestIdPopupExecute()
        {
            RequestIdPopupOpen = !RequestIdPopupOpen;
            // The filter is applied only when the popup closes, so bounds typed while it is open
            // take effect on close.
            if (!RequestIdPopupOpen)
            {
                RefreshView();
            }
        }

        private void ClearRequestIdFilterExecute()
        {
            RequestIdFrom = null;
            RequestIdTo = null;
            RequestIdPopupOpen = false;
            RefreshView();
        }

        /// <summary>
        /// Executes the clear filters command action.
        /// </summary>
        private void ClearFiltersExecute()
        {
            // Clearing each collection re-enables every value. FilterEnabled is called for its
            // effect on the filter state.
            foreach (GridColumnFilter item in GridFilters)
            {
                item.Collection.Clear();
                item.FilterEnabled();

            }

            RequestIdFrom = null;
            RequestIdTo = null;
            RequestIdPopupOpen = false;
            // Defaults must be reset before GetParameters so that the reload uses the default
            // range and limit.
            ResetHeaderToDefaults();
            RefreshView();
            GetParameters(IsHana);
            GetRequests();

        }

        /// <summary>
        /// Resets the header controls (dates and row limit) to their built-in defaults.
        /// </summary>
        private void ResetHeaderToDefaults()
        {
            FromDate = DateTime.Today.AddDays(-DefaultDateRangeInDays);
            ToDate = DateTime.Today;
            ResultLimit = DefaultResultLimit;
        }

        /// <summary>
        /// Executes the request cleanup wizard command action.
        /// </summary>
        private void RequestCleanupWizardCommandExecute()
        {
            RequestCleanupWizardWindow crw = new RequestCleanupWizardWindow();
            Window mainWindow = Application.Current?.MainWindow;
            if (mainWindow != null)
                crw.Owner = mainWindow;
            else
                crw.WindowStartupLocation = WindowStartupLocation.CenterScreen;

            // Only a confirmed dialog reloads the list, so a cancelled cleanup leaves the rows as
            // they are.
            if (crw.ShowDialog() == true)
            {
                GetParameters(IsHana);
                GetRequests();
            }

        }

        /// <summary>
        /// Executes the show log command action
        /// </summary>
        private void ShowLogCommandExecute()
        {
            if (Selected == null)
            {
                return;
            }

            string address;
            // A failure to read the address is treated like a missing address. It is logged and
            // the user sees the info message.
            try
            {
                address = GetServiceWebAddress();
            }
            catch (Exception ex)
            {
                SingletonBaseClass<PrintingServiceLog>.Instance.Logger.Error(SingletonBaseClass<PrintingServiceLog>.Instance.PrepareStatement(
                    ex, "Show log - the web address of the Label Printing Server could not be read"));
                address = null;
            }

            if (string.IsNullOrEmpty(address))
            {
                eventAggregator.GetEvent<InfoPanelEvent>().Publish(ShowLogNoAddressMessage(), false);
                return;
            }

            RequestStepsWindow crw = new RequestStepsWindow(new PrintingClient(address), Selected.RequestId, Selected.DateTime);
            Window mainWindow = Application.Current?.MainWindow;
            if (mainWindow != null)
                crw.Owner = mainWindow;
            else
                crw.WindowStartupLocation = WindowStartupLocation.CenterScreen;

            crw.ShowDialog();
        }

        private static string ShowLogNoAddressMessage()
        {
            string localized = CurrentProfile.Instance.Lang.GetMessageById("RSWNoWebAddress");
            // If the localized text is missing, a built-in English message is used.
            return !string.IsNullOrEmpty(localized)
                ? localized
                : "The web address of the Label Printing Server is not configured (Server Info).";
        }

        /// <summary>
        /// Reads the Label Printing Server web address from the ConfigurationTR table, normalising the value.
        /// </summary>
        private string GetServiceWebAddress()
        {
            // Only the first configuration row is used. A missing row or a missing address passes
            // null to Normalise.
            var configs = ((IService)requestsService).GetItems<ConfigurationBM, ConfigurationTR>(new DbParameters()).ToList();
            var configBM = configs.FirstOrDefault();
            return ServiceAddress.Normalise(configBM?.TDT.WebArrd);
        }

        /// <summary>
        /// Initializes the requests collection view
        /// </summary>
        private void InitializeLCV()
        {
            // A new view is built on every navigation to this screen. A RequestsLCV change is
            // raised once the view is configured, so bindings pick up the new view.
            requestsLCV = new ListCollectionView(this.Requests);
            // The sort property is named by the same "RequestId" constant used as the navigation
            // key.
            this.requestsLCV.SortDescriptions.Add(new SortDescription(RequestId, ListSortDirection.Ascending));
            requestsLCV.Filter = new Predicate<object>(this.FilterFunction);
            OnPropertyChanged("RequestsLCV");
        }

        /// <summary>
        /// Gets the parameter names mapped to the given template.
        /// </summary>
        public List<string> getRunParameters(string templateCode)
        {
            // ParameterMapper is static and shared. It is null until getParametersMappings has
            // run, and calling this before that throws.
            return ParameterMapper.Where(a => a.U_TemplateCode == templateCode)
                                  .Select(a => a.U_ParameterName)
                                  .ToList();
        }

        /// <summary>
        /// Gets the parameter names mapped to any of the given templates.
        /// </summary>
        public List<string> getRunParameters(List<string> templateCodes)
        {
            return ParameterMapper.Where(a => templateCodes.Contains(a.U_TemplateCode))
                                  .Select(a => a.U_ParameterName)
                                  .ToList();
        }

        /// <summary>
        /// Loads the parameter mappings of the given company database into ParameterMapper.
        /// </summary>
        private void getParametersMappings(String companyDatabase)
        {
            // With no company database, mappings are empty, so no run parameters are listed.
            if (string.IsNullOrEmpty(companyDatabase))
            {
                ParameterMapper = new List<ParameterMapperTR>();
                return;
            }

            List<ParameterMapperTR> result;
            // Mappings are read once per company database and kept for the life of this view
            // model, so later database changes are not picked up.
            if (!parameterMapperCache.TryGetValue(companyDatabase, out result))
            {
                result = ((IService)requestsService).PassDbService()
                    .GetObjects<ParameterMapperTR>(new DbParameters { DatabaseName = companyDatabase })
                    .ToList();
                parameterMapperCache[companyDatabase] = result;
            }

            ParameterMapper = result;
        }

        /// <summary>
        /// Return true if the ViewModel is the target for navigation.
        /// </summary>
        /// <param name="navigationContext">Navigation Context</param>
        /// <returns>Always true.</returns>
        public bool IsNavigationTarget(NavigationContext navigationContext)
        {
            return true;
        }

        /// <summary>
        /// No actions to execute when leaving the view.
        /// </summary>
        /// <param name="navigationContext">Navigation Context</param>
        public void OnNavigatedFrom(NavigationContext navigationContext)
        {
        }

        /// <summary>
        /// Initializes the requests collection if needed.
        /// </summary>
        /// <param name="navigationContext">Navigation Context</param>
        public void OnNavigatedTo(NavigationContext navigationContext)
        {
            // The view is recreated here rather than in the constructor, so the collection view
            // and its filter exist only after the first navigation.
            this.InitializeLCV();
        }
    }
}
