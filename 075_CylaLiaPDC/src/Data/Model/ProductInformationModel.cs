/*
 * Gathers version, connection, terminal and user details once, in the constructor, into string
 * properties that raise change notifications so a view can bind to them, and exposes a command
 * that copies them to the clipboard as text. The plugin version and both database versions are
 * fetched from the engine client only when the given status is Connected; otherwise those
 * properties stay null. Language and settings code come from the employee user settings when these
 * exist, else from the shared configuration. Any exception during gathering is logged and
 * swallowed, so properties assigned before the failure keep their values and later ones stay null.
 */
using CylaLia.PDC.Data.Base;
using CylaLia.PDC.Data.Configurations;
using Newtonsoft.Json;
using NLog;
using System;
using System.ComponentModel;
using System.Reflection;
using Clipboard = System.Windows.Clipboard;

namespace CylaLia.PDC.Data.Model
{
    public class ProductInformationModel : INotifyPropertyChanged
    {
        /// <summary>
        /// One logger shared by all instances; it is used only by the constructor's exception
        /// handlers.
        /// </summary>
        private static Logger logger = LogManager.GetCurrentClassLogger();

        private string _PDCVersion;

        private string _CompanyName;

        private string _databaseName;

        private string _Language;

        private string _UserName;

        private string _PDCPluginVersion;

        private string _PFApiDatabaseVersion;

        private string _SAPDatabaseVersion;

        private string _TerminalID;

        private string _TerminalName;

        private string _SettingsCode;

        public BaseCommand CopyToClipboard { get; set; }

        /// <summary>
        /// Reads the custom attributes of type T, including inherited ones, from the executing
        /// assembly and returns the first, or null for reference types when none exist.
        /// </summary>
        public static T GetAssemblyAttribute<T>() where T : Attribute
        {
            var att = System.Reflection.Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(T), true);
            if (att == null || att.Length == 0)
            {
                return default(T);
            }

            return (T) att[0];
        }

        public ProductInformationModel(AppStatus status)
        {
            try
            {
                // The command is created first, so it exists even if any later gathering step
                // throws.
                CopyToClipboard = new BaseCommand(new Action<object>(ExecCopyToClipboard));
                PDCVersion = GetAssemblyAttribute<AssemblyFileVersionAttribute>().Version;
                if (status == AppStatus.Connected)
                {
                    // Each .Result blocks until the task completes; a faulted task surfaces as an
                    // AggregateException, which the first catch below handles.
                    PDCPluginVersion = BaseModel.AppEngineClient.Commands.GetPluginVersion().Result;
                    // The query result is dynamic, so the first row's column value is resolved
                    // only at run time, and a missing row or column throws here.
                    PFApiDatabaseVersion = BaseModel.AppEngineClient.Commands.GetQueryResult<dynamic>("SELECT \"U_DbVer\" FROM \"@CT_PF_CONFIG\"").Result.First.U_DbVer.Value;
                    SAPDatabaseVersion = BaseModel.AppEngineClient.Commands.GetQueryResult<dynamic>("SELECT \"Version\" FROM \"CINF\" ").Result.First.Version.Value;
                    // Splits the raw version into its first character, the next two and the rest,
                    // joined by dots; for example "1000230" becomes "1.00.0230". A value shorter
                    // than three characters makes Substring throw, which the general catch logs.
                    SAPDatabaseVersion = $"{SAPDatabaseVersion.Substring(0, 1)}.{SAPDatabaseVersion.Substring(1, 2)}.{SAPDatabaseVersion.Substring(3)}";
                }

                TerminalID = HardwareKey.GetNewUniqueId();
                TerminalName = HardwareKey.GetTerminalName();
                
                // This local shadows the Language property, which is why the property is later set
                // through this.Language.
                var Language = "";
                var PDCSettingCode = "";

                if (EmployeePanelModel._UserSettings != null)
                {
                    Language = EmployeePanelModel._UserSettings.U_Language;
                    PDCSettingCode = EmployeePanelModel._UserSettings.Code;
                }
                else
                {
                    Language = BaseModel.Configuration.Language;
                    PDCSettingCode = BaseModel.Configuration.PDCSettingCode;
                }


                // A null or empty language from either source falls back to "English"; the
                // settings code gets no such default.
                Language = string.IsNullOrEmpty(Language) ? "English" : Language;
                SettingsCode = PDCSettingCode;
                // The bracketed suffix is the Company value when IsOldAE is set and the
                // ServerDescription otherwise.
                CompanyName = BaseModel.Configuration.IsOldAE ? $"{BaseModel.Configuration.CompanyName} [{BaseModel.Configuration.Company}]" : $"{BaseModel.Configuration.CompanyName} [{BaseModel.Configuration.ServerDescription}]";
                DatabaseName = BaseModel.Configuration.DatabaseName;
                this.Language = Language;
                UserName = BaseModel.Configuration.UserName;
            }
            catch (AggregateException ae)
            {
                // Only the first inner exception is logged; further inner exceptions of the
                // aggregate are not.
                if (ae.InnerException != null)
                {
                    logger.LogException(NLog.LogLevel.Error, ae.InnerException.Message, ae.InnerException);
                }
                else
                {
                    logger.LogException(NLog.LogLevel.Error, ae.Message, ae);
                }
            }
            catch (Exception ex)
            {
                logger.LogException(NLog.LogLevel.Error, ex.Message, ex);
            }
        }

        /// <summary>
        /// Builds a multi-line text stamped with the current local date and time, followed by the
        /// property values; null properties appear as empty text because string concatenation
        /// treats null as empty. DatabaseName and Language are not included.
        /// </summary>
        private void ExecCopyToClipboard(object obj)
        {
            using (System.Windows.Forms.SaveFileDialog sfd = new System.Windows.Forms.SaveFileDialog())
            {
                System.Windows.Clipboard.SetText(
                    "PDC Information   (" + DateTime.Now.ToShortDateString() + " " + DateTime.Now.ToShortTimeString() + ")" + Environment.NewLine +
                    "PDCVersion: " + this.PDCVersion + " | Company: " + this.CompanyName + " | SAPUser: " + this.UserName + Environment.NewLine +
                    "PDCPluginVersion: " + this.PDCPluginVersion + Environment.NewLine +
                    "PFApiDatabaseVersion: " + this.PFApiDatabaseVersion + " | SAPDatabaseVersion: " + this.SAPDatabaseVersion + Environment.NewLine +
                    "TerminalID: " + this.TerminalID + Environment.NewLine +
                    "TerminalName: " + this.TerminalName + Environment.NewLine +
                    "SettingsCode:" + SettingsCode
                );
            }
        }

        /// <summary>
        /// Each property setter below stores the value and raises PropertyChanged every time, even
        /// when the value is unchanged.
        /// </summary>
        public string PDCVersion
        {
            get => _PDCVersion;
            set
            {
                _PDCVersion = value;
                OnPropertyChanged(nameof(PDCVersion));
            }
        }

        public string CompanyName
        {
            get => _CompanyName;
            set
            {
                _CompanyName = value;
                OnPropertyChanged(nameof(CompanyName));
            }
        }

        public string DatabaseName
        {
            get => _databaseName;
            set
            {
                _databaseName = value;
                OnPropertyChanged(nameof(DatabaseName));
            }
        }

        public string Language
        {
            get => _Language;
            set
            {
                _Language = value;
                OnPropertyChanged(nameof(Language));
            }
        }

        public string UserName
        {
            get => _UserName;
            set
            {
                _UserName = value;
                OnPropertyChanged(nameof(UserName));
            }
        }

        public string PDCPluginVersion
        {
            get => _PDCPluginVersion;
            set
            {
                _PDCPluginVersion = value;
                OnPropertyChanged(nameof(PDCPluginVersion));
            }
        }

        public string PFApiDatabaseVersion
        {
            get => _PFApiDatabaseVersion;
            set
            {
                _PFApiDatabaseVersion = value;
                OnPropertyChanged(nameof(PFApiDatabaseVersion));
            }
        }

        public string SAPDatabaseVersion
        {
            get => _SAPDatabaseVersion;
            set
            {
                _SAPDatabaseVersion = value;
                OnPropertyChanged(nameof(SAPDatabaseVersion));
            }
        }

        public string TerminalID
        {
            get => _TerminalID;
            set
            {
                _TerminalID = value;
                OnPropertyChanged(nameof(TerminalID));
            }
        }

        public string TerminalName
        {
            get => _TerminalName;
            set
            {
                _TerminalName = value;
                OnPropertyChanged(nameof(TerminalName));
            }
        }

        public string SettingsCode
        {
            get => _SettingsCode;
            set
            {
                _SettingsCode = value;
                OnPropertyChanged(nameof(SettingsCode));
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Raises PropertyChanged only when at least one handler is attached, so an unbound model
        /// can set properties without error.
        /// </summary>
        public void OnPropertyChanged(string name)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(name));
        }
    }
}
