/*
 * Holds the terminal's settings as one bindable object that XmlSerializer can write and read, and
 * drives the settings screen through its commands. Each command rebuilds the shared
 * BaseModel.AppEngineClient from CommonWebAdressAppEngine and probes its version to set IsOldAE.
 * It then uses either the SQL-server/schema form or the company-id form of the calls to fetch
 * server instances, companies or PDC setting codes, or to validate a login. IsOldAE, IsSaving and
 * Databases are shared state: the Company setter resolves names against Databases, and
 * IsAvailableGettingCompany reads IsSaving, IsOldAE and UserName. Save encrypts the password only
 * while writing the XML, Deserialize and DecryptPassword turn the file back into an instance, and
 * Clone copies the persisted values into a fresh instance with one-entry lists.
 */
using CylaLia.AppEngine.Plugins.PDCPlugin.Models.Configurations;
using CylaLia.LabelPrinting.WebApiClient;
using CylaLia.PDC.Data.Base;
using CylaLia.PDC.Data.Model;
using CylaLia.PDC.Data.Security;
using CylaLia.PDC.RFID.Model;
using CylaLia.PDC.UI.Resources.Translations;
using MahApps.Metro;
using NLog;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Xml.Serialization;

namespace CylaLia.PDC.Data.Configurations
{
    /// <summary>
    /// Only public read/write members without [XmlIgnore] reach the XML; Theme, Color, Databases,
    /// ServerInstances and the commands are left out and are refilled at runtime instead.
    /// </summary>
    [Serializable]
    public class Configuration : INotifyPropertyChanged, IEquatable<Configuration>
    {
        /// <summary>
        /// Set by each AppEngine version probe: true when the probe reports an older version or
        /// fails. When true, the calls switch to their SQL-server and schema-name forms.
        /// </summary>
        [XmlIgnore]
        private bool _IsOldAE = false;

        private string _companyName;

        private string _ServerDescription;

        public string SQLServer { get; set; } = string.Empty;

        private string _company = string.Empty;

        private bool _AskForDate;
        public string DBServerType { get; set; } = string.Empty;
        private bool _WMSSwitch;
        private string _userName = string.Empty;
        private string _SqluserName = string.Empty;
        private string _Sqlpassword = string.Empty;
        private string _password = string.Empty;

        private string _SAPAPIGatewayAddress = string.Empty;
        private string _RefreshInterval = string.Empty;
        public string LabelPrinter { get; set; } = string.Empty;
        public string Language { get; set; } = string.Empty;
        public string Prefix { get; set; } = string.Empty;
        public string Suffix { get; set; } = string.Empty;
        public string GroupSeparator { get; set; } = string.Empty;
        private string _WMSPath = string.Empty;
        private string _RFIDControler = string.Empty;
        private bool _KeepVisibleDefault;
        private string _CommonWebAdressAppEngine = string.Empty;
        private string _CommonWebAdressNorraZo = string.Empty;
        private bool _CommonCheckWebAdressNorraZo;
        public bool _CommonPrinterNameForUserSettingsInSAP = false;
        private List<string> _PrintersList = new List<string>();
        private string _SelectedPrinter = string.Empty;

        private string _message = string.Empty;
        private bool _error;

        public string DestinedResource { get; set; } = string.Empty;
        private string _theme = string.Empty;
        private string _color = string.Empty;
        private CylaLia.AppEngine.Plugins.PDCPlugin.Models.Configurations.ServerData _SelectedServerInstance;
        private ObservableCollection<CylaLia.AppEngine.Plugins.PDCPlugin.Models.Configurations.CompanyDB> _databases = new ObservableCollection<CylaLia.AppEngine.Plugins.PDCPlugin.Models.Configurations.CompanyDB>();

        private ObservableCollection<CylaLia.AppEngine.Plugins.PDCPlugin.Models.Configurations.ServerData> _ServerInstances = new ObservableCollection<ServerData>();

        /// <summary>
        /// Takes the int values from SerchPossibilities: 1 searches by manufacturing number, 0 by
        /// resource. Resource mode forces 0 both in Deserialize and in Clone.
        /// </summary>
        public int DefaultSerchView { get; set; } = 1;

        private bool _StepByStepIssueAfterBarcode = false;
        public string SAPLicenceServer { get; set; } = string.Empty;

        private bool _synchronizeTeamWork;
        private string _useLeftQty;
        private bool _isHana;
        private bool _IsSaving;
        private string _PDCSettingCode = string.Empty;

        [XmlIgnore]
        private static NLog.Logger logger = NLog.LogManager.GetCurrentClassLogger();

        [XmlIgnore]
        private ObservableCollection<string> _PdcSettings = new ObservableCollection<string>();

        /// <summary>
        /// Gates ApplyAppStyle: while false, Theme and Color changes are only stored. This is why
        /// setting them on a fresh instance, such as one built by Clone, leaves the running
        /// application's look alone.
        /// </summary>
        [XmlIgnore]
        internal bool _Active = false;

        /// <summary>
        /// XmlSerializer uses this constructor too, so loaded instances also get their commands and
        /// the theme handler. The SQL2012 default replaces the empty initializer and is itself
        /// overwritten when the XML carries a DBServerType.
        /// </summary>
        public Configuration()
        {
            GetServerInstances = new BaseCommand(CanExecGetServerInstances, ExecGetServerInstances);
            GetCompanyList = new BaseCommand(ExcGetCompanyList);
            // Passes the PasswordBox's text, or null when the parameter is not a PasswordBox.
            GetPdcSettings = new BaseCommand(p => GetBoxCloseCreditionals((p as PasswordBox)?.Password));
            GetPrintersList = new BaseCommand(CanExecGetPrintersList, ExcGetPrintersList);
            SaveSettings = new BaseCommand(ExecSaveSettings);
            DBServerType = "SQL2012";
            _databases = new ObservableCollection<CylaLia.AppEngine.Plugins.PDCPlugin.Models.Configurations.CompanyDB>();
            // Subscribes to its own notifications so Color and Theme changes reach ApplyAppStyle.
            PropertyChanged += Configuration_PropertyChanged;
        }

        /// <summary>
        /// Loads SQL server instances only for an older AppEngine. A newer one clears IsOldAE and
        /// returns before any list is fetched, leaving ServerInstances as it was. Each run replaces
        /// BaseModel.AppEngineClient with a client for the current address.
        /// </summary>
        private void ExecGetServerInstances(object obj)
        {
            try
            {
                BaseModel.AppEngineClient = new Model.AppEngine.AppEngineClient(CommonWebAdressAppEngine);
                try
                {
                    // .Result blocks until the version call finishes. Any failure in the probe,
                    // including an unreachable host, counts as an old AppEngine rather than ending
                    // the command.
                    if (BaseModel.IsNewAE(BaseModel.AppEngineClient.Commands.GetAEVersion().Result))
                    {
                        IsOldAE = false;
                        return;
                    }
                    else
                        IsOldAE = true;
                }
                catch
                {
                    IsOldAE = true;
                }

                var serverInstaces = BaseModel.AppEngineClient.Commands.GetServerInstances().Result;
                // Replacing the whole collection raises ServerInstances' change. Selecting the
                // first entry copies its ServerName into SQLServer through the
                // SelectedServerInstance setter.
                ServerInstances = new ObservableCollection<ServerData>(serverInstaces);
                if (ServerInstances.Count > 0)
                {
                    SelectedServerInstance = ServerInstances.FirstOrDefault();
                }
            }
            catch (AggregateException e)
            {
                // Blocking on .Result wraps service failures in AggregateException, so the inner
                // exception is logged when there is one, for its more specific message.
                if (e.InnerException != null)
                    logger.LogException(LogLevel.Error, e.InnerException.Message, e.InnerException);
                else
                    logger.LogException(LogLevel.Error, e.Message, e);
            }
            catch (Exception e)
            {
                logger.Log(LogLevel.Error, e.Message, e);
            }
        }

        private bool CanExecGetServerInstances(object obj)
        {
            // The setter never leaves the address empty once it has been assigned, so this is
            // false only while the field still holds its initial empty value.
            return !string.IsNullOrEmpty(CommonWebAdressAppEngine);
        }

        private void ExcGetPrintersList(object obj)
        {
            try
            {
                var client = new CylaLia.LabelPrinting.WebApiClient.PrintingClient(CommonWebAdressNorraZo.StartsWith("http", StringComparison.CurrentCultureIgnoreCase) ? CommonWebAdressNorraZo : string.Format("http://{0}", CommonWebAdressNorraZo));
                PrintersList = client.GetAvailablePrinters();
            }
            catch (AggregateException e)
            {
                if (e.InnerException != null)
                    logger.LogException(LogLevel.Error, e.InnerException.Message, e.InnerException);
                else
                    logger.LogException(LogLevel.Error, e.Message, e);
            }
            catch (Exception e)
            {
                logger.LogException(LogLevel.Error, e.Message, e);
            }
        }

        private bool CanExecGetPrintersList(object p)
        {
            return !string.IsNullOrEmpty(CommonWebAdressNorraZo);
        }

        [XmlIgnore]
        public RFIDModel RfIdModel { get; set; }

        /// <summary>
        /// Only the Color and Theme names lead to a restyle, and only while _Active is true; every
        /// other property name passes through the switch without effect.
        /// </summary>
        private void Configuration_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
                case "Color":
                case "Theme":
                    if (_Active)
                        ApplyAppStyle();
                    break;
            }
        }

        private void ApplyAppStyle()
        {
            ThemeManager.DetectAppStyle(Application.Current);
            // The accent and theme are looked up by name, and the names offered by Colors and
            // Themes are the ones passed here.
            ThemeManager.ChangeAppStyle(Application.Current, ThemeManager.GetAccent(Color), ThemeManager.GetAppTheme(Theme));
        }

        /// <summary>
        /// The settings' OK (SettingsForm's Save button, whose parameter is its PasswordBox): the edited configuration is
        /// saved where MainWindow.LoadConfiguration reads it, becomes the terminal's configuration and is applied.
        /// </summary>
        private void ExecSaveSettings(object parameter)
        {
            try
            {
                // Only a PasswordBox parameter updates Password; any other parameter saves the
                // password already held.
                if (parameter is PasswordBox)
                    Password = (parameter as PasswordBox).Password;
                // Save runs first, so the file holds the new values before this instance becomes
                // BaseModel.Configuration and the main window applies it. If Save throws, both
                // later steps are skipped and the error is only logged.
                Save();
                BaseModel.Configuration = this;
                MainWindow.GlobalWindow.Model.ApplySettings();
            }
            catch (Exception e)
            {
                logger.Log(LogLevel.Error, e.Message, e);
            }
        }

        /// <summary>The per-user file MainWindow.LoadConfiguration reads first.</summary>
        internal static string LocalPath => Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "NordeRio", "PDC", "user.config");

        /// <summary>Writes the configuration to LocalPath, its password encrypted as DecryptPassword reads it.</summary>
        internal void Save()
        {
            // Keeps the plain text for the finally block. EncryptPassword overwrites Password in
            // place, so without the restore this instance would hold cipher text after saving,
            // even when the write fails.
            var password = Password;
            EncryptPassword();
            try
            {
                // Creates the folder chain under the roaming ApplicationData folder when it is
                // missing; CreateDirectory does nothing if the folders already exist.
                Directory.CreateDirectory(Path.GetDirectoryName(LocalPath));
                // Replaces the whole file with the XML from Serialize, which at this point carries
                // the encrypted password.
                File.WriteAllText(LocalPath, Serialize());
            }
            finally
            {
                Password = password;
            }
        }

        /// <summary>
        /// Built anew on each read. The display order differs from the enum order: AssignedToPDC is
        /// listed second but has the value 2. The tuple's enum value, not its position, identifies
        /// the choice.
        /// </summary>
        [XmlIgnore]
        public List<Tuple<string, ChosePrinterType>> PrinterTypes
        {
            get
            {
                return new List<Tuple<string, ChosePrinterType>>(3)
                {
                    new Tuple<string,ChosePrinterType>(Translations.AskForPrinter,ChosePrinterType.AskForPrinter),
                    new Tuple<string,ChosePrinterType>(Translations.AssignedToPDC,ChosePrinterType.AssignedToPDC),
                    new Tuple<string,ChosePrinterType>(Translations.SytemSettings,ChosePrinterType.SytemSettings)};
            }
        }

        public ChosePrinterType ChosePrinter { get; set; }
        public enum ChosePrinterType
        {
            AskForPrinter = 0,
            SytemSettings,
            AssignedToPDC
        }

        [XmlIgnore]
        public bool IsOldAE
        {
            get => _IsOldAE;
            set
            {
                _IsOldAE = value;
                OnPropertyChanged("IsOldAE");
            }
        }
        /// <summary>
        /// Holds a schema name for an older AppEngine and a company id for a newer one, matching
        /// the key each LoginToCompany form takes and the key Clone fills in.
        /// </summary>
        public string Company
        {
            get
            {
                return _company;
            }
            set
            {
                // During XML loading Databases is still empty, so the stored CompanyName and
                // ServerDescription survive. The lookup below only runs once a company list has
                // been loaded.
                _company = value;
                // get company name
                if (!string.IsNullOrEmpty(_company) && Databases != null && Databases.Count > 0)
                {
                    // Matches case-insensitively: by SchemaName for an older AppEngine, or by
                    // CompanyId for a newer one, which also yields ServerDescription. If nothing
                    // matches, FirstOrDefault sets these properties to null.
                    if (IsOldAE)
                        CompanyName = Databases.Where(db => db.SchemaName.Equals(_company, StringComparison.InvariantCultureIgnoreCase)).Select(x => x.CompanyName).FirstOrDefault();
                    else
                    {
                        CompanyName = Databases.Where(db => db.CompanyId.Equals(_company, StringComparison.InvariantCultureIgnoreCase)).Select(x => x.CompanyName).FirstOrDefault();
                        ServerDescription = Databases.Where(db => db.CompanyId.Equals(_company, StringComparison.InvariantCultureIgnoreCase)).Select(x => x.ServerDescription).FirstOrDefault();
                    }
                }
                OnPropertyChanged("Company");
            }
        }
        public string CompanyName
        {
            get
            {
                return _companyName;
            }
            set
            {
                _companyName = value;
                OnPropertyChanged("CompanyName");
            }
        }

        public string ServerDescription
        {
            get => _ServerDescription;
            set
            {
                _ServerDescription = value;
                OnPropertyChanged("ServerDescription");
            }
        }

        public string UserName
        {
            get
            {
                return _userName;
            }
            set
            {
                _userName = value;
                // Also raises IsAvailableGettingCompany, because for a newer AppEngine that value
                // depends on UserName.
                OnPropertyChanged("UserName");
                OnPropertyChanged("IsAvailableGettingCompany");
            }
        }

        /// <summary>
        /// Holds plain text in memory; Save writes it encrypted and DecryptPassword turns the
        /// stored form back into plain text.
        /// </summary>
        public string Password
        {
            get
            {
                return _password;
            }
            set
            {
                _password = value;
                OnPropertyChanged("Password");
            }
        }

        public string SQLUserName
        {
            get
            {
                return _SqluserName;
            }
            set
            {
                _SqluserName = value;
                OnPropertyChanged("SQLUserName");
            }
        }

        public string SQLPassword
        {
            get
            {
                return _Sqlpassword;
            }
            set
            {
                _Sqlpassword = value;
                OnPropertyChanged("SQLPassword");
            }
        }

        public string SAPAPIGatewayAddress
        {
            get => _SAPAPIGatewayAddress;
            set
            {
                _SAPAPIGatewayAddress = value;
                OnPropertyChanged("SAPAPIGatewayAddress");
            }
        }

        public string RefreshInterval
        {
            get => _RefreshInterval;
            set
            {
                _RefreshInterval = value;
                OnPropertyChanged("RefreshInterval");
            }
        }

        public bool AskForDate
        {
            get
            {
                return _AskForDate;
            }
            set
            {
                _AskForDate = value;
            }
        }
        public bool TouchScreen { get; set; }
        public bool IsKeyDownMode { get; set; }
        public bool WMSSwitch
        {
            get
            {
                return _WMSSwitch;
            }
            set
            {
                _WMSSwitch = value;
                OnPropertyChanged("WMSSwitch");
            }
        }
        public bool KeepVisibleDefault
        {
            get
            {
                return _KeepVisibleDefault;
            }
            set
            {
                _KeepVisibleDefault = value;
                OnPropertyChanged("KeepVisibleDefault");
            }
        }
        public string WMSPath
        {
            get
            {
                return _WMSPath;
            }
            set
            {
                _WMSPath = value;
                OnPropertyChanged("WMSPath");
            }
        }

        public bool RFIDEnabled { get; set; }
        public bool CommonCheckWebAdressNorraZo
        {
            get
            {
                return _CommonCheckWebAdressNorraZo;
            }
            set
            {
                _CommonCheckWebAdressNorraZo = value;
                OnPropertyChanged("CommonCheckWebAdressNorraZo");
            }
        }
        public string CommonWebAdressAppEngine
        {
            get
            {
                return _CommonWebAdressAppEngine;
            }
            set
            {
                if (!string.IsNullOrEmpty(value))
                {
                    if (value.StartsWith("http", StringComparison.CurrentCultureIgnoreCase))
                        _CommonWebAdressAppEngine = value;
                    else
                        _CommonWebAdressAppEngine = "http://" + value;

                    if (!value.Contains(":"))
                        _CommonWebAdressAppEngine = _CommonWebAdressAppEngine + ":54000";
                }
                else
                {
                    _CommonWebAdressAppEngine = "http://localhost:54000";
                }
                OnPropertyChanged("CommonWebAdressAppEngine");
            }
        }
        public string CommonWebAdressNorraZo
        {
            get
            {
                return _CommonWebAdressNorraZo;
            }
            set
            {
                // Stored as typed; a scheme is added only when ExcGetPrintersList builds its
                // client.
                _CommonWebAdressNorraZo = value;
                OnPropertyChanged("CommonWebAdressNorraZo");
            }
        }
        public bool CommonPrinterNameForUserSettingsInSAP
        {
            get
            {
                return _CommonPrinterNameForUserSettingsInSAP;
            }
            set
            {
                _CommonPrinterNameForUserSettingsInSAP = value;
                OnPropertyChanged("CommonPrinterNameForUserSettingsInSAP");
            }
        }
        public List<string> PrintersList
        {
            get
            {
                return _PrintersList;
            }
            set
            {
                _PrintersList = value;
                OnPropertyChanged("PrintersList");
            }
        }
        public string RFIDControler
        {
            get
            {
                return _RFIDControler;
            }
            set
            {
                _RFIDControler = value;
                OnPropertyChanged("RFIDControler");
            }
        }

        public string SelectedPrinter
        {
            get
            {
                return _SelectedPrinter;
            }
            set
            {
                _SelectedPrinter = value;
                OnPropertyChanged("SelectedPrinter");
            }
        }

        /// <summary>
        /// Recreated on each read, with HANA listed beside the SQL Server versions.
        /// </summary>
        [XmlIgnore]
        public List<string> DBServerTypes
        {
            get
            {
                return new List<string>() { "SQL2017", "SQL2016", "SQL2014", "SQL2012", "SQL2008", "HANA" };
            }
        }

        [XmlIgnore]
        public List<string> Themes
        {
            get
            {
                return new List<string>() { "BaseLight", "BaseDark" };
            }
        }

        [XmlIgnore]
        public List<string> Colors
        {
            get
            {
                return new List<string>() { "Red" , "Green" , "Blue" , "Purple" , "Orange" , "Lime" , "Emerald" , "Teal" , "Cyan" , "Cobalt" , "Indigo" , "Violet" , "Pink" , "Magenta" , "Crimson" , "Amber" , "Yellow" , "Brown" , "Olive" , "Steel" , "Mauve" , "Taupe" , "Sienna"};
            }
        }

        [XmlIgnore]
        public List<string> Languages
        {
            get
            {
                return new List<string>() { "Polski", "English", "French", "Italian", "Turkish" , "Brazilian Portugues", "Czech", "Japanese", "Dutch", "Chinese" , "Spanish" };
            }
        }

        [XmlIgnore]
        public string DatabaseName { get; set; }

        public bool AutoConnect { get; set; }
        public bool ResourceMode { get; set; }

        public string Message
        {
            get
            {
                return _message;
            }
            set
            {
                _message = value;
                OnPropertyChanged("Message");
            }
        }

        public bool Error
        {
            get
            {
                return _error;
            }
            set
            {
                _error = value;
                OnPropertyChanged("Error");
            }
        }

        /// <summary>
        /// Excluded from the XML; a change restyles the application only while _Active is true, as
        /// does a change of Color.
        /// </summary>
        [XmlIgnore]
        public string Theme
        {
            get
            {
                return _theme;
            }
            set
            {
                _theme = value;
                OnPropertyChanged("Theme");
            }
        }

        [XmlIgnore]
        public string Color
        {
            get
            {
                return _color;
            }
            set
            {
                _color = value;
                OnPropertyChanged("Color");
            }
        }

        /// <summary>
        /// Filled by the company-list command, or given a single entry by Clone. The Company setter
        /// reads it to resolve CompanyName and ServerDescription.
        /// </summary>
        [XmlIgnore]
        public ObservableCollection<CylaLia.AppEngine.Plugins.PDCPlugin.Models.Configurations.CompanyDB> Databases
        {
            get
            {
                return _databases;
            }
            set
            {
                _databases = value;
                OnPropertyChanged("Databases");
            }
        }

        [XmlIgnore]
        public ObservableCollection<CylaLia.AppEngine.Plugins.PDCPlugin.Models.Configurations.ServerData> ServerInstances
        {
            get => _ServerInstances;
            set
            {
                _ServerInstances = value;
                OnPropertyChanged("ServerInstances");
            }
        }

        [XmlIgnore]
        public ServerData SelectedServerInstance
        {
            get
            {
                return _SelectedServerInstance;
            }
            set
            {
                _SelectedServerInstance = value;
                // Selecting an instance copies its ServerName into SQLServer, and null clears
                // SQLServer to an empty string.
                SQLServer = value != null ? value.ServerName : "";
                OnPropertyChanged("SelectedServerInstance");
            }
        }

        [XmlIgnore]
        public bool StepByStepIssueAfterBarcode
        {
            get => _StepByStepIssueAfterBarcode;
            set
            {
                _StepByStepIssueAfterBarcode = value;
            }
        }

        [XmlIgnore]
        public bool SynchronizeTeamWork
        {
            get => _synchronizeTeamWork;
            set
            {
                _synchronizeTeamWork = value;
            }
        }

        [XmlIgnore]
        public string UseLeftQty
        {
            get => _useLeftQty;
            set
            {
                _useLeftQty = value;
            }
        }

        [XmlIgnore]
        public bool IsHana
        {
            get => _isHana;
            set
            {
                _isHana = value;
            }
        }

        [XmlIgnore]
        public BaseCommand GetCompanyList { get; set; }
        [XmlIgnore]
        public BaseCommand GetPdcSettings { get; set; }
        [XmlIgnore]
        public BaseCommand GetPrintersList { get; set; }
        [XmlIgnore]
        public BaseCommand GetServerInstances { get; set; }
        [XmlIgnore]
        public BaseCommand SaveSettings { get; set; }

        /// <summary>
        /// The ints are DefaultSerchView values: 1 for search by manufacturing number, 0 for search
        /// by resource.
        /// </summary>
        [XmlIgnore]
        public List<Tuple<string, int>> SerchPossibilities
        {
            get
            {
                return new List<Tuple<string, int>>() { new Tuple<string, int>(Translations.By_ManufaccturingNr, 1), new Tuple<string, int>(Translations.By_Resource, 0) };
            }
        }

        /// <summary>
        /// True for the duration of a company-list fetch. It also raises IsAvailableGettingCompany,
        /// so anything bound to that value turns off while a fetch runs.
        /// </summary>
        [XmlIgnore]
        public bool IsSaving
        {
            get { return _IsSaving; }
            set
            {
                _IsSaving = value;
                OnPropertyChanged("IsSaving");
                OnPropertyChanged("IsAvailableGettingCompany");
            }
        }
        [XmlIgnore]
        public bool IsAvailableGettingCompany
        {
            get
            {
                return CanExecGetComanyList(null);
            }
        }
        /// <summary>
        /// Always false while a fetch runs. An older AppEngine lists companies by SQLServer alone,
        /// so it needs no user name; a newer one lists them per user, so UserName must be set.
        /// </summary>
        private bool CanExecGetComanyList(object param)
        {
            if (IsSaving)
                return false;

            if (IsOldAE)
                return true;

            return !string.IsNullOrEmpty(UserName);
        }

        public bool EnableDateTimeMode { get; set; }

        public string PDCSettingCode { get => _PDCSettingCode; set { _PDCSettingCode = value; OnPropertyChanged("PDCSettingCode"); } }

        /// <summary>
        /// Drops everything from the first colon on: SRV01:30015 gives SRV01, and a name without a
        /// colon comes back unchanged. A null argument throws at Contains.
        /// </summary>
        internal string GetServer(string server)
        {
            if (server.Contains(':'))
                return server.Substring(0, server.IndexOf(':'));
            else
                return server;
        }

        /// <summary>
        /// Declared async void, so callers cannot await it and every error has to be caught here.
        /// IsSaving brackets the whole run: it is set first and cleared in finally, even after a
        /// failure.
        /// </summary>
        private async void ExcGetCompanyList(object Parameter)
        {
            try
            {
                IsSaving = true;

                var passwordHelper = string.Empty;
                // The password comes only from a PasswordBox parameter; otherwise an empty string
                // is sent to the newer AppEngine's call.
                if (Parameter is PasswordBox)
                {
                    passwordHelper = (Parameter as PasswordBox).Password;
                }
                BaseModel.AppEngineClient = new Model.AppEngine.AppEngineClient(CommonWebAdressAppEngine);
                try
                {
                    if (BaseModel.IsNewAE(BaseModel.AppEngineClient.Commands.GetAEVersion().Result))
                        IsOldAE = false;
                    else
                        IsOldAE = true;
                }
                catch
                {
                    IsOldAE = true;
                }
                List<CylaLia.AppEngine.Plugins.PDCPlugin.Models.Configurations.CompanyDB> result = new List<AppEngine.Plugins.PDCPlugin.Models.Configurations.CompanyDB>();
                // An older AppEngine is asked by SQL server and a newer one by user credentials.
                if (IsOldAE)
                    result = await BaseModel.AppEngineClient.Commands.GetAllCompanies(SQLServer);
                else
                    result = await BaseModel.AppEngineClient.Commands.GetAllCompanies(UserName, passwordHelper);
                // Company is read before Databases is replaced and assigned again afterwards. This
                // makes the setter resolve CompanyName and ServerDescription against the new list
                // whenever that list is non-empty; a stored key with no match there leaves those
                // names null.
                var tmpCompany = Company;
                Databases = new ObservableCollection<AppEngine.Plugins.PDCPlugin.Models.Configurations.CompanyDB>(result);
                Company = tmpCompany;
            }
            catch (AggregateException e)
            {
                if (e.InnerException != null)
                    logger.LogException(LogLevel.Error, e.InnerException.Message, e.InnerException);
                else
                    logger.LogException(LogLevel.Error, e.Message, e);
            }
            catch (Exception e)
            {
                logger.Log(LogLevel.Error, e.Message, e);
            }
            finally
            {
                IsSaving = false;
            }
        }

        /// <summary>
        /// In resource mode it first forces DefaultSerchView to 0 on this instance, not only on the
        /// copy. Members not assigned here keep the new instance's defaults, including
        /// CommonCheckWebAdressNorraZo, CommonPrinterNameForUserSettingsInSAP,
        /// StepByStepIssueAfterBarcode and IsOldAE.
        /// </summary>
        internal Configuration Clone()
        {
            if (ResourceMode)
            {
                this.DefaultSerchView = 0;
            }

            var configuration = new Configuration();
            configuration.DBServerType = DBServerType;
            configuration.UserName = UserName;
            configuration.Password = Password;
            // The copy's Databases is still empty at this point, so the setter resolves nothing;
            // CompanyName and ServerDescription are copied explicitly on the next lines.
            configuration.Company = Company;
            configuration.ServerDescription = ServerDescription;
            configuration.CompanyName = CompanyName;
            configuration.SQLServer = SQLServer;
            configuration.AutoConnect = AutoConnect;
            configuration.Language = Language;
            configuration.RFIDControler = RFIDControler;
            configuration.RFIDEnabled = RFIDEnabled;
            configuration.SQLPassword = SQLPassword;
            configuration.SQLUserName = SQLUserName;
            configuration.TouchScreen = TouchScreen;
            configuration.IsKeyDownMode = IsKeyDownMode;
            configuration.SAPLicenceServer = SAPLicenceServer;
            configuration.WMSPath = WMSPath;
            configuration.WMSSwitch = WMSSwitch;
            // No restyle happens here, because the copy's _Active is still false.
            configuration.Color = Color;
            configuration.Theme = Theme;
            configuration.AskForDate = AskForDate;
            configuration.ChosePrinter = ChosePrinter;
            configuration.DestinedResource = DestinedResource;
            configuration.PDCSettingCode = PDCSettingCode;
            // Shares the same collection object; it is replaced below by a one-entry list when a
            // setting code is chosen.
            configuration.PdcSettings = PdcSettings;
            configuration.ResourceMode = ResourceMode;
            configuration.CommonWebAdressNorraZo = CommonWebAdressNorraZo;
            configuration.CommonWebAdressAppEngine = CommonWebAdressAppEngine;
            CommonWebAdressAppEngine = CommonWebAdressAppEngine;
            configuration.SelectedPrinter = SelectedPrinter;
            configuration.KeepVisibleDefault = KeepVisibleDefault;
            configuration.EnableDateTimeMode = EnableDateTimeMode;
            configuration.Prefix = Prefix;
            configuration.Suffix = Suffix;
            configuration.GroupSeparator = GroupSeparator;
            configuration.SAPAPIGatewayAddress = SAPAPIGatewayAddress;
            configuration.RefreshInterval = RefreshInterval;
            if (!string.IsNullOrEmpty(configuration.PDCSettingCode))
            {
                configuration.PdcSettings = new ObservableCollection<string>() { configuration.PDCSettingCode };
            }

            configuration.DefaultSerchView = DefaultSerchView;

            // The copy gets a one-entry company list keyed the way this instance's IsOldAE
            // indicates, so the current company has a matching entry without a fetch.
            if (IsOldAE)
                configuration.Databases.Add(new CylaLia.AppEngine.Plugins.PDCPlugin.Models.Configurations.CompanyDB() { SchemaName = Company, CompanyName = CompanyName });
            else
            {
                configuration.Databases.Add(new CylaLia.AppEngine.Plugins.PDCPlugin.Models.Configurations.CompanyDB() { CompanyId = Company, CompanyName = CompanyName, ServerDescription = ServerDescription });
            }
            // The single server entry is built from SQLServer, and selecting it writes the same
            // name back into the copy's SQLServer.
            configuration.ServerInstances.Add(new ServerData { ServerName = SQLServer });

            if (configuration.ServerInstances.Count > 0)
                configuration.SelectedServerInstance = configuration.ServerInstances.First();

            // The copy's printer list gets the chosen printer only when one is set; otherwise it
            // stays empty.
            if (!string.IsNullOrEmpty(SelectedPrinter))
                configuration.PrintersList.Add(SelectedPrinter);
            return configuration;
        }

        /// <summary>
        /// Only strings longer than 20 characters are treated as encrypted, so a 12-character plain
        /// text is left untouched. Any failure is rethrown wrapped with a fixed message, unlike the
        /// commands, which only log their errors.
        /// </summary>
        internal void DecryptPassword()
        {
            try
            {
                if (Password != null && Password.Count() > 20)
                {
                    byte[] key = BaseModel.____;
                    Password = CryptographyHelper.DecryptString(Password, key);
                }
            }
            catch (Exception ex)
            {
                throw new Exception("Error decrypt password: ", ex);
            }
        }

        /// <summary>
        /// Encrypts whenever Password is non-null, an empty string included. A second call would
        /// encrypt the cipher text again, so Save restores the plain value after writing.
        /// </summary>
        internal void EncryptPassword()
        {
            try
            {
                if (Password != null)
                {
                    byte[] key = BaseModel.____;
                    Password = CryptographyHelper.EncryptString(Password, key);
                }
            }
            catch (Exception ex)
            {
                throw new Exception("Error encrypt password: ", ex);
            }
        }




        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Copies the delegate into a local before the null test, so a handler removed between the
        /// test and the call cannot cause a call on null.
        /// </summary>
        public void OnPropertyChanged(string name)
        {
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(name));
            }
        }

        /// <summary>
        /// XmlSerializer runs the property setters while reading, so the AppEngine address is
        /// normalized on load. Afterwards resource mode forces the resource search view, and
        /// outside resource mode any stored DestinedResource is dropped. The password stays in its
        /// stored form until DecryptPassword is called.
        /// </summary>
        public static Configuration Deserialize(System.IO.Stream str)
        {
            XmlSerializer xs = new XmlSerializer(typeof(Configuration));
            Configuration conf = (Configuration)xs.Deserialize(str);
            if (conf.ResourceMode)
            {
                conf.DefaultSerchView = 0;
            }
            else
            {
                conf.DestinedResource = string.Empty;
            }
            return conf;
        }

        public static Configuration DeSerialize(String text)
        {
            // Encodes the text as UTF-8 bytes before handing the stream to Deserialize.
            return Deserialize(new MemoryStream(Encoding.UTF8.GetBytes(text)));
        }

        public string Serialize()
        {
            MemoryStream a = new MemoryStream();
            Serialize(a);
            // Rewinds after writing; without the Seek, ReadToEnd would start at the end of the
            // stream and return an empty string.
            a.Seek(0, SeekOrigin.Begin);
            return new StreamReader(a).ReadToEnd();
        }

        public void Serialize(Stream xtr)
        {
            XmlSerializer xs = new XmlSerializer(typeof(Configuration));
            xs.Serialize(xtr, this);
        }

        /// <summary>
        /// The property carries no XmlIgnore, so the list of codes is written to the XML along with
        /// PDCSettingCode.
        /// </summary>
        public ObservableCollection<string> PdcSettings
        {
            get { return _PdcSettings; }
            set { _PdcSettings = value; OnPropertyChanged("PdcSettings"); }
        }

        /// <summary>
        /// Logs in with the password it is given, refills PdcSettings with every setting code, then
        /// logs out and returns the logout result. Any failure is logged and yields false, possibly
        /// after PdcSettings has already been replaced.
        /// </summary>
        internal bool GetBoxCloseCreditionals(string password)
        {
            try
            {
                BaseModel.AppEngineClient = new Model.AppEngine.AppEngineClient(CommonWebAdressAppEngine);
                try
                {
                    if (BaseModel.IsNewAE(BaseModel.AppEngineClient.Commands.GetAEVersion().Result))
                        IsOldAE = false;
                    else
                        IsOldAE = true;
                }
                catch
                {
                    IsOldAE = true;
                }

                bool loginResult;
                // An older AppEngine also needs the SQL server; a newer one identifies the company
                // by id alone.
                if (IsOldAE)
                    loginResult = BaseModel.AppEngineClient.Commands.LoginToCompany(SQLServer, Company, UserName, password).Result;
                else
                    loginResult = BaseModel.AppEngineClient.Commands.LoginToCompany(Company, UserName, password).Result;

                // Cleared before the fetch, so the previous choice is dropped even when the fetch
                // fails.
                PDCSettingCode = string.Empty;
                var settings = BaseModel.AppEngineClient.Commands.GetAllPDCSettings().Result;
                // The new collection raises PdcSettings' change, and each later Add notifies
                // through the collection itself.
                PdcSettings = new ObservableCollection<string>();
                foreach (var setting in settings)
                {
                    PdcSettings.Add(setting.Code.Value);
                }
                return BaseModel.AppEngineClient.Commands.LogoutFromCompany().Result;
            }
            catch (AggregateException e)
            {
                if (e.InnerException != null)
                    logger.LogException(LogLevel.Error, e.InnerException.Message, e.InnerException);
                else
                    logger.LogException(LogLevel.Error, e.Message, e);
                return false;

            }
            catch (Exception e)
            {
                logger.LogException(LogLevel.Error, e.Message, e);
                return false;
            }
        }

        /// <summary>
        /// Uses the stored Password, where GetBoxCloseCreditionals is handed one, so Password must
        /// hold plain text by this point. It returns the logout result, or false when any step
        /// fails.
        /// </summary>
        internal async Task<bool> ValidateCreditionals()
        {
            try
            {
                BaseModel.AppEngineClient = new Model.AppEngine.AppEngineClient(CommonWebAdressAppEngine);

                try
                {
                    if (BaseModel.IsNewAE(BaseModel.AppEngineClient.Commands.GetAEVersion().Result))
                        IsOldAE = false;
                    else
                        IsOldAE = true;
                }
                catch
                {
                    IsOldAE = true;
                }

                bool loginResult;
                if (IsOldAE)
                    loginResult = BaseModel.AppEngineClient.Commands.LoginToCompany(SQLServer, Company, UserName, Password).Result;
                else
                    loginResult = BaseModel.AppEngineClient.Commands.LoginToCompany(Company, UserName, Password).Result;

                if (ResourceMode)
                {
                    // In resource mode, looks up DestinedResource's type. Single quotes are
                    // doubled so the value stays inside the N'...' literal, e.g. A'B is sent as
                    // N'A''B'. A null resource is sent as an empty string.
                    var departmentsDao = BaseModel.AppEngineClient.Commands.GetQueryResult<dynamic>(@"SELECT ""U_RscType"" FROM ""@CT_PF_ORSC"" WHERE ""U_RscCode"" = N'" + (DestinedResource ?? string.Empty).Replace("'", "''") + @"'").Result;
                    // No row, or a row whose type is L, rejects the resource. The thrown exception
                    // is caught below, logged, and turned into a false result.
                    if (departmentsDao.Count == 0 || departmentsDao.First.U_RscType.Value == "L")
                    {
                        throw new Exception(string.Format(Translations.DesignedResourcenotNotValid, DestinedResource));
                    }
                }

                loginResult = BaseModel.AppEngineClient.Commands.LogoutFromCompany().Result;
                return loginResult;
            }
            catch (AggregateException e)
            {
                if (e.InnerException != null)
                    logger.LogException(LogLevel.Error, e.InnerException.Message, e.InnerException);
                else
                    logger.LogException(LogLevel.Error, e.Message, e);
                return false;


            }
            catch (Exception e)
            {
                logger.LogException(LogLevel.Error, e.Message, e);
                return false;
            }
        }

        /// <summary>
        /// Null, or any object that is not a Configuration, becomes null through the cast and
        /// compares unequal in the typed overload.
        /// </summary>
        public override bool Equals(object obj)
        {
            return Equals(obj as Configuration);
        }

        /// <summary>
        /// Compares the persisted settings, with strings compared ordinally and case-sensitively.
        /// Databases, ServerInstances, PdcSettings, IsOldAE, CompanyName, ServerDescription and
        /// CommonCheckWebAdressNorraZo take no part in equality.
        /// </summary>
        public bool Equals(Configuration other)
        {
            if (other == null)
                return false;

            if (DBServerType.Equals(other.DBServerType) &&
            UserName.Equals(other.UserName) &&
            Password.Equals(other.Password) &&
          Company.Equals(other.Company) &&
            Prefix.Equals(other.Prefix) &&
            Suffix.Equals(other.Suffix) &&
            SAPAPIGatewayAddress.Equals(other.SAPAPIGatewayAddress) &&
            RefreshInterval.Equals(other.RefreshInterval) &&
            GroupSeparator.Equals(other.GroupSeparator) &&
            SQLServer.Equals(other.SQLServer) &&
                AutoConnect.Equals(other.AutoConnect) &&
            Language.Equals(other.Language) &&
            RFIDControler.Equals(other.RFIDControler) &&
                RFIDEnabled.Equals(other.RFIDEnabled) &&
            SQLPassword.Equals(other.SQLPassword) &&
            SQLUserName.Equals(other.SQLUserName) &&
                TouchScreen.Equals(other.TouchScreen) &&
                IsKeyDownMode.Equals(other.IsKeyDownMode) &&
            SAPLicenceServer.Equals(other.SAPLicenceServer) &&
            WMSPath.Equals(other.WMSPath) &&
                WMSSwitch.Equals(other.WMSSwitch) &&
            Color.Equals(other.Color) &&
            Theme.Equals(other.Theme) &&
                AskForDate.Equals(other.AskForDate) &&
                ChosePrinter.Equals(other.ChosePrinter) &&
            DestinedResource.Equals(other.DestinedResource) &&
            PDCSettingCode.Equals(other.PDCSettingCode) &&
                ResourceMode.Equals(other.ResourceMode) &&
            CommonWebAdressNorraZo.Equals(other.CommonWebAdressNorraZo) &&
            CommonWebAdressAppEngine.Equals(other.CommonWebAdressAppEngine) &&
            SelectedPrinter.Equals(other.SelectedPrinter) &&
                KeepVisibleDefault.Equals(other.KeepVisibleDefault) &&
                EnableDateTimeMode.Equals(other.EnableDateTimeMode) &&
                DefaultSerchView.Equals(other.DefaultSerchView))
                return true;
            return false;
        }
    }
}
