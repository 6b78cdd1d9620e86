/*
 * Copies label-printing settings from one company database into another over an SAP connection,
 * and keeps the list of registered companies that can take part. CopyCompanySettingsHandler starts
 * a CopyBundle for a source database, and GetCompanySettings fills it with that database's setting
 * tables. ImportCompanySettingsHandler then connects to sapService's current database, clears it,
 * and writes the bundle there table by table. Along the way it rewrites cross-references from
 * source DocEntry values to the new target ones, with TemplateCodeResolver as the lookup for
 * template codes. CommitCopyBundleHandler and StartFromScratchHandler register a company through
 * companyService and reload Companies. Background work reaches bound state through the
 * SynchronizationContext captured in the constructor.
 */
using CylaLia.LabelPrinting.API.Models.SAPBaseModels;
using CylaLia.LabelPrinting.API.Services.DbServices;
using CylaLia.LabelPrinting.Core;
using CylaLia.LabelPrinting.Core.Database;
using CylaLia.LabelPrinting.Core.Services.Connections;
using CylaLia.LabelPrinting.Core.Database.Data.SAPTableRepresentation;
using CylaLia.LabelPrinting.Core.Database.DataStructure;
using CylaLia.LabelPrinting.Core.Database.Enumerations;
using CylaLia.LabelPrinting.Core.Database.Models;
using CylaLia.LabelPrinting.Core.Exceptions;
using CylaLia.LabelPrinting.Core.Profile;
using CylaLia.LabelPrinting.Manager.Companies.Models;
using CylaLia.LabelPrinting.Manager.Infrastructure;
using CylaLia.LabelPrinting.Manager.Services;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Interactivity;
using Microsoft.Practices.Prism.Interactivity.InteractionRequest;
using Microsoft.Practices.Prism.Mvvm;
using Microsoft.Practices.Prism.PubSubEvents;
using Microsoft.Practices.Prism.Regions;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel.Composition;
using System.Linq;
using System.Linq.Expressions;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;

namespace CylaLia.LabelPrinting.Manager.Companies.ViewModels
{
    [Export]
    public partial class CompaniesViewModel : BindableBase, INavigationAware, IInteractionRequestAware
    {
        #region Events and Binding Properites
        private readonly ISAPService sapService;
        private readonly IEventAggregator eventAggregator;
        /// <summary>
        /// Filled by MEF after the importing constructor returns, so it is still null inside the
        /// constructor; only the handlers read it.
        /// </summary>
        [Import]
        private ICompanyService companyService;
        /// <summary>
        /// Captured from the thread that builds the view model, which for a bound view model is the
        /// UI thread; Post calls on it run bound-state updates there from the import's background
        /// continuation.
        /// </summary>
        private readonly SynchronizationContext synchronizationContext;

        /// <summary>
        /// Rebuilt on each import with one entry per source template, pairing the template's source
        /// DocEntry with the DocEntry found in the target by name; template rules and parameter
        /// mappings are then indexed by their source template code.
        /// </summary>
        public ObjectTypeCodeResolverList TemplateCodeResolver { get; private set; } = new ObjectTypeCodeResolverList();
        public ObservableCollection<CompanyTR> Companies
        {
            get => companies;
            set => SetProperty(ref companies, value);
        }
        public string SelectedCompany
        {
            get => selectedCompany;
            private set => SetProperty(ref selectedCompany, value);
        }
        public bool IsDataImportRunning
        {
            get => isDataImportRunning;
            set => SetProperty(ref isDataImportRunning, value);
        }
        public bool IsDataImportFinished
        {
            get => isDataImportFinished;
            set
            {
                // DataImportFinished only mirrors this flag and has no setter, so its change is
                // raised by hand, and only when SetProperty reports a real change.
                if (SetProperty(ref isDataImportFinished, value))
                    OnPropertyChanged(nameof(DataImportFinished));
            }
        }
        public bool JustCopyIt
        {
            get => justCopyIt;
            set => SetProperty(ref justCopyIt, value);
        }
        public CompanySettingsBundle CopyBundle
        {
            get => copyBundle;
            set => SetProperty(ref copyBundle, value);
        }
        public bool DataImportFinished => isDataImportFinished;
        public ICommand SelectCompanyCommand { get; }
        public ICommand CopyCompanySettingsCommand { get; }
        public ICommand ImportSettings { get; }
        public ICommand CloseCommand { get; }
        public ICommand CommitSettings { get; }
        public ICommand StartFromScratchCommand { get; }
        public ICommand FixSettings { get; }
        public ICommand RefreshCommand { get; }
        public ICommand SaveCommand { get; }

        #endregion
        #region BackingFields
        private ObservableCollection<CompanyTR> companies;
        private bool isDataImportRunning = false;
        private bool isDataImportFinished = false;
        private CompanySettingsBundle copyBundle;
        private string selectedCompany;
        private bool justCopyIt;
        #endregion

        #region Events
        /// <summary>
        /// Constructor
        /// </summary>
        [ImportingConstructor]
        public CompaniesViewModel(ISAPService sapService, IEventAggregator eventAggregator)
        {
            this.sapService = sapService;
            this.eventAggregator = eventAggregator;

            // Only records the chosen database; unlike CopyCompanySettingsCommand it loads no
            // settings.
            SelectCompanyCommand = new DelegateCommand<string>((s) => SelectedCompany = s);
            CopyCompanySettingsCommand = new DelegateCommand<string>(CopyCompanySettingsHandler);
            ImportSettings = new DelegateCommand<bool?>(ImportCompanySettingsHandler);
            CloseCommand = new DelegateCommand(() => commandsHandler?.Cancel());
            CommitSettings = new DelegateCommand(CommitCopyBundleHandler);
            // Executable only while no company is registered, since starting from scratch is meant
            // for an empty list.
            StartFromScratchCommand = new DelegateCommand(StartFromScratchHandler, () => Companies.Count == 0);
            FixSettings = new DelegateCommand(FixSettingsHandler);
            RefreshCommand = new DelegateCommand(RefreshCommandExecute);
            SaveCommand = new DelegateCommand(SaveCommandExecute);
            InteractionRequest = new InteractionRequest<INotification>();
            // Read after the commands are built; the handlers that Post to it run only when a
            // command is invoked.
            synchronizationContext = SynchronizationContext.Current;
        }

        #endregion

        #region Logic

        /// <summary>
        /// Turns on six of the bundle's import flags, creating the bundle first if none exists yet.
        /// </summary>
        public void SetCopyFlags()
        {
            if (CopyBundle is null) CopyBundle = new CompanySettingsBundle();
            CopyBundle.ImportRequestQueries = true;
            CopyBundle.ImportEvents = true;
            CopyBundle.ImportTemplateRules = true;
            CopyBundle.ImportTransactionTypes = true;
            CopyBundle.ImportReportRules = true;
            CopyBundle.ImportTemplates = true;

            // Changing flags on an existing bundle does not pass through the CopyBundle setter, so
            // bindings are told explicitly; when the bundle was just created this is a second
            // notice.
            OnPropertyChanged(nameof(CopyBundle));
        }

        /// <summary>
        /// For each transaction type that has designer queries in the current database, adds a
        /// browser copy of its query unless that type already has two designer queries.
        /// </summary>
        public void FixSettingsHandler()
        {

            try
            {
                // Where is deferred, so the filter is applied again at each Count and Single call
                // below.
                var realQueries=sapService.PassDbService().GetObjects<RequestQueriesTR>(new DbParameters(sapService.DatabaseName)).Where(u => u.U_Type == "Designer");
                var templates = realQueries.Select(u => u.U_TransactionType).Distinct().ToArray();
                List<RequestQueriesBM> updated = new List<RequestQueriesBM> { };
                foreach (var template in templates)
                {
                    // Types with exactly two designer queries are skipped.
                    if (realQueries.Count(u => u.U_TransactionType == template)==2) continue;
                    // Single throws when a type has three or more designer queries; the catch
                    // below then logs it, and nothing is added because writes only start after the
                    // loop.
                    var realQuery = realQueries.Single(u => u.U_TransactionType == template);
                    var fakeQuery = realQuery.Clone() as RequestQueriesTR;
                    // Example: a designer query with code Q1 and transaction type T1 gives a
                    // Browser copy with code Q1_BROWSER and transaction type T1_BROWSER.
                    fakeQuery.U_QCode = $"{fakeQuery.U_QCode}_BROWSER";
                    fakeQuery.U_Type = "Browser";
                    fakeQuery.U_TransactionType = $"{fakeQuery.U_TransactionType}_BROWSER";
                    updated.Add(new RequestQueriesBM(sapService.PassDbService(),fakeQuery));

                }
                // Rows are added one at a time, so a failure partway leaves the earlier ones in
                // place.
                if (updated.Count>0)
                    updated.ForEach(u => sapService.PassDbService().Add(u.TDT));
                // Published on the calling thread, whereas the error path below posts its message
                // through the synchronization context.
                eventAggregator.GetEvent<InfoPanelEvent>().Publish("Database cleaned.", false);

            }
            catch (Exception ex)
            {
                SingletonBaseClass<PrintingServiceLog>.Instance.Logger.Error(SingletonBaseClass<PrintingServiceLog>.Instance.PrepareStatement(ex, "error while fixing settings."));
                synchronizationContext.Post((s) => eventAggregator.GetEvent<InfoPanelEvent>().Publish(ex.Message, false), null);
            }
        }

        public void AddMenu(string FatherId, string ModuleName, string ObjectType, string name, string action, bool enableBathcManagement, bool isEnbaled)
        {
            // Builds the menu ID by joining FatherId and name with a slash, for example "Main" and
            // "Print" give "Main/Print"; a null FatherId gives "/Print". The two flags are stored
            // as 1 or 0.
            sapService.PassDbService().Add(new MenuDefinitionTR
            {
                U_Action = action,
                U_EnableBatchManagement = enableBathcManagement ? 1 : 0,
                U_IsEnabled = isEnbaled ? 1 : 0,
                U_MenuID = string.Concat(FatherId, "/", name),
                U_Name = name,
                U_ParentMenuID = FatherId,
                U_NavigationType = ObjectType
            });
        }

        /// <summary>
        /// Connects to sapService's current database on a long-running task, then clears that
        /// database and writes the copy bundle into it in the continuation. The bool argument is
        /// not read.
        /// </summary>
        public void ImportCompanySettingsHandler(bool? isFromScratch)
        {
            // Closes the interaction dialog before the work starts.
            commandsHandler?.Cancel();
            // The target name and bundle are captured now, so a later change to CopyBundle or the
            // selected database does not alter this run.
            var targetDB = sapService.DatabaseName;
            var bundle = CopyBundle;
            IsDataImportRunning = true;

            // Only the connection runs in this task, so a fault here means the connection failed
            // and the clearing and copying are skipped.
            Task.Factory.StartNew(() =>
            {
                eventAggregator.GetEvent<InfoPanelEvent>().Publish(SingletonBaseClass<CurrentProfile>.Instance.Lang.GetMessageById("ConnectingToSAP"), true);
                sapService.Connect(targetDB);

                // Any non-empty error text from the service counts as a failed connection;
                // throwing makes the task faulted.
                if (!string.IsNullOrEmpty(sapService.GetError())) throw new CannotConnectToSAPException(sapService.GetError());

            }, TaskCreationOptions.LongRunning).ContinueWith((res) =>
                {
                    if (res.IsFaulted)
                    {
                        // A faulted task wraps its exceptions in an AggregateException, so each
                        // inner one is logged and shown.
                        foreach (Exception e in res.Exception.InnerExceptions)
                        {
                            SingletonBaseClass<PrintingServiceLog>.Instance.Logger.Error(SingletonBaseClass<PrintingServiceLog>.Instance.PrepareStatement(e, SingletonBaseClass<CurrentProfile>.Instance.Lang.GetMessageById("ErrorConnectingToSAP")));
                            eventAggregator.GetEvent<InfoPanelEvent>().Publish(e.Message, false);
                        }
                    }
                    else
                    {
                        try
                        {
                            eventAggregator.GetEvent<InfoPanelEvent>().Publish(SingletonBaseClass<CurrentProfile>.Instance.Lang.GetMessageById("CleanDataSAP"), false);
                            // The target is emptied before anything is copied; an exception later
                            // in this block does not restore it, and tables already copied stay.
                            ClearAllObjects(targetDB);
                            // Emptied so entries from an earlier import cannot resolve codes for
                            // this one.
                            TemplateCodeResolver.CodeResovlerList.Clear();
                            var dbService = companyService.PassDbService();
                            eventAggregator.GetEvent<InfoPanelEvent>().Publish(SingletonBaseClass<CurrentProfile>.Instance.Lang.GetMessageById("ImportInProgress"), false);
                            List<RequestQueriesBM> requestQueries = new List<RequestQueriesBM>();
                            // These bundle objects are changed in place rather than cloned, so
                            // their ObjectState stays NewInstance in the bundle after the import.
                            foreach (var rq in bundle.RequestQueries)
                            {
                                rq.ObjectState = TRStateEnumeration.NewInstance;
                                requestQueries.Add(new RequestQueriesBM(sapService.PassDbService(), rq));
                            }
                            sapService.CopyDataAdd<RequestQueriesBM, RequestQueriesTR>(sapService.PassDbService() as SapDbConnection, bundle.SourceCompany, targetDB, requestQueries);

                            List<EventTriggersBM> eventTriggers = new List<EventTriggersBM>();
                            foreach (var et in bundle.EventTriggers)
                            {
                                et.ObjectState = TRStateEnumeration.NewInstance;
                                // A missing print layout is stored as "NoAction" instead of null.
                                if (et.U_PrintLayout is null) et.U_PrintLayout = "NoAction";
                                eventTriggers.Add(new EventTriggersBM(sapService.PassDbService(), et));
                            }
                            sapService.CopyDataAdd<EventTriggersBM, EventTriggersTR>(sapService.PassDbService() as SapDbConnection, bundle.SourceCompany, targetDB, eventTriggers);


                            List<TransactionTypesBM> tt = new List<TransactionTypesBM>();
                            foreach (var t in bundle.TransactionTypes)
                            {
                                t.ObjectState = TRStateEnumeration.NewInstance;
                                tt.Add(new TransactionTypesBM(sapService.PassDbService(), t));
                            }
                            sapService.CopyDataAdd<TransactionTypesBM, TransactionTypesTR>(sapService.PassDbService() as SapDbConnection, bundle.SourceCompany, targetDB, tt);

                            List<ReportDocumentRulesBM> ReportRules = new List<ReportDocumentRulesBM>();
                            foreach (var rule in bundle.ReportDocumentRules)
                            {
                                rule.ObjectState = TRStateEnumeration.NewInstance;
                                ReportRules.Add(new ReportDocumentRulesBM(sapService.PassDbService(), rule));
                            }
                            sapService.CopyDataAdd<ReportDocumentRulesBM, ReportDocumentRulesTR>(sapService.PassDbService() as SapDbConnection, bundle.SourceCompany, targetDB, ReportRules);

                            List<ReportParameterMapperBM> reportParameterMapperBMs = new List<ReportParameterMapperBM>();
                            foreach (var m in bundle.ReportParameterMapper)
                            {
                                m.ObjectState = TRStateEnumeration.NewInstance;
                                reportParameterMapperBMs.Add(new ReportParameterMapperBM(sapService.PassDbService(), m));
                            }
                            sapService.CopyDataAdd<ReportParameterMapperBM, ReportParameterMapperTR>(sapService.PassDbService() as SapDbConnection, bundle.SourceCompany, targetDB, reportParameterMapperBMs);



                            // Report rules are read back from the target after they are written,
                            // because custom rules must point at their new DocEntry values.
                            var reports = dbService.GetObjects<ReportDocumentRulesTR>(new DbParameters { DatabaseName = targetDB });

                            var customRules = new List<ReportDocumentCustomRulesBM> { };

                            foreach (var item in bundle.ReportDocumentCustomRules.Select(r => (ReportDocumentCustomRulesTR)r.Clone()))
                            {
                                // Custom rules refer to their parent by the source DocEntry in
                                // text form. The parent is found in the source bundle first, and
                                // then matched in the target by rule name, ignoring case. Each rule
                                // is a copy, so the bundle keeps its source codes for a later import.
                                var sourceRule = bundle.ReportDocumentRules.FirstOrDefault(k => k.DocEntry.ToString() == item.U_ReportCode);

                                if (sourceRule == null) continue;
                                // Rule names are compared without regard to case; a custom rule
                                // whose parent is missing on either side is dropped without a
                                // message.
                                var targetRule = reports.FirstOrDefault(k => k.U_RuleName.Equals(sourceRule.U_RuleName, StringComparison.InvariantCultureIgnoreCase));
                                if (targetRule == null) continue;

                                item.U_ReportCode = targetRule.DocEntry.ToString();
                                item.ObjectState = TRStateEnumeration.NewInstance;
                                customRules.Add(new ReportDocumentCustomRulesBM(sapService.PassDbService(), item));


                            }
                            sapService.CopyDataAdd<ReportDocumentCustomRulesBM, ReportDocumentCustomRulesTR>(sapService.PassDbService() as SapDbConnection, bundle.SourceCompany, targetDB, customRules);

                            List<TemplatesDefinitionBM> templatesDefinitionBMs = new List<TemplatesDefinitionBM>();
                            foreach (var template in bundle.TemplatesDefinition)
                            {
                                template.ObjectState = TRStateEnumeration.NewInstance;
                                templatesDefinitionBMs.Add(new TemplatesDefinitionBM(sapService.PassDbService(), template));
                            }
                            sapService.CopyDataAdd<TemplatesDefinitionBM, TemplatesDefinitionTR>(sapService.PassDbService() as SapDbConnection, bundle.SourceCompany, targetDB, templatesDefinitionBMs);
                            // Templates are likewise read back after writing, to learn the
                            // DocEntry each one got in the target.
                            var templates = dbService.GetObjects<TemplatesDefinitionTR>(new DbParameters { DatabaseName = targetDB });

                            foreach (var item in bundle.TemplatesDefinition)
                            {
                                // Matches by exact, case-sensitive name, unlike the report rule
                                // match above; with no match, FirstOrDefault gives the default
                                // DocEntry value as the target code.
                                var target = templates.Where(d => d.U_Name == item.U_Name).Select(r => r.DocEntry).FirstOrDefault();
                                TemplateCodeResolver.CodeResovlerList.Add(new ObjectTypeCodeResolver
                                {
                                    TemplateName = item.U_Name,
                                    TemplateSourceCode = item.DocEntry,
                                    TemplateTargetCode = target
                                });
                            }


                            List<TemplateRulesBM> templateRulesBMs = new List<TemplateRulesBM>();
                            foreach (var rule in bundle.TemplateRules.Select(r => (TemplateRulesTR)r.Clone()))
                            {
                                rule.ObjectState = TRStateEnumeration.NewInstance;
                                // The source template code is swapped for the target code through
                                // the resolver built above, on a copy of the bundle's rule.
                                rule.U_TemplateCode = TemplateCodeResolver[rule.U_TemplateCode];
                                // Null branch, UoM and warehouse values are stored as empty
                                // strings.
                                if (rule.U_Branch is null) rule.U_Branch = "";
                                if (rule.U_UoM is null) rule.U_UoM = "";
                                if (rule.U_WhsCode is null) rule.U_WhsCode = "";
                                templateRulesBMs.Add(new TemplateRulesBM(sapService.PassDbService(), rule));
                            }

                            List<ParameterMapperBM> parameterMapperBMs = new List<ParameterMapperBM>();
                            // Cloned for the same reason as the template rules, because the
                            // template code is rewritten.
                            foreach (var parameter in bundle.ParameterMapper.Select(p => (ParameterMapperTR)p.Clone()))
                            {
                                parameter.ObjectState = TRStateEnumeration.NewInstance;
                                parameter.U_TemplateCode = TemplateCodeResolver[parameter.U_TemplateCode];
                                parameterMapperBMs.Add(new ParameterMapperBM(sapService.PassDbService(), parameter));
                            }
                            // Parameter mappings are written before template rules, although they
                            // were built after them.
                            sapService.CopyDataAdd<ParameterMapperBM, ParameterMapperTR>(sapService.PassDbService() as SapDbConnection, bundle.SourceCompany, targetDB, parameterMapperBMs);
                            sapService.CopyDataAdd<TemplateRulesBM, TemplateRulesTR>(sapService.PassDbService() as SapDbConnection, bundle.SourceCompany, targetDB, templateRulesBMs);

                            // Reached only if every step above succeeded; a failure at any step
                            // goes to the catch and skips the rest.
                            eventAggregator.GetEvent<InfoPanelEvent>().Publish(SingletonBaseClass<CurrentProfile>.Instance.Lang.GetMessageById("ImportSuccess"), false);
                        }
                        catch (Exception ex)
                        {
                            SingletonBaseClass<PrintingServiceLog>.Instance.Logger.Error(SingletonBaseClass<PrintingServiceLog>.Instance.PrepareStatement(ex, "Error importing settings"));
                            // The error text is built from the exception's message and posted to
                            // the captured context.
                            synchronizationContext.Post((s) => eventAggregator.GetEvent<InfoPanelEvent>().Publish(SingletonBaseClass<CurrentProfile>.Instance.Lang.GetMessageById("ErrorImportingSettings") + " " + ex.Message, false), null);
                        }
                    }
                    // Reflects only the connection step; a failure caught during the import leaves
                    // this false.
                    var taskfaulted = res.IsFaulted;
                    var dbname = targetDB;
                    synchronizationContext.Post((s) =>
                    {
                        IsDataImportRunning = false;
                        // Both flags are set in one posted callback, so bindings never see the
                        // import as running and finished at once.
                        IsDataImportFinished = true;
                    }, null);
                    synchronizationContext.Post(s =>
                    {
                        // Posted to the captured context, so it runs there after the flags update,
                        // on the connection held by the database service.
                        sapService.Install(sapService.PassDbService().Connection as SapDbConnection, false);
                    }, null);
                    // After a successful connection, the target company is taken out of the list,
                    // even if the copy itself failed. Single needs exactly one company whose
                    // database name matches, ignoring case.
                    if (taskfaulted is false)
                        if (Companies.Single(u => String.Equals(u.CompanyDatabase, dbname, StringComparison.CurrentCultureIgnoreCase)) is CompanyTR result)
                        {
                            Companies.Remove(result);
                            // Selects the first remaining company, or null when none is left.
                            SelectedCompany = Companies.FirstOrDefault()?.CompanyDatabase;
                        }
                    OnPropertyChanged(nameof(IsSelectedCompanyEmpty));


                });
        }

        /// <summary>
        /// Registers a company whose bundle holds only the selected source database and the
        /// profile's server name, not the loaded CopyBundle; it then reloads the list and submits
        /// the interaction.
        /// </summary>
        public void CommitCopyBundleHandler()
        {
            companyService.AddCompany(new CompanySettingsBundle
            {
                SourceCompany = SelectedCompany,
                SourceServer = SingletonBaseClass<CurrentProfile>.Instance.DA.ServerName
            });
            eventAggregator.GetEvent<InfoPanelEvent>().Publish(SingletonBaseClass<CurrentProfile>.Instance.Lang.GetMessageById("SelectNewCompany"), false);

            LoadAvaibleCompanies();
            commandsHandler?.Submit();
        }

        /// <summary>
        /// Registers a company with no source settings through companyService, then reloads the
        /// list and submits the interaction.
        /// </summary>
        public void StartFromScratchHandler()
        {
            companyService.StartFromScratch();
            eventAggregator.GetEvent<InfoPanelEvent>().Publish(SingletonBaseClass<CurrentProfile>.Instance.Lang.GetMessageById("SelectNewCompany"), false);

            LoadAvaibleCompanies();
            commandsHandler?.Submit();
        }

        /// <summary>
        /// Starts a fresh bundle for the chosen source, so settings from an earlier choice do not
        /// carry over, and loads that source's settings at once.
        /// </summary>
        public void CopyCompanySettingsHandler(string sourceDBName)
        {
            CopyBundle = new CompanySettingsBundle
            {
                SourceCompany = sourceDBName
            };
            SelectedCompany = sourceDBName;
            GetCompanySettings();
        }

        /// <summary>
        /// Loads all nine setting tables into the current bundle. Each table is read from the
        /// database named by the bundle's SourceCompany, not from the target.
        /// </summary>
        public void GetCompanySettings()
        {
            // Without a bundle there is no source database to read from.
            if (CopyBundle is null) return;

            var sBundle = CopyBundle;
            SelectedCompany = sBundle.SourceCompany;

            var dbService = companyService.PassDbService();

            // Every table is read whatever the bundle's import flags say.
            sBundle.EventTriggers = dbService.GetObjects<EventTriggersTR>(new DbParameters { DatabaseName = sBundle.SourceCompany });
            sBundle.ReportDocumentRules = dbService.GetObjects<ReportDocumentRulesTR>(new DbParameters { DatabaseName = sBundle.SourceCompany });
            sBundle.TemplatesDefinition = dbService.GetObjects<TemplatesDefinitionTR>(new DbParameters { DatabaseName = sBundle.SourceCompany });
            sBundle.TemplateRules = dbService.GetObjects<TemplateRulesTR>(new DbParameters { DatabaseName = sBundle.SourceCompany });
            sBundle.ParameterMapper = dbService.GetObjects<ParameterMapperTR>(new DbParameters { DatabaseName = sBundle.SourceCompany });
            sBundle.TransactionTypes = dbService.GetObjects<TransactionTypesTR>(new DbParameters { DatabaseName = sBundle.SourceCompany });
            sBundle.RequestQueries = dbService.GetObjects<RequestQueriesTR>(new DbParameters { DatabaseName = sBundle.SourceCompany });
            sBundle.ReportParameterMapper = dbService.GetObjects<ReportParameterMapperTR>(new DbParameters { DatabaseName = sBundle.SourceCompany });
            sBundle.ReportDocumentCustomRules = dbService.GetObjects<ReportDocumentCustomRulesTR>(new DbParameters { DatabaseName = sBundle.SourceCompany });


            CopyBundle = sBundle;
        }

        /// <summary>
        /// Replaces Companies with a new collection and rebuilds the name list from the same rows,
        /// so the two stay in step.
        /// </summary>
        private void LoadAvaibleCompanies()
        {
            // The companies of the current profile's service database (its CT_LP_COMPANIES rows); the saved
            // ones are remembered, so a later save edits them rather than adding them again.
            var assignedCompanies = companyService.PassDbService().GetObjects<CompanyTR>(new DbParameters { });

            Companies = new ObservableCollection<CompanyTR>(assignedCompanies);
            CompanyDatabasesStringList.Clear();
            CompanyDatabasesStringList.AddRange(assignedCompanies.Select(c => new CompanyStr { CompanyDB = c.CompanyDatabase, CompanyName = c.CompanyName }));

            OnPropertyChanged(nameof(IsSelectedCompanyEmpty));

            // With no companies, SelectedCompany keeps its earlier value; otherwise the first
            // company's database is selected.
            if (Companies.Any())
            {
                SelectedCompany = Companies.FirstOrDefault().CompanyDatabase;
            }

        }

        #endregion
    }
}
