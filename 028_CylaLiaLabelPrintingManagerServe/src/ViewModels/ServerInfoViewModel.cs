/*
 * Backs the server-information screen and the printer-configuration transfer tools. The
 * constructor loads the stored configuration record asynchronously and, on the UI thread, wraps it
 * in the first page view model, which the four selection flags then switch between. Edited
 * settings are written back through the database service, and on success also to the local profile
 * file. It also drives the local Windows service (start, stop, restart, status), falling back to a
 * web API call when a direct stop throws. Export reads all sections on a worker task, lets the
 * user pick sections on the UI thread, and writes JSON on another task; import validates a file,
 * confirms a summary, then replaces the chosen sections inside one transaction on a cloned
 * database service.
 */
using CylaLia.LabelPrinting.API.Models;
using CylaLia.LabelPrinting.API.Services.DbServices;
using CylaLia.LabelPrinting.Core;
using CylaLia.LabelPrinting.Core.BModel;
using CylaLia.LabelPrinting.Core.Database;
using CylaLia.LabelPrinting.Core.Database.DataStructure;
using CylaLia.LabelPrinting.Core.Database.Enumerations;
using CylaLia.LabelPrinting.Core.Database.Models;
using CylaLia.LabelPrinting.Core.Profile;
using CylaLia.LabelPrinting.Core.Services.Mappers.Raw;
using CylaLia.LabelPrinting.Core.Tools;
using CylaLia.LabelPrinting.Manager.Infrastructure;
using CylaLia.LabelPrinting.Manager.Infrastructure.Localization;
using CylaLia.LabelPrinting.Manager.ServerInfo.Models;
using CylaLia.LabelPrinting.Manager.ServerInfo.Tools;
using CylaLia.LabelPrinting.Manager.ServerInfo.Views;
using CylaLia.LabelPrinting.Manager.Services;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.PubSubEvents;
using Microsoft.Practices.Prism.Mvvm;
using Microsoft.Practices.Prism.Regions;
using Microsoft.Win32;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using System.Globalization;
using System.IO;
using System.Net.Http;
using System.ServiceProcess;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;

namespace CylaLia.LabelPrinting.Manager.ServerInfo.ViewModels
{
    /// <summary>
    /// resultList holds the page view models that ResultVM switches between. The constructor's load
    /// callback adds the server page at index 0. Every background callback that touches bound state
    /// goes through synchronizationContext first.
    /// </summary>
    [Export]
    public class ServerInfoViewModel : BindableBase
    {
        private const string ServerInfoView = "ServerInfoView";
        /// <summary>
        /// Captured on the creating thread so that database and task callbacks can post work back
        /// to it. When no context exists, a plain SynchronizationContext is used, and its Post
        /// queues the work to the thread pool instead.
        /// </summary>
        private readonly SynchronizationContext synchronizationContext;
        /// <summary>
        /// Working copy of the configuration record. The constructor fills it from the database,
        /// and UpdateCommandExecute edits it in place before sending it back as an update.
        /// </summary>
        private ConfigurationTR configuration;

        /// <summary>
        /// Last file chosen in OpenFolderCommandExecute; only its existence is checked, to enable
        /// ChangeEnabled.
        /// </summary>
        private string licensepath = string.Empty;
        private readonly IRegionManager regionManager;
        private readonly IDatabaseService configurationService;
        private readonly DelegateCommand openfoldercommand;
        private readonly DelegateCommand changecommand;
        private readonly DelegateCommand exportconfigcommand;
        private readonly DelegateCommand importconfigcommand;
        private readonly IEventAggregator eventAggregator;
        /// <summary>
        /// Null when no installed service has the expected name. Every service method here checks
        /// for null before using it.
        /// </summary>
        private readonly ServiceController service;
        private int daysleft;
        private int printersno;
        private bool changeenabled;
        private ResultViewModel resultvm;
        private List<ResultViewModel> resultList;
        private bool serverselected;
        private bool licenseselected;
        private bool localizationselected;
        private bool loggingselected;

        private string address = string.Empty;
        
        /// <summary>
        /// Maps culture codes to LanguagesEnum member names. The constructor parses each value back
        /// with Enum.Parse, so a value must match a member name exactly or parsing throws.
        /// </summary>
        Dictionary<string, string> LanguagesDict = new Dictionary<string, string>();


        [ImportingConstructor]
        public ServerInfoViewModel(IDatabaseService configurationService,
       
            IRegionManager regionManager, IEventAggregator eventAggregator)
        {
            // Must be captured before the asynchronous load below starts, because its callback
            // posts through this context.
            synchronizationContext = SynchronizationContext.Current ?? new SynchronizationContext();

            configuration = new ConfigurationTR();
            openfoldercommand = new DelegateCommand(OpenFolderCommandExecute);
            changecommand = new DelegateCommand(ChangeCommandExecute);
            exportconfigcommand = new DelegateCommand(ExportConfigCommandExecute);
            importconfigcommand = new DelegateCommand(ImportConfigCommandExecute);
            this.configurationService = configurationService;
            
            this.regionManager = regionManager;
            this.eventAggregator = eventAggregator;
            // Matches on the exact service name, so a renamed or missing service leaves the field
            // null.
            service = ServiceController.GetServices().FirstOrDefault(s => s.ServiceName == "CylaLia Label Service");
            resultList = new List<ResultViewModel>();

            LanguagesDict.Add("pl-PL", "Polish");
            LanguagesDict.Add("en-US", "English");
            // Initializes the profile language before the load callback reads Lang.Culture from
            // it.
            SingletonBaseClass<CurrentProfile>.Instance.InitializeLanguage();
            this.configurationService.BeginGetRawItems<ConfigurationBM, ConfigurationTR>((r) =>
            {
                var configs = this.configurationService.EndGetItems<ConfigurationBM, ConfigurationTR>(r);
                // With no configuration rows nothing is posted: resultList stays empty and
                // ResultVM stays null.
                if(configs.Count()>0){
                synchronizationContext.Post(s =>
                {
                    LanguagesEnum currentLang = LanguagesEnum.English;
                    string langCode= SingletonBaseClass<CurrentProfile>.Instance.Lang.Culture;
                    // Matching is by prefix. A culture of "en" or "en-US" finds "en-US" and yields
                    // English; "pl-PL" yields Polish. Any culture with no matching key keeps the
                    // English default.
                    string foundKey = LanguagesDict.Keys.FirstOrDefault(c=> c.StartsWith(langCode));
                    if(foundKey!=null){
                        currentLang = (LanguagesEnum)Enum.Parse(typeof(LanguagesEnum),LanguagesDict[foundKey]);
                    }
                    
                // Only the first stored record is used; any further rows are ignored.
                ConfigurationTR config = configs.FirstOrDefault().TDT;
                Configuration.Version = config.Version;
                Configuration.WebArrd = config.WebArrd;
                Configuration.WebExtArrd = config.WebExtArrd;
                Configuration.ServerName = config.ServerName;
                Configuration.LicServer = config.LicServer;
                Configuration.CTLicServer = config.CTLicServer;
                Configuration.RefreshRate = config.RefreshRate;
                this.configuration.NrOfAgents = config.NrOfAgents;

                Configuration.CT_LP_CompaniesVersion = config.CT_LP_CompaniesVersion;
                Configuration.CT_LP_ConfigurationVersion = config.CT_LP_ConfigurationVersion;
                Configuration.CT_LP_ErrorLogsVersion = config.CT_LP_ErrorLogsVersion;
                Configuration.CT_LP_PrinterParametersVersion = config.CT_LP_PrinterParametersVersion;
                Configuration.CT_LP_PrintersVersion = config.CT_LP_PrintersVersion;
                Configuration.CT_LP_PrinterTypesVersion = config.CT_LP_PrinterTypesVersion;
                Configuration.CT_LP_PrintingTemplatesVersion = config.CT_LP_PrintingTemplatesVersion;
                Configuration.CT_LP_ReportRepresentationVersion = config.CT_LP_ReportRepresentationVersion;
                Configuration.CT_LP_RequestsVersion = config.CT_LP_RequestsVersion;
                Configuration.CT_LP_RunParametersVersion = config.CT_LP_RunParametersVersion;
                 // Marks the copy as read from the database, the same state DeleteAll gives rows
                 // before deleting them.
                 Configuration.ObjectState = TRStateEnumeration.ReaderFromSource;
                   // Read once at load time, so the page starts with this running flag and is not
                   // refreshed here.
                   bool IsServiceRunning = service != null && service.Status == ServiceControllerStatus.Running;

                    // The page gets this view model so it can call back into the service and
                    // update methods.
                    resultList.Add(new ServerViewModel(config,this,IsServiceRunning, currentLang));
                            ResultVM = (ResultViewModel)resultList[0];
               
                }, null);
                }
            }, null);
          }

        /// <summary>
        /// The setter replaces the object without a change notification, so bindings to its members
        /// only see the new instance after some other property change.
        /// </summary>
        public ConfigurationTR Configuration
        {
            get { return configuration; }
            set
            {
                configuration = value;
            }
        }
       
        /// <summary>
        /// Setting true switches ResultVM to the page at index 0 before the flag is stored. Setting
        /// false only clears the flag and leaves the current page shown. The other three flags do
        /// the same with indexes 1, 2 and 3.
        /// </summary>
        public bool ServerSelected
        {
            get { return serverselected; }
            set {
                if (value)
                {
                    ResultVM = (ResultViewModel)resultList[0];
                }
                    SetProperty(ref serverselected, value);        }
        }

        public bool LicenseSelected
        {
            get { return licenseselected; }
            set
            {
                if (value)
                {
                    ResultVM = (ResultViewModel)resultList[1];
                }
                SetProperty( ref licenseselected, value);
            }
        }

        public bool LocalizationSelected
        {
            get { return localizationselected; }
            set
            {
                if (value)
                {
                    ResultVM = (ResultViewModel)resultList[2];
                }
                SetProperty( ref localizationselected, value); }
        }

        public bool LoggingSelected
        {
            get { return loggingselected; }
            set
            {
                if (value)
                {
                    ResultVM = (ResultViewModel)resultList[3];
                }
                SetProperty( ref loggingselected, value);   }}

    /// <summary>
    /// The page currently shown; changed only by the selection flags and by the constructor's load
    /// callback.
    /// </summary>
    public ResultViewModel ResultVM
    {
        get { return resultvm; }
        set { SetProperty( ref resultvm, value); }
    }

    public int DaysLeft
    {
        get { return daysleft; }
        set { SetProperty( ref daysleft, value); }}
    public int PrintersNo
    {
        get { return printersno; }
        set { SetProperty( ref printersno, value); }
    }

        /// <summary>
        /// Set true by either command below and never set back to false in this class.
        /// </summary>
        public bool ChangeEnabled
        {
            get { return changeenabled; }
            set { SetProperty( ref changeenabled, value); }
        }

        #region Commands
        public ICommand OpenFolderCommand
        {
            get { return openfoldercommand; }
        }
        
        public ICommand ChangeCommand
        {
            get { return changecommand; }
        }

        public ICommand ExportConfigCommand { get { return this.exportconfigcommand; } }
        public ICommand ImportConfigCommand { get { return this.importconfigcommand; } }

        /// <summary>
        /// Runs the stop and start on the thread pool so the UI does not block while waiting up to
        /// ten seconds for the stop. If the service is not stopped in time, WaitForStatus throws,
        /// Start is skipped and the error is logged. The outer catch only covers scheduling the
        /// task, since failures inside it are caught by the inner handler.
        /// </summary>
        public void RestartCommandExecute(object ignored)
        {
            try
            {
                if (service != null)
                {
                    Task.Run(() =>
                    {
                        try
                        {
                            service.Stop();
                            service.WaitForStatus(ServiceControllerStatus.Stopped, TimeSpan.FromSeconds(10));
                            service.Start();
                        }
                        catch (Exception ex)
                        {
                            SingletonBaseClass<PrintingServiceLog>.Instance.Logger.Error(SingletonBaseClass<PrintingServiceLog>.Instance.PrepareStatement(ex, SingletonBaseClass<CurrentProfile>.Instance.Lang.GetMessageById("ServiceError")));
                        }
                    });
                }
            }
            catch (Exception ex)
            {
                SingletonBaseClass<PrintingServiceLog>.Instance.Logger.Error(SingletonBaseClass<PrintingServiceLog>.Instance.PrepareStatement(ex, SingletonBaseClass<CurrentProfile>.Instance.Lang.GetMessageById("ServiceError")));
            }
        }

        /// <summary>
        /// Refresh is needed because a ServiceController caches its Status. A missing service and a
        /// failed query both report Stopped, so callers cannot tell these cases apart from a real
        /// stop.
        /// </summary>
        public ServiceControllerStatus ServiceStatus()
        {
            try
            {
                if (service != null)
                {
                    service.Refresh();
                    return service.Status;
                }
            }
            catch (Exception ex)
            {
                SingletonBaseClass<PrintingServiceLog>.Instance.Logger.Error(SingletonBaseClass<PrintingServiceLog>.Instance.PrepareStatement(ex, SingletonBaseClass<CurrentProfile>.Instance.Lang.GetMessageById("ServiceError")));
            }
            return ServiceControllerStatus.Stopped;
        }
        /// <summary>
        /// Hands out the shared controller, or null when the service was not found at construction.
        /// </summary>
        public ServiceController ServiceCtr()
        {
            try
            {
                if (service != null)
                {
                    return service;
                }
            }
            catch (Exception ex)
            {
                SingletonBaseClass<PrintingServiceLog>.Instance.Logger.Error(SingletonBaseClass<PrintingServiceLog>.Instance.PrepareStatement(ex, SingletonBaseClass<CurrentProfile>.Instance.Lang.GetMessageById("ServiceError")));
            }
            return null;
        }
        /// <summary>
        /// ServiceController.Start only sends the start request; the method returns without waiting
        /// for the service to reach Running.
        /// </summary>
        public void StartService()
        {
            try
            {
                if (service != null)
                {
                    service.Start();
                }
            }
            catch (Exception ex)
            {
                SingletonBaseClass<PrintingServiceLog>.Instance.Logger.Error(SingletonBaseClass<PrintingServiceLog>.Instance.PrepareStatement(ex, SingletonBaseClass<CurrentProfile>.Instance.Lang.GetMessageById("ServiceError")));
            }

        }
        /// <summary>
        /// Any exception from a direct stop falls through to the web API route. The exception
        /// itself is not logged on this path.
        /// </summary>
        public void StopService()
        {
              try
            {
                if (service != null)
                {
                    service.Stop();
                    
                }
            }
            catch
            {
                StopServiceByWebApi();
            }
        }

        private void StopServiceByWebApi()
        {
            try
            {
                string url = Configuration.WebArrd;
                if (!url.StartsWith("http"))
                {
                    url = "http://" + url;
                }
                ClientWebApiCall client = new ClientWebApiCall(url);
                client.StopService();
            }
            catch (Exception ex)
            {
                SingletonBaseClass<PrintingServiceLog>.Instance.Logger.Error(SingletonBaseClass<PrintingServiceLog>.Instance.PrepareStatement(ex, SingletonBaseClass<CurrentProfile>.Instance.Lang.GetMessageById("ServiceError")));
            }       
        }
        #endregion Commands

        /// <summary>
        /// Copies the edited values into the shared Configuration object first, then queues the
        /// update. On success it posts to the UI thread both the profile rewrite and a confirmation
        /// message; on failure it posts only the failure message.
        /// </summary>
        public void UpdateCommandExecute(string server, string licserver, string ctlicserver, string webserver, string webExtServer,string apiGateway, int refresh, int nrOfAgents)
        {
            this.Configuration.ServerName = server;
            this.Configuration.LicServer = licserver;
            this.Configuration.CTLicServer = ctlicserver;
            this.Configuration.WebArrd = webserver;
            this.Configuration.WebExtArrd = webExtServer;
            this.Configuration.RefreshRate = refresh;
            this.configuration.NrOfAgents = nrOfAgents;
            this.configuration.APIGateway = apiGateway;
            this.configurationService.BeginOperation<ConfigurationBM, ConfigurationTR>(TransactionType.Update, new ConfigurationBM(this.configurationService.PassDbService(), this.Configuration), r =>
            {
                // A non-null result from EndOperation is the only success test.
                if (this.configurationService.EndOperation<ConfigurationBM, ConfigurationTR>(r) != null)
                {
                    synchronizationContext.Post(s =>
                    {
                        UpdateProfile();
                        eventAggregator.GetEvent<InfoPanelEvent>()
                            .Publish(SingletonBaseClass<CurrentProfile>.Instance.Lang.GetMessageById("ConfigurationUpdated"));
                    },
                    null);
                }
                else
                {
                    synchronizationContext.Post(s =>
                    {
                        eventAggregator.GetEvent<InfoPanelEvent>()
                            .Publish(SingletonBaseClass<CurrentProfile>.Instance.Lang.GetMessageById("ConfigurationNotUpdated"));
                    },
                  null);
                }
            }, null);
        }

        /// <summary>
        /// SetLanguage sets the culture and saves the profile first, then the profile language is
        /// updated with the code without its hyphen ("pl-PL" becomes "plPL"). An exception from
        /// either step, including the one SetLanguage rethrows, becomes the error message instead
        /// of the success message.
        /// </summary>
        public void Update2CommandExecute(LanguagesEnum lang)

        {
            try
            {     SetLanguage(lang);
                SingletonBaseClass<CurrentProfile>.Instance.UpdateLang(lang.ToDescription().Replace("-",""));
            eventAggregator.GetEvent<InfoPanelEvent>()
                            .Publish(SingletonBaseClass<CurrentProfile>.Instance.Lang.GetMessageById("LanguageChanged"));
            }
           
            catch(Exception){
                 eventAggregator.GetEvent<InfoPanelEvent>()
                            .Publish(SingletonBaseClass<CurrentProfile>.Instance.Lang.GetMessageById("ErrorChangingLanguage"));

            }
        }

        /// <summary>
        /// Called only after a successful database update. It copies the server names into the
        /// profile's DatabaseAdmin, rewrites its connection string and saves the whole object to
        /// DataPath.
        /// </summary>
        private void UpdateProfile()
        {

            DatabaseAdmin da = SingletonBaseClass<CurrentProfile>.Instance.DA;

            da.ServerName = this.configuration.ServerName;
            da.LicenseServerName = this.configuration.LicServer;
            da.CTLicenseServerName = this.configuration.CTLicServer;
            da.WebServerName = this.configuration.WebArrd;

            UpdateDBConnectionString(da);

            Serializer s = new Serializer();
            s.SerializeObject(FoldersAndFiles.DataPath, da);
        }
        /// <summary>
        /// Expects ServerName as "database@server". For example, "LABELS@dbhost:30015" sets
        /// DATABASENAME to LABELS and SERVERNODE to dbhost:30015. A name with no '@' or with more
        /// than one leaves the string untouched. So does a connection string that lacks either key.
        /// </summary>
        private static void UpdateDBConnectionString(DatabaseAdmin da)
        {
            var strs = da.ServerName.Split('@');




            if (strs != null && strs.Length == 2)
            {
                var serverNode = OdbcConnectionStrings.Get(da.DBConnectionString, "SERVERNODE");

                if (serverNode == null) return;


                var dbName = OdbcConnectionStrings.Get(da.DBConnectionString, "DATABASENAME");

                if (dbName == null) return;

                var connectionChanged = OdbcConnectionStrings.Set(da.DBConnectionString, "SERVERNODE", strs[1]);

                connectionChanged = OdbcConnectionStrings.Set(connectionChanged, "DATABASENAME", strs[0]);

                da.DBConnectionString = connectionChanged;

            }

        }
        /// <summary>
        /// Stores the language without a hyphen ("en-US" becomes "enUS") but builds the culture
        /// from the hyphenated form. It rethrows after logging so that Update2CommandExecute can
        /// report the failure.
        /// </summary>
        private void SetLanguage(LanguagesEnum lang)
        {

            DatabaseAdmin da = SingletonBaseClass<CurrentProfile>.Instance.DA;
            try
            {
                da.Language = lang.ToDescription().Replace("-", "");

                LanguageContext.Instance.Culture = CultureInfo.GetCultureInfo(lang.ToDescription());
                Serializer s = new Serializer();

                s.SerializeObject(FoldersAndFiles.DataPath, da);
            }
            catch (Exception ex)
            {
                SingletonBaseClass<PrintingServiceLog>.Instance.Logger.Error("Error changing language" + ex.Message);
                throw;
            }

        }
        /// <summary>
        /// If the dialog is cancelled, FileName is empty, so File.Exists fails and ChangeEnabled
        /// keeps its previous value.
        /// </summary>
        public void OpenFolderCommandExecute()
        {
            OpenFileDialog openFileDialog = new OpenFileDialog();
            openFileDialog.ShowDialog();
            if (openFileDialog.CheckFileExists)
            {
                this.licensepath = openFileDialog.FileName;
            }
            if (File.Exists(this.licensepath))
            {
                this.ChangeEnabled = true;
            }
        }
        public void ChangeCommandExecute()
        {
            this.ChangeEnabled = true;
        }

        /// <summary>
        /// Publishes any text to the info panel for callers that hold this view model, such as the
        /// page view models created with a reference to it.
        /// </summary>
        public void ProxyMessage(string msg)
        {
            this.eventAggregator.GetEvent<InfoPanelEvent>().Publish(msg);
        }

        #region Export / Import printer configuration

        /// <summary>
        /// The task is created unstarted so the continuation is attached before it can run. The
        /// continuation runs off the UI thread, so the section dialog is posted back to the
        /// captured context.
        /// </summary>
        private void ExportConfigCommandExecute()
        {
            Task<PrinterConfigBundle> loadTask = new Task<PrinterConfigBundle>(() => ReadBundleFromDatabase());

            loadTask.ContinueWith((res) =>
            {
                if (res.IsFaulted)
                {
                    // res.Exception is an AggregateException; each inner exception is logged
                    // separately.
                    foreach (Exception ex in res.Exception.InnerExceptions)
                    {
                        SingletonBaseClass<PrintingServiceLog>.Instance.Logger.Error(SingletonBaseClass<PrintingServiceLog>.Instance.PrepareStatement(ex, "Error reading printer configuration"));
                    }
                    this.eventAggregator.GetEvent<InfoPanelEvent>().Publish(SingletonBaseClass<CurrentProfile>.Instance.Lang.GetMessageById("ErrorExportingConfig"));
                    return;
                }

                synchronizationContext.Post(s => AskAndWriteExportFile(res.Result), null);
            });

            loadTask.Start();
        }

        /// <summary>
        /// Reads every section in full on the calling worker thread. ToList forces each query to
        /// run here rather than later during serialization. Unlike import, this uses the shared
        /// database service directly. The export time uses the round-trip "o" format.
        /// </summary>
        private PrinterConfigBundle ReadBundleFromDatabase()
        {
            IDbService dbService = this.configurationService.PassDbService();
            DbParameters dbParams = new DbParameters() { DatabaseName = "NORRAZO" };

            return new PrinterConfigBundle()
            {
                FormatVersion = 3,
                ExportedOnUtc = DateTime.UtcNow.ToString("o"),
                PrinterTypes = dbService.GetObjects<PrinterTypeTR>(dbParams).ToList(),
                Printers = dbService.GetObjects<InstalledPrinterTR>(dbParams).ToList(),
                PrinterParameters = dbService.GetObjects<PrinterParametersTR>(dbParams).ToList(),
                Templates = dbService.GetObjects<TemplateTR>(dbParams).ToList(),
                LabelReports = dbService.GetObjects<ReportFileTR>(dbParams).ToList(),
                EmailAccounts = dbService.GetObjects<EmailAccountTR>(dbParams).ToList()
            };
        }

        /// <summary>
        /// Each section is listed in InsertOrder with its caption and record count. Sections are
        /// preselected only when they hold records. Dialog cancellation, an empty selection,
        /// declining the email warning and cancelling the save dialog all end with the same
        /// cancelled message.
        /// </summary>
        private void AskAndWriteExportFile(PrinterConfigBundle bundle)
        {
            ConfigSectionsWindow dialog = new ConfigSectionsWindow(
                PrinterConfigBundle.InsertOrder.Select(section => new ConfigSectionInfo(section, GetSectionCaption(section), bundle.GetRecordCount(section), bundle.GetRecordCount(section) > 0)).ToList(),
                Msg("SelectExportSectionsTitle", "Export configuration"),
                Msg("SelectExportSectionsHeader", "Select which parts of the configuration should be written to the file."),
                GetSectionCountFormat(),
                Msg("ButtonExport", "Export"),
                Msg("ButtonCancel", "Cancel"));

            // With a main window the dialog is owned by it; without one, for example during
            // shutdown, it is centred on screen instead.
            Window owner = Application.Current == null ? null : Application.Current.MainWindow;
            if (owner != null)
            {
                dialog.Owner = owner;
            }
            else
            {
                dialog.WindowStartupLocation = WindowStartupLocation.CenterScreen;
            }

            if (dialog.ShowDialog() != true || dialog.SelectedSections.Count == 0)
            {
                this.eventAggregator.GetEvent<InfoPanelEvent>().Publish(SingletonBaseClass<CurrentProfile>.Instance.Lang.GetMessageById("PrinterConfigExportCancelled"));
                return;
            }

            // Pruning happens before the email check and serialization, so the file holds only the
            // chosen sections.
            bundle.KeepOnly(dialog.SelectedSections);

            // Asked only when email accounts are both selected and non-empty; any answer except
            // Yes cancels the export.
            if (dialog.SelectedSections.Contains(ConfigSection.EmailAccounts)
                && bundle.GetRecordCount(ConfigSection.EmailAccounts) > 0
                && MessageBox.Show(Msg("EmailAccountsSecurityWarning", "The export includes Email Accounts with mail server logins and passwords. Treat the resulting file as a secret."),
                    SingletonBaseClass<CurrentProfile>.Instance.Lang.GetMessageById("Question"),
                    MessageBoxButton.YesNo,
                    MessageBoxImage.Warning) != MessageBoxResult.Yes)
            {
                this.eventAggregator.GetEvent<InfoPanelEvent>().Publish(SingletonBaseClass<CurrentProfile>.Instance.Lang.GetMessageById("PrinterConfigExportCancelled"));
                return;
            }

            // The suggested file name carries the local date as eight digits in yyyyMMdd form.
            SaveFileDialog saveFileDialog = new SaveFileDialog()
            {
                Filter = "JSON files (*.json)|*.json",
                FileName = string.Format("NORRAZO_PrinterConfig_{0}.json", DateTime.Now.ToString("yyyyMMdd"))
            };

            if (saveFileDialog.ShowDialog() != true)
            {
                this.eventAggregator.GetEvent<InfoPanelEvent>().Publish(SingletonBaseClass<CurrentProfile>.Instance.Lang.GetMessageById("PrinterConfigExportCancelled"));
                return;
            }

            string targetFile = saveFileDialog.FileName;
            // Serialization and writing run on a worker task. Encoding.UTF8 writes a byte-order
            // mark at the start of the file.
            Task exportTask = new Task(() =>
            {
                string json = JsonConvert.SerializeObject(bundle, Formatting.Indented);
                File.WriteAllText(targetFile, json, Encoding.UTF8);
            });

            exportTask.ContinueWith((res) =>
            {
                if (res.IsFaulted)
                {
                    foreach (Exception ex in res.Exception.InnerExceptions)
                    {
                        SingletonBaseClass<PrintingServiceLog>.Instance.Logger.Error(SingletonBaseClass<PrintingServiceLog>.Instance.PrepareStatement(ex, "Error exporting printer configuration"));
                    }
                    this.eventAggregator.GetEvent<InfoPanelEvent>().Publish(SingletonBaseClass<CurrentProfile>.Instance.Lang.GetMessageById("ErrorExportingConfig"));
                    return;
                }

                this.eventAggregator.GetEvent<InfoPanelEvent>().Publish(SingletonBaseClass<CurrentProfile>.Instance.Lang.GetMessageById("PrinterConfigExportSuccess"));
            });

            exportTask.Start();
        }

        private void ImportConfigCommandExecute()
        {
            OpenFileDialog openFileDialog = new OpenFileDialog()
            {
                Filter = "JSON files (*.json)|*.json",
                CheckFileExists = true
            };

            if (openFileDialog.ShowDialog() != true)
            {
                return;
            }

            PrinterConfigBundle bundle;
            try
            {
                // Read or parse errors are logged and shown as an invalid file. Nothing in the
                // database has been touched at this point.
                bundle = JsonConvert.DeserializeObject<PrinterConfigBundle>(File.ReadAllText(openFileDialog.FileName, Encoding.UTF8));
            }
            catch (Exception ex)
            {
                SingletonBaseClass<PrintingServiceLog>.Instance.Logger.Error(SingletonBaseClass<PrintingServiceLog>.Instance.PrepareStatement(ex, "Error reading printer configuration file"));
                this.eventAggregator.GetEvent<InfoPanelEvent>().Publish(SingletonBaseClass<CurrentProfile>.Instance.Lang.GetMessageById("InvalidImportFile"));
                return;
            }

            // An empty or "null" file deserializes to null and is rejected the same way as an
            // unsupported format version.
            if (bundle == null || !PrinterConfigBundle.IsSupportedFormatVersion(bundle.FormatVersion))
            {
                this.eventAggregator.GetEvent<InfoPanelEvent>().Publish(SingletonBaseClass<CurrentProfile>.Instance.Lang.GetMessageById("InvalidImportFile"));
                return;
            }

            List<ConfigSection> presentSections = bundle.GetPresentSections();
            if (presentSections.Count == 0)
            {
                this.eventAggregator.GetEvent<InfoPanelEvent>().Publish(SingletonBaseClass<CurrentProfile>.Instance.Lang.GetMessageById("EmptyImportFile"));
                return;
            }

            // Backward compatibility: a bundle without Label Reports is imported, but stale Label Reports in the target database that depend
            // on the replaced (regular) sections are removed, because they would not match the imported Printers / Templates.
            bool dropsForeignLabelReports = !presentSections.Contains(ConfigSection.LabelReports)
                && presentSections.Any(section => PrinterConfigBundle.LabelReportParents.Contains(section));

            // Declining the summary returns without any info-panel message.
            MessageBoxResult confirmation = MessageBox.Show(
                BuildImportSummary(bundle, presentSections, dropsForeignLabelReports),
                SingletonBaseClass<CurrentProfile>.Instance.Lang.GetMessageById("Question"),
                MessageBoxButton.YesNo,
                MessageBoxImage.Warning);

            if (confirmation != MessageBoxResult.Yes)
            {
                return;
            }

            ImportConfigTask(bundle, presentSections, dropsForeignLabelReports);
        }

        /// <summary>
        /// Builds one line per section through the count format. For example, the default "{0}
        /// ({1})" with caption Printers and 12 records gives "Printers (12)". Warnings follow, each
        /// after a blank line, and TrimEnd drops the trailing newline.
        /// </summary>
        private string BuildImportSummary(PrinterConfigBundle bundle, List<ConfigSection> sectionsToImport, bool dropsForeignLabelReports)
        {
            StringBuilder summary = new StringBuilder();
            summary.AppendLine(Msg("ImportSummaryHeader", "The following data will be imported:"));
            summary.AppendLine();

            string countFormat = GetSectionCountFormat();
            foreach (ConfigSection section in sectionsToImport)
            {
                summary.AppendLine(string.Format(countFormat, GetSectionCaption(section), bundle.GetRecordCount(section)));
            }

            if (dropsForeignLabelReports)
            {
                AppendWarning(summary, Msg("ImportDropsLabelReportsWarning", "Existing Label Reports will also be removed, because they refer to the printers and templates being replaced."));
            }

            // Replacing printers or printer types while keeping existing printer parameters
            // triggers this warning.
            if ((sectionsToImport.Contains(ConfigSection.Printers) || sectionsToImport.Contains(ConfigSection.PrinterTypes))
                && !sectionsToImport.Contains(ConfigSection.PrinterParameters))
            {
                AppendWarning(summary, SingletonBaseClass<CurrentProfile>.Instance.Lang.GetMessageById("ImportOrphanPrinterParametersWarning"));
            }

            return summary.ToString().TrimEnd();
        }

        /// <summary>
        /// A null or empty warning adds nothing, not even the blank line. This matters for callers
        /// that pass a lookup result without a fallback.
        /// </summary>
        private static void AppendWarning(StringBuilder builder, string warning)
        {
            if (string.IsNullOrEmpty(warning))
            {
                return;
            }

            builder.AppendLine();
            builder.AppendLine(warning);
        }

        /// <summary>
        /// Falls back to the built-in English text when the message lookup returns null or empty.
        /// </summary>
        private static string Msg(string id, string defaultText)
        {
            string text = SingletonBaseClass<CurrentProfile>.Instance.Lang.GetMessageById(id);
            return string.IsNullOrEmpty(text) ? defaultText : text;
        }

        /// <summary>
        /// Falls back to the enum member name when no caption text is found.
        /// </summary>
        private static string GetSectionCaption(ConfigSection section)
        {
            string text = SingletonBaseClass<CurrentProfile>.Instance.Lang.GetMessageById(ConfigSectionCaptions.GetMessageId(section));
            return string.IsNullOrEmpty(text) ? section.ToString() : text;
        }

        /// <summary>
        /// The format takes the caption as {0} and the record count as {1}.
        /// </summary>
        private static string GetSectionCountFormat()
        {
            string text = SingletonBaseClass<CurrentProfile>.Instance.Lang.GetMessageById("SectionRecordCountFormat");
            return string.IsNullOrEmpty(text) ? "{0} ({1})" : text;
        }

        private void ImportConfigTask(PrinterConfigBundle bundle, List<ConfigSection> sectionsToImport, bool dropsForeignLabelReports)
        {
            Task importTask = new Task(() =>
            {
                // The configuration service is shared with other screens. A dedicated clone keeps its transaction state intact and is reused for the raw (un-translated) inserts.
                IDbService dbService = (IDbService)((ICloneable)this.configurationService.PassDbService()).Clone();
                DbParameters dbParams = new DbParameters() { DatabaseName = "NORRAZO" };
                // Exact, case-sensitive comparison with "HANA"; every other value takes the SQL
                // Server path for identity handling.
                bool isHana = SingletonBaseClass<CurrentProfile>.Instance.DbType == "HANA";

                // The connection is opened before validation, so reference checks read through the
                // same connection. The finally block always disconnects, even when validation
                // throws.
                dbService.Connect();
                try
                {
                    // Only the sections included in the file are validated and replaced. The remaining data is preserved.
                    ValidateLabelReportReferences(dbService, dbParams, bundle, sectionsToImport);

                    // The delete set is the import set, plus LabelReports when reports in the
                    // target must be dropped.
                    HashSet<ConfigSection> sectionsToDelete = new HashSet<ConfigSection>(sectionsToImport);
                    if (dropsForeignLabelReports)
                    {
                        // Backward compatibility: a bundle without Label Reports is imported, but stale Label Reports in the target database that depend on the replaced sections are removed.
                        sectionsToDelete.Add(ConfigSection.LabelReports);
                    }

                    dbService.BeginTransaction();
                    try
                    {
                        // Sections are cleared in the fixed DeleteOrder sequence, not in set
                        // order; sections outside the set are skipped.
                        foreach (ConfigSection section in PrinterConfigBundle.DeleteOrder)
                        {
                            if (!sectionsToDelete.Contains(section))
                            {
                                continue;
                            }

                            switch (section)
                            {
                                case ConfigSection.PrinterParameters: DeleteAll<PrinterParametersTR>(dbService, dbParams); break;
                                case ConfigSection.LabelReports: DeleteAll<ReportFileTR>(dbService, dbParams); break;
                                case ConfigSection.Printers: DeleteAll<InstalledPrinterTR>(dbService, dbParams); break;
                                case ConfigSection.PrinterTypes: DeleteAll<PrinterTypeTR>(dbService, dbParams); break;
                                case ConfigSection.Templates: DeleteAll<TemplateTR>(dbService, dbParams); break;
                                case ConfigSection.EmailAccounts: DeleteAll<EmailAccountTR>(dbService, dbParams); break;
                            }
                        }

                        // Insertion walks InsertOrder over sectionsToImport rather than the delete
                        // set. As a result, Label Reports dropped for compatibility stay empty.
                        foreach (ConfigSection section in PrinterConfigBundle.InsertOrder)
                        {
                            if (!sectionsToImport.Contains(section))
                            {
                                continue;
                            }

                            switch (section)
                            {
                                case ConfigSection.PrinterTypes: AddAll<PrinterTypeTR>(dbService, bundle.PrinterTypes); break;
                                case ConfigSection.Printers: AddAll<InstalledPrinterTR>(dbService, bundle.Printers); break;
                                case ConfigSection.PrinterParameters: AddAll<PrinterParametersTR>(dbService, bundle.PrinterParameters); break;
                                case ConfigSection.Templates: AddAll<TemplateTR>(dbService, bundle.Templates); break;
                                case ConfigSection.LabelReports: AddAll<ReportFileTR>(dbService, bundle.LabelReports); break;
                                case ConfigSection.EmailAccounts: AddEmailAccountsPreservingId(dbService, bundle.EmailAccounts, isHana); break;
                            }
                        }

                        dbService.Commit();

                        // SAP HANA table has GENERATED BY DEFAULT identity, which does not advance when an explicit Id is inserted - reseed it past the imported maximum for subsequent auto-generated ids (Microsoft SQL Server updated the seed automatically).
                        if (isHana && sectionsToImport.Contains(ConfigSection.EmailAccounts) && bundle.EmailAccounts != null && bundle.EmailAccounts.Count > 0)
                        {
                            try
                            {
                                if (dbService.Transformer is RawDataMapper rawMapper)
                                {
                                    // For example, imported Ids 3, 7 and 12 make the identity
                                    // restart at 13. This runs after Commit, so a failure here is
                                    // only logged and the import is still reported as successful.
                                    long nextId = bundle.EmailAccounts.Max(a => a.Id) + 1;
                                    rawMapper.ExecuteCustom("NORRAZO", string.Format("ALTER TABLE \"{0}\".\"CT_LP_EMAILS\" ALTER (\"Id\" BIGINT GENERATED BY DEFAULT AS IDENTITY (RESTART WITH {1}))", "NORRAZO", nextId));
                                }
                            }
                            catch (Exception ex)
                            {
                                SingletonBaseClass<PrintingServiceLog>.Instance.Logger.Error(SingletonBaseClass<PrintingServiceLog>.Instance.PrepareStatement(ex, "Email accounts identity reseed after import failed"));
                            }
                        }
                    }
                    catch
                    {
                        // Rollback errors are swallowed so that the bare throw rethrows the
                        // original exception with its stack intact.
                        try
                        {
                            dbService.Rollback();
                        }
                        catch
                        {
                        }

                        throw;
                    }
                }
                finally
                {
                    dbService.Disconnect();
                }
            });

            importTask.ContinueWith((res) =>
            {
                if (res.IsFaulted)
                {
                    foreach (Exception ex in res.Exception.InnerExceptions)
                    {
                        SingletonBaseClass<PrintingServiceLog>.Instance.Logger.Error(SingletonBaseClass<PrintingServiceLog>.Instance.PrepareStatement(ex, "Error importing printer configuration"));
                    }

                    // A validation failure is thrown before BeginTransaction, so the database is
                    // unchanged and its own message is shown. Any other failure shows the generic
                    // import error.
                    ImportValidationException validationException = res.Exception.InnerExceptions.OfType<ImportValidationException>().FirstOrDefault();
                    string message = validationException != null ? validationException.Message : SingletonBaseClass<CurrentProfile>.Instance.Lang.GetMessageById("ErrorImportingConfig");
                    this.eventAggregator.GetEvent<InfoPanelEvent>().Publish(message);
                    return;
                }

                this.eventAggregator.GetEvent<InfoPanelEvent>().Publish(SingletonBaseClass<CurrentProfile>.Instance.Lang.GetMessageById("PrinterConfigImportSuccess"));
            });

            importTask.Start();
        }

        /// <summary>
        /// Runs only when a non-empty Label Reports section is imported. Printer and template codes
        /// come from the file for sections being replaced, and from the database for sections being
        /// kept. For example, a report using printer P1 fails when Printers is imported without P1,
        /// even if the database still has P1, because those rows will be deleted.
        /// </summary>
        private static void ValidateLabelReportReferences(IDbService dbService, DbParameters dbParams, PrinterConfigBundle bundle, List<ConfigSection> sectionsToImport)
        {
            if (!sectionsToImport.Contains(ConfigSection.LabelReports) || bundle.LabelReports == null || bundle.LabelReports.Count == 0)
            {
                return;
            }

            HashSet<string> printerCodes = sectionsToImport.Contains(ConfigSection.Printers)
                ? new HashSet<string>((bundle.Printers ?? new List<InstalledPrinterTR>()).Select(p => p.PrinterCode))
                : new HashSet<string>(dbService.GetObjects<InstalledPrinterTR>(dbParams).Select(p => p.PrinterCode));

            HashSet<string> templateCodes = sectionsToImport.Contains(ConfigSection.Templates)
                ? new HashSet<string>((bundle.Templates ?? new List<TemplateTR>()).Select(t => t.TemplateCode))
                : new HashSet<string>(dbService.GetObjects<TemplateTR>(dbParams).Select(t => t.TemplateCode));

            bool anyMissing = bundle.LabelReports.Any(r => !printerCodes.Contains(r.PrinterCode) || !templateCodes.Contains(r.TemplateCode));
            if (anyMissing)
            {
                throw new ImportValidationException(Msg("ImportMissingLabelReportParents", "The file's Label Reports reference printers or templates that do not exist in the target database. Include the Printers and Templates sections in the import."));
            }
        }

        /// <summary>
        /// Loads every row of the table and deletes them one by one. Each row is marked
        /// ReaderFromSource first, the same state the constructor gives records read from the
        /// database.
        /// </summary>
        private static void DeleteAll<T>(IDbService dbService, DbParameters dbParams) where T : BaseTR
        {
            foreach (T item in dbService.GetObjects<T>(dbParams))
            {
                item.ObjectState = TRStateEnumeration.ReaderFromSource;
                dbService.Delete<T>(item);
            }
        }

        /// <summary>
        /// A null list means the section is absent and nothing is added. Each item is changed in
        /// place: marked NewInstance and stamped with the fixed database name.
        /// </summary>
        private static void AddAll<T>(IDbService dbService, List<T> items) where T : BaseTR
        {
            if (items == null)
            {
                return;
            }

            foreach (T item in items)
            {
                item.ObjectState = TRStateEnumeration.NewInstance;
                item.DatabaseName = "NORRAZO";
                dbService.Add<T>(item);
            }
        }

        /// <summary>
        /// Inserts rows with their original Ids through raw SQL. Without a RawDataMapper it falls
        /// back to the generic AddAll. On SQL Server, explicit Ids need IDENTITY_INSERT, which the
        /// finally block switches off again even when an insert fails. HANA needs no switch here
        /// and is reseeded after Commit instead.
        /// </summary>
        private static void AddEmailAccountsPreservingId(IDbService dbService, List<EmailAccountTR> accounts, bool isHana)
        {
            if (accounts == null || accounts.Count == 0)
            {
                return;
            }

            if (!(dbService.Transformer is RawDataMapper rawMapper))
            {
                AddAll(dbService, accounts);
                return;
            }

            string databaseName = "NORRAZO";
            // HANA quotes the schema and table in double quotes; SQL Server uses brackets with the
            // dbo schema.
            string tableName = isHana ? string.Format("\"{0}\".\"CT_LP_EMAILS\"", databaseName) : string.Format("[{0}].[dbo].[CT_LP_EMAILS]", databaseName);

            if (!isHana)
            {
                rawMapper.ExecuteCustom(databaseName, string.Format("SET IDENTITY_INSERT {0} ON", tableName));
            }

            try
            {
                foreach (EmailAccountTR account in accounts)
                {
                    // The column order must match the value order below. Id is written as a bare
                    // number, and every other value goes through SqlText.
                    string columns = "Id,Name,Email,Server,ServerPort,EnableSsl,Enable,Login,Password";
                    string values = string.Format(
                        "{0},{1},{2},{3},{4},{5},{6},{7},{8}",
                        account.Id,
                        SqlText(account.Name),
                        SqlText(account.Email),
                        SqlText(account.Server),
                        SqlText(account.ServerPort),
                        SqlText(account.EnableSsl),
                        SqlText(account.Enable),
                        SqlText(account.Login),
                        SqlText(account.Password));

                    rawMapper.ExecuteCustom(databaseName, string.Format("INSERT INTO {0} ({1}) VALUES ({2})", tableName, columns, values));
                }
            }
            finally
            {
                if (!isHana)
                {
                    rawMapper.ExecuteCustom(databaseName, string.Format("SET IDENTITY_INSERT {0} OFF", tableName));
                }
            }
        }

        /// <summary>
        /// Null becomes the SQL NULL keyword. Any other value becomes a Unicode literal with single
        /// quotes doubled, so "it's" becomes N'it''s'.
        /// </summary>
        private static string SqlText(string value)
        {
            return value == null ? "NULL" : string.Format("N'{0}'", value.Replace("'", "''"));
        }

        /// <summary>
        /// A distinct type so the import continuation can pick validation failures out of the
        /// AggregateException and show their message to the user.
        /// </summary>
        private class ImportValidationException : Exception
        {
            public ImportValidationException(string message) : base(message)
            {
            }
        }

        #endregion Export / Import printer configuration
    }
}
