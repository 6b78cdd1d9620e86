/*
 * Holds the application-wide state shared by every view model that derives from this class, and
 * signs an employee in against the employee table. Static properties carry the backend client,
 * configuration, managers, scanner, employee ID and number and date formats, so every instance
 * reads the same values. Instance properties raise PropertyChanged on each assignment so the bound
 * view refreshes. StandardAutheticationMechanism looks up the entered login through
 * AppEngineClient, checks that the account is active and compares the password, reporting success
 * as a bool with the employee's ID and names as out values.
 */
using CylaLia.PDC.Data.Helpers;
using CylaLia.PDC.Data.Model.AppEngine;
using CylaLia.PDC.UI.Helpers;
using CylaLia.PDC.UI.Resources.Translations;
using NLog;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using CylaLia.PDC.Data.Configurations;
using CylaLia.PDC.Data.Model.PickAndPack;

namespace CylaLia.PDC.Data.Model
{
    public partial class BaseModel : INotifyPropertyChanged
    {
        /// <summary>
        /// One logger serves every instance, and the sign-in method writes its failures to it.
        /// </summary>
        private static Logger logger = LogManager.GetCurrentClassLogger();

        private readonly object _lock = new object();


        /// <summary>
        /// Static members like this one hold a single value for the whole process, so setting it on
        /// one instance changes it for all of them; code that reads it assumes it was set before
        /// first use.
        /// </summary>
        public static AppEngineClient AppEngineClient { get; set; }

        public static Configuration Configuration { get; set; }

        internal static AdvConfigurations AdvancedConfig { get; set; }

        public static ColumnManager.ColumnManager CManager { get; set; }

        public static ReceiptPickManager ReceiptPickManager { get; set; }

        public static ResourceManagmentModel ResourceManagmentModel { get; set; }

        public static List<FilterCollection> FilterCollections { get; set; }

        public static CylaLia.Scanner.BarcodeScanner MainBarcodeScanner { get; set; }

        public static bool isBarcodeScannerInitialize { get; set; }

        public static bool isConnectedToNorraZo { get; set; }

        /// <summary>
        /// Set to the signed-in employee and passed with Configuration.PDCSettingCode when the
        /// active settings record is looked up.
        /// </summary>
        public static int EmployeeID { get; set; }

        public static string SchemaName { get; set; }

        public static string ItemDescriptionFunctionName { get; set; }

        public static string IssueReceiptItemFunctionName { get; set; }

        public static bool IsRscView { get; set; }

        public static bool GenerateBathcWhenManufacturingOrder { get; set; }

        public static string TimeFormat { get; set; }

        public static string DateSeparator { get; set; }

        public static string decimalSeparator { get; set; }

        public static string thausendSeparator { get; set; }

        /// <summary>
        /// The PDC settings record that applies to the logged-in employee on this terminal (the plug-in picks it from
        /// the employee and the terminal's settings code).
        /// </summary>
        public static CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.PDCSettings.PDCSettings GetActiveSettingRecord()
        {
            // .Result blocks the calling thread until the backend answers, and any fault comes
            // back wrapped in an AggregateException.
            return AppEngineClient.Commands.GetActiveSettings(EmployeeID, Configuration.PDCSettingCode).Result;
        }

        public static event EventHandler<PropertyChangedEventArgs> StaticPropertyChanged;

        /// <summary>
        /// The sender is null because these are static values with no instance behind them.
        /// </summary>
        private static void OnStaticPropertyChanged(string name)
        {
            StaticPropertyChanged?.Invoke(null, new PropertyChangedEventArgs(name));
        }

        public void OnPropertyChanged(string name)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
        }

        private AppStatus _Status;
        private bool _RCPVisible;
        private bool _IsLoadingData;
        private bool _SettingsVisible;
        private string _EmployeeLogin;
        private EmployeePanelModel _EmployeeModel;
        private Configuration _TempConfiguration;
        private ErrorInformation _LastMessage;

        public AppStatus Status
        {
            get { return _Status; }
            // The notification fires on every assignment, even when the new value equals the old
            // one.
            set { _Status = value; OnPropertyChanged("Status"); }
        }

        public bool RCPVisible
        {
            get { return _RCPVisible; }
            set { _RCPVisible = value; OnPropertyChanged("RCPVisible"); }
        }

        public bool IsLoadingData
        {
            get { return _IsLoadingData; }
            set { _IsLoadingData = value; OnPropertyChanged("IsLoadingData"); }
        }

        public bool SettingsVisible
        {
            get { return _SettingsVisible; }
            set { _SettingsVisible = value; OnPropertyChanged("SettingsVisible"); }
        }

        public string EmployeeLogin
        {
            get { return _EmployeeLogin; }
            set { _EmployeeLogin = value; OnPropertyChanged("EmployeeLogin"); }
        }

        public EmployeePanelModel EmployeeModel
        {
            get { return _EmployeeModel; }
            set { _EmployeeModel = value; OnPropertyChanged("EmployeeModel"); }
        }

        public Configuration TempConfiguration
        {
            get { return _TempConfiguration; }
            set { _TempConfiguration = value; OnPropertyChanged("TempConfiguration"); }
        }

        public ErrorInformation LastMessage
        {
            get { return _LastMessage; }
            set { _LastMessage = value; OnPropertyChanged("LastMessage"); }
        }

        /// <summary>
        /// The getter has no setter, so bindings always keep the same collection, and entries are
        /// added to or removed from it in place.
        /// </summary>
        public ObservableCollection<ErrorInformation> Logs { get; } = new ObservableCollection<ErrorInformation>();

        public BackgroundWorkerModel BW { get; set; }

        /// <summary>
        /// The AES key of the saved connection password (Configuration.EncryptPassword/DecryptPassword). A placeholder:
        /// the key is not in the code, and AES refuses a key of this length, so a saved password is neither encrypted
        /// nor read back.
        /// </summary>
        internal static readonly byte[] ____ = System.Text.Encoding.UTF8.GetBytes("<aes-key>");

        /// <summary>
        /// Returns true only when exactly one employee has this login, the account is marked active
        /// and the password matches. Every other outcome returns false, sets emplID to 0 and the
        /// names to empty strings, and does not throw.
        /// </summary>
        private bool StandardAutheticationMechanism(string password, out int emplID, out string _firstName, out string _lastName)
        {
            try
            {
                // Single quotes in the login are doubled so it stays inside one SQL string
                // literal, so a login such as O'Neil becomes 'O''Neil'. When EmployeeLogin is
                // null, the interpolation gives an empty literal.
                dynamic result = AppEngineClient.Commands.GetQueryResult<object>($"SELECT \"U_PDC_PASS\", \"U_PDC_LOGIN\", \"firstName\", \"lastName\", \"empID\", \"Active\" FROM \"OHEM\" WHERE \"U_PDC_LOGIN\" = '{EmployeeLogin?.Replace("'", "''")}'").Result;

                // No match or a duplicate login both fall to the else branch and fail the sign-in.
                if (result.Count == 1)
                {
                    var employeePassword = result.First.U_PDC_PASS.Value;
                    var firstName = result.First.firstName.Value;
                    var lastName = result.First.lastName.Value;
                    // If empID cannot be parsed, the FormatException is caught by the general
                    // handler below and the sign-in fails.
                    int employeeId = int.Parse(result.First.empID.Value);
                    string active = result.First.Active.Value;
                    
                    // The comparison ignores case, so "y" also counts as active. Throwing here
                    // lands in the general catch, which logs the translated message and returns
                    // false.
                    if (string.Equals(active, "Y", System.StringComparison.InvariantCultureIgnoreCase) == false)
                        throw new Exception(Translations.UserIsNotActive);

                    // This is a case-sensitive comparison with the stored value. A null password
                    // throws here and is handled by the general catch as a failure.
                    if (password.Equals(employeePassword))
                    {
                        emplID = employeeId;
                        _firstName = firstName;
                        _lastName = lastName;

                        return true;
                    }
                    else
                    {
                        emplID = 0;
                        _firstName = string.Empty;
                        _lastName = string.Empty;

                        return false;
                    }
                }
                else
                {
                    emplID = 0;
                    _firstName = string.Empty;
                    _lastName = string.Empty;

                    return false;
                }
            }
            catch (AggregateException ex)
            {
                if (ex.InnerException != null)
                {
                    logger.LogException(LogLevel.Error, ex.InnerException.Message, ex.InnerException);
                }
                else
                {
                    logger.LogException(LogLevel.Error, ex.Message, ex);
                }

                // Out parameters must be assigned on every return path, so each failure branch
                // resets them.
                emplID = 0;
                _firstName = string.Empty;
                _lastName = string.Empty;

                return false;
            }
            catch (Exception ex)
            {
                logger.Log(LogLevel.Error, "Standard authentication error: " + ex.Message, ex);

                emplID = 0;
                _firstName = string.Empty;
                _lastName = string.Empty;

                return false;
            }
        }
    }
}
