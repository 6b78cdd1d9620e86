/*
 * Starts the single-instance WMS desktop client and wires up its shared state before the main form
 * runs. Main takes a named mutex, gets the shared ServerConnection, and either reads credentials
 * from the command line or shows the startup LoginForm. It then fetches the application
 * description from the server and caches it under "App:description". It hooks two events: one
 * re-shows the login form, and one rebuilds the description, main form and workflow services when
 * the user, server or database changes. The local variables res, json, apps and ctApp are captured
 * by the reload handler and reassigned there.
 */
using CylaLia.Connection;
using CylaLia.Controls.Forms;
using CylaLia.NewWebAPI;
using CylaLia.Scanner;
using CylaLia.Tools.CF;
using CylaLia.Tools.Common.WeightScale;
using CylaLia.Tools.Common.Tools;
using CylaLia.Tools.Desktop;
using CylaLia.Tools.Desktop.ExceptionManager;
using CylaLia.WebAPI.Client;
using CylaLia.WebAPI.Model;
using CylaLia.WebAPI.Model.UI.AppDescription;
using Newtonsoft.Json;
using NewWebAPIClients;
using NewWebAPIClients.Actions;
using OpenNETCF.IoC;
using OpenNETCF.IoC.UI;
using Resco.Controls.MessageBox;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Net.Security;
using System.Threading;
using System.Windows.Forms;

namespace CylaLia.Windows
{
    public class Program : SmartClientApplication<MainForm>
    {
        [STAThread]
        private static void Main()
        {
            // The mutex stays held for the whole using block, so a second launch is refused until
            // this process leaves Main and disposes it.
            using (var m = new Mutex(false, "3D1DBE88-C321-4842-AEC9-4AD369D2855F"))
            {
                // A timeout of zero returns at once, and false means another process already owns
                // the mutex.
                if (!m.WaitOne(0, false))
                {
                    MessageBox.Show("CylaLia WMS Client instance already running");
                    return;
                }
                // A server certificate is accepted only when the validation reported no policy
                // errors of any kind.
                System.Net.ServicePointManager.ServerCertificateValidationCallback += (sender, cert, chain, sslPolicyErrors) =>
                {
                    return sslPolicyErrors == SslPolicyErrors.None;
                };

                var con = RootWorkItem.Items.GetOrCreate<ServerConnection>("Connection");

                AppDomain.CurrentDomain.UnhandledException += CurrentDomain_UnhandledException;
                string[] args = Environment.GetCommandLineArgs();
                string username = "";
                string password = "";
                string wmsUsername = "";
                string token = "";

                bool useLoginForm = true;
                // Credentials come from the command line only when exactly three arguments match
                // the three prefixes, counted together and ignoring case.
                if(args.Count(a => a.StartsWith("-username=", StringComparison.InvariantCultureIgnoreCase) || a.StartsWith("-pass=", StringComparison.InvariantCultureIgnoreCase) || a.StartsWith("-wmsusername=", StringComparison.InvariantCultureIgnoreCase))==3){
                    // Split('=')[1] keeps only the text between the first and second '='. For
                    // example, "-pass=a=b" yields "a".
                    username = args.First(a => a.StartsWith("-username=", StringComparison.InvariantCultureIgnoreCase)).Split('=')[1];
                    password = args.First(a => a.StartsWith("-pass=", StringComparison.InvariantCultureIgnoreCase)).Split('=')[1];
                    wmsUsername = args.First(a => a.StartsWith("-wmsusername=", StringComparison.InvariantCultureIgnoreCase)).Split('=')[1];
                    token = "";
                    if (String.IsNullOrEmpty(token))
                    {
                        var logger = NLog.LogManager.GetCurrentClassLogger();
                    }
                    else
                    {
                        // The remove-then-add sequence replaces any already registered token,
                        // user, address and settings service with a new instance.
                        var settings = con.GetWMSSettings();
                        RootWorkItem.Services.Remove<ConnectionToken>();
                        RootWorkItem.Services.Remove<ConnectionUser>();
                        RootWorkItem.Services.Remove<ConnectionAdressIP>();
                        RootWorkItem.Services.Remove<WMSSettings>();
                        RootWorkItem.Services.Add<ConnectionToken>(new ConnectionToken(token));
                        RootWorkItem.Services.Add<ConnectionUser>(new ConnectionUser("", username));
                        RootWorkItem.Services.Add<ConnectionAdressIP>(new ConnectionAdressIP());
                        RootWorkItem.Services.Add<WMSSettings>(settings);
                        settings.LoadSettingOnClient();
                        useLoginForm = false;
                    }
                }

                if (useLoginForm)
                {
                    using (LoginForm frm = new LoginForm())
                    {
                        frm.FormType = LoginFormType.Startup;
                        // Any result other than OK ends Main, so no application description is
                        // fetched and nothing else is wired up.
                        if (frm.ShowDialog() != DialogResult.OK)
                        {
                            return;
                        }
                    }
                }
                // These settings are set before the Initializations call so every later
                // serialization uses them: indented output, reference loops skipped, a fixed date
                // format, and date-like strings left as plain strings.
                JsonConvert.DefaultSettings = () =>
                {
                    return new JsonSerializerSettings()
                    {
                        Formatting = Formatting.Indented,
                        ReferenceLoopHandling = ReferenceLoopHandling.Ignore,
                        DateFormatString = "yyyy-MM-dd HH:mm:ss",
                        DateParseHandling = DateParseHandling.None
                    };
                };
                ConnectionResult res = con.Get("api/Initializations?width=400&height=500");
                string json = res.ResponseContent;
                CT_Application[] apps = JsonConvert.DeserializeObject<CT_Application[]>(json);
                // Only the first returned application entry is used, and its timeout is applied to
                // the shared connection.
                CT_Application ctApp = apps[0];
                con.SetTimeOut(ctApp.ClientTimeOutSecond);
                // Any earlier description under the same key is removed first, so the Add that
                // follows leaves only the fresh one.
                CleanAppDescription();
                RootWorkItem.Items.Add(ctApp, "App:description");
                Translator.ResetTranslator();

                SetNumberFormatInfo(ctApp);
                ExceptionManager.Manager.LoginFormLoadAgainEvent += () =>
                {
                    using (var frm = new LoginForm())
                    {
                        // The server, database and WMS user are captured before the dialog so they
                        // can be compared with what the login leaves behind.
                        var serverName = CompanyManager.Manager.ServerName;
                        var databaseName = CompanyManager.Manager.DatabaseName;
                        var oldConnectionUser = RootWorkItem.Services.Get<ConnectionUser>(); //changing database will cause CylaLia.Connection.ConnectionUser change
                        frm.FormType = LoginFormType.Logout;
                        var result = frm.ShowDialog();
                        if (result == DialogResult.Cancel)
                        {
                            // Cancelling the logout login ends the whole process with exit code 1.
                            System.Environment.Exit(1);
                        }
                        var serverName2 = CompanyManager.Manager.ServerName;
                        var databaseName2 = CompanyManager.Manager.DatabaseName;
                        var newConnectionUser = RootWorkItem.Services.Get<ConnectionUser>();
                        if (oldConnectionUser != null && newConnectionUser != null)
                        {
                            // A reload runs only when both users exist and the WMS user name,
                            // server or database differs. Logging in again as the same user on the
                            // same database does nothing.
                            if (oldConnectionUser.UserNameWMS != newConnectionUser.UserNameWMS || serverName!=serverName2 || databaseName!=databaseName2)
                            {                        
                                ReloadMainForm.Manager.DoEventLoginFormLoad();
                            }
                        }

                    }
                };
                ReloadMainForm.Manager.ReloadMainFormEvent += () =>
                    {
                        WMSSettings oldWMSSettings = RootWorkItem.Services.Get<WMSSettings>();
                        Translator.ResetTranslator();
                        oldWMSSettings.LoadSettingOnClient();

                        // This reassigns the variables captured from Main, so later code in Main
                        // sees the reloaded description too.
                        res = con.Get("api/Initializations?width=400&height=500");
                        json = res.ResponseContent;
                        apps = JsonConvert.DeserializeObject<CT_Application[]>(json);
                        ctApp = apps[0];
                        var appCache = RootWorkItem.Items.Get("App:description");
                        RootWorkItem.Items.Remove(appCache);
                        RootWorkItem.Items.Add(ctApp, "App:description");

                        (RootWorkItem.Workspaces.Get<Workspace>(Constants.MainWorkspace).ActiveSmartPart.Parent.Parent.Parent.Parent as MainForm).Reload();
                        //WorkflowService change
                        var oldWorkflowsService = RootWorkItem.Services.Get<WorkflowsService>();
                        var barcodeScanner = RootWorkItem.Services.Get<BarcodeScanner>();
                        if (oldWorkflowsService != null && barcodeScanner != null)
                        {
                            //reset barcodescan event and dispose barcodescanner:
                            barcodeScanner.BarcodeScan -= new BarcodeScanner.BarcodeScanEventHandler(oldWorkflowsService.Scanner_BarcodeScan);
                            barcodeScanner.Dispose(true);
                        }
                        RootWorkItem.Services.Remove<WorkflowsService>();
                        RootWorkItem.Services.GetOrAdd<WorkflowsService>();
                        WorkflowManager.ClearWorkFlows();
                    };
                try
                {
                    Program app = new Program();
                    app.Start();
                }
                finally
                {
                    // The weight scale is disconnected even when Start throws.
                    WeightScaleManager.Manager.Disconnect();
                }
            }

        }

        /// <summary>
        /// Applies the server's quantity number format and, when given, its two-digit year limit to
        /// the UI thread's culture.
        /// </summary>
        private static void SetNumberFormatInfo(CT_Application ctApp)
        {
            // A culture built with the constructor is writable, so its NumberFormat and calendar
            // can be replaced.
            CultureInfo culture = new System.Globalization.CultureInfo(Thread.CurrentThread.CurrentCulture.IetfLanguageTag);
            culture.NumberFormat = ctApp.QtyNumberFormatInfo;
            // Zero keeps the culture's default. With 2049, "49" parses as 2049 and "50" as 1950.
            if (ctApp.TwoDigitYearMax != 0)
            {
                culture.DateTimeFormat.Calendar.TwoDigitYearMax = ctApp.TwoDigitYearMax;
            }
            Thread.CurrentThread.CurrentCulture = culture;
        }
        /// <summary>
        /// Logs any unhandled exception and then shows a translated error message. For an
        /// AggregateException, each inner exception is logged, then InnerException once more.
        /// </summary>
        static void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            NLog.Logger logger = NLog.LogManager.GetLogger("main");
            Exception ex = e.ExceptionObject as Exception;
            if (ex != null)
            {
                logger.Error("nieokreślony błąd", ex);
                if (ex is System.AggregateException)
                {
                    AggregateException aex = ex as AggregateException;
                    foreach (Exception exi in aex.InnerExceptions)
                    {
                        logger.Error("inner exceptions", exi);
                    }
                    logger.Error("INNER EXCEPTION ", aex.InnerException);
                }
            }
            else
            {
                // Objects that are not Exceptions are logged as they are.
                logger.Error("nieokreślony błąd", e.ExceptionObject);
            }

            Resco.Controls.MessageBox.MessageBoxEx.Show(Translator.CurrentTranslator.Translate("An application error occurred. If problem will occur again please report it to the system administrator."));
        }
        /// <summary>
        /// Removes the cached application description, if one exists, from RootWorkItem.
        /// </summary>
        private static void CleanAppDescription()
        {
            CT_Application ctApp = RootWorkItem.Items.Get<CT_Application>("App:description");
            if (ctApp != null)
            {
                RootWorkItem.Items.Remove(ctApp);
            }
        }
        #region Overrides

        public override void AddServices()
        {
            // The base services are registered first, and ActionsService is added after them.
            base.AddServices();
            RootWorkItem.Services.AddNew<NewWebAPIClients.Actions.ActionsService>();
        }

        #endregion
        /// <summary>
        /// Supplies the module store for the application, creating a new instance on each call.
        /// </summary>
        public override IModuleInfoStore GetModuleInfoStore()
        {
            return new CylaLia.Tools.CylaLiaStore();
        }
    }
}
