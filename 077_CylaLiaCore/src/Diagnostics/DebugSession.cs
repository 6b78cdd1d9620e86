/*
 * Records a diagnostic session to a zip package and loads such a package back to replay it. In
 * collecting mode, Start attaches an NLog file target and, depending on the Enable flags, turns on
 * event caching, query capture and PostSharp logging. Stop undoes these in reverse and writes
 * Queries.json, SysInfo.txt and Actions.json next to the log. It then zips DebugDirectory into
 * DebugFile. In running mode, the constructor copies an existing package to DebugFile and unpacks
 * it, and StartRunningMode feeds the recorded queries back to UnitTestingConstaints under the same
 * Token.
 */
using System;
using System.Collections.Generic;
using System.Text;
using PostSharp.Patterns.Diagnostics.Backends.NLog;
using NLog;
using NLog.Targets;
using Newtonsoft.Json;
using System.Reflection;
using System.Linq.Expressions;
using System.IO;
using System.IO.Compression;
using CylaLia.Core.DI.Database;
using Newtonsoft.Json.Linq;
using CylaLia.Core.Testing;
using System.Windows.Forms;
using CylaLia.Core.Connection;
using System.Management;
using CylaLia.Core.Diagnostics.Configuration;

namespace CylaLia.Core.Diagnostics
{
    public class DebugSession
    {
        /// <summary>
        /// Moves from NotInitialized to Collecting in Start and to Stoped in Stop; running mode
        /// never changes it.
        /// </summary>
        private DebugStatus _Status = DebugStatus.NotInitialized;

        /// <summary>
        /// Filled through either AddSettings overload and applied only when InitPostSharpLoging
        /// runs, so settings added after Start have no effect on the running session.
        /// </summary>
        public List<LogNamespaceConfig> PostSharpSettings { get; set; }

        /// <summary>
        /// Key passed to UnitTestingConstaints and ConnectionHolder, so query data and connection
        /// details are scoped to this session's connection.
        /// </summary>
        public string Token { get; protected set; }

        public List<DebugAction> Actions { get; set; }

        public DebugMode Mode { get; protected set; }

        public string DebugDirectory { get; private set; }

        public string DebugFolder { get; private set; }

        public string DebugFile { get; set; }

        public string LastLoadedPostsharpSettingsFilePath { get; private set; }

        public DebugSession AddSettings(string postSharpConfigurationFileName)
        {
            // GetFileContent combines the name with DebugDirectory, but Path.Combine returns the
            // second argument unchanged when it is rooted, so an absolute path reads that file
            // directly.
            var retValue = JsonConvert.DeserializeObject<List<LogNamespaceConfig>>(GetFileContent(postSharpConfigurationFileName));

            // Entries are appended, not replaced, so calling AddSettings twice keeps both lists.
            this.PostSharpSettings.AddRange(retValue);

            LastLoadedPostsharpSettingsFilePath = postSharpConfigurationFileName;

            return this;
        }

        public DebugSession AddSettings(List<LogNamespaceConfig> settings)
        {
            this.PostSharpSettings.AddRange(settings);

            return this;
        }

        public DebugStatus Status => _Status;

        public string OutPrefix { get; set; }

        /// <summary>
        /// These three flags pick which collectors Start and Stop run. Within this class
        /// EnablePostSharpLoging is set only by StartCollectingAll.
        /// </summary>
        internal bool EnableEventLoging = false;
        internal bool EnableQueryCaching = false;
        internal bool EnablePostSharpLoging = false;

        public DebugSession(string token)
        {
            this.OutPrefix = string.Empty;
            PostSharpSettings = new List<LogNamespaceConfig>();

            // A fresh GUID folder per session keeps each session's files and zip name apart from
            // earlier ones.
            this.Mode = DebugMode.CollectingDebug;
            this.Token = token;
            this.Actions = new List<DebugAction>();
            this.SetDebugOutputFolderName(Guid.NewGuid().ToString());
        }

        public DebugSession(string token, string debugSource)
        {
            PostSharpSettings = new List<LogNamespaceConfig>();

            // Running mode needs an existing package; the file is copied so unpacking and later
            // reads never touch the source.
            if (!File.Exists(debugSource)) throw new Exception("File does not exists");

            this.Mode = DebugMode.RunninDebug;
            this.Token = token;
            this.Actions = new List<DebugAction>();
            this.SetDebugOutputFolderName(Guid.NewGuid().ToString());

            // DebugFile must already be set, which is why SetDebugOutputFolderName runs first.
            File.Copy(debugSource, DebugFile);


            // Unpacks the copied zip into the new DebugDirectory and loads Actions.json from it.
            this.InitializeRunningMode();
        }

        public void SetDebugOutputFolderName(string dir)
        {
            this.DebugFolder = dir;
            // A running collection keeps writing to the current DebugDirectory, so the path cannot
            // move while Status is Collecting.
            if (this.Status == DebugStatus.Collecting) throw new Exception("Cannot change a path when diagnostic is enabled");

            string sessionDir = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "CylaLia", "ProcessForce", "DebugSessions");
            var dirName = dir;
            this.DebugDirectory = Path.Combine(sessionDir, dirName);
            // The zip lives in a shared Compressed subfolder, named with a timestamp and the
            // folder name so sessions sort by time.
            this.DebugFile = Path.Combine(sessionDir, "Compressed", DateTime.Now.ToString("yyyyMMddhhmm") + "_" + dirName + ".zip");
        }

        private void MakeSureRunningMode()
        {
            if (this.Mode != DebugMode.RunninDebug) throw new Exception("DebugMode.RunninDebug is required");
        }

        private void MakeSureCollectingMode()
        {
            if (this.Mode != DebugMode.CollectingDebug) throw new Exception("DebugMode.RunninDebug is required");
        }

        protected virtual void InitializeRunningMode()
        {
            MakeSureRunningMode();

            this.UnpackPackage();
            // Replaces the empty Actions list from the constructor with the recorded one.
            this.Actions = JsonConvert.DeserializeObject<List<DebugAction>>(GetFileContent("Actions.json"));
        }

        public virtual void StartRunningMode()
        {
            MakeSureRunningMode();
            // Queries.json is the file StopQueryCollectingData wrote; giving it to
            // UnitTestingConstaints with mode Enabled lets the replay use the recorded query
            // results.
            var queries = JsonConvert.DeserializeObject<List<QueryCachedData>>(GetFileContent("Queries.json"));

            UnitTestingConstaints.Clear(this.Token);
            UnitTestingConstaints.SetData(this.Token, queries);
            UnitTestingConstaints.SetMode(UnitTestingConstaints.DataCollectionMode.Enabled, this.Token);
        }

        public virtual void StopRuningMode()
        {
            // Clears the replayed data for this Token and switches the query mode to Disabled.
            UnitTestingConstaints.Clear(this.Token);
            UnitTestingConstaints.SetMode(UnitTestingConstaints.DataCollectionMode.Disabled, this.Token);

        }

        public string GetSystemInformation()
        {
            MakeSureRunningMode();
            string retValue;
            retValue = GetFileContent("SysInfo.txt");
            return retValue;
        }

        public DebugSession AddEventLogging(bool _enabled)
        {
            EnableEventLoging = _enabled;
            return this;
        }

        public void StartCollectingAll()
        {
            // Turns on all three collectors, lets a subclass add its own options, then starts.
            MakeSureCollectingMode();
            EnableEventLoging = true;
            EnableQueryCaching = true;
            EnablePostSharpLoging = true;
            this.SetAllOptionsOn();

            this.Start();
        }

        protected virtual void SetAllOptionsOn()
        {
        }

        public DebugSession AddQueryCaching(bool _enabled)
        {
            this.EnableQueryCaching = _enabled;
            return this;
        }

        public void Start()
        {
            MakeSureCollectingMode();

            // Actions are cleared before the state check, so even a rejected second Start empties
            // the list.
            this.Actions.Clear();
            if (Status == DebugStatus.Collecting)
                throw new Exception("Diagnostic Session Already running");

            this.PrepareOutputDirectory();
            // The log target is added before PostSharp setup because InitPostSharpLoging builds
            // its backend from the current LogManager.Configuration, which must already hold the
            // debug target.
            this.InitLogCollecting();

            if (EnableEventLoging) InitSAPEVENTCollectingData();
            if (EnableQueryCaching) InitQueryCollectingData();
            if (EnablePostSharpLoging) InitPostSharpLoging();
            BeforeStart();
            // Status becomes Collecting only after every init step succeeded, so an exception
            // leaves the session restartable.
            this._Status = DebugStatus.Collecting;
        }

        protected virtual void BeforeStart()
        {
        }

        private void PrepareOutputDirectory()
        {
            Directory.CreateDirectory(this.DebugDirectory);

            // Created here as well because PreparePackage writes DebugFile into this folder at
            // Stop.
            Directory.CreateDirectory(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "CylaLia", "ProcessForce", "DebugSessions", "Compressed"));
        }

        protected virtual void BeforeStop()
        {

        }

        public string Stop()
        {
            MakeSureCollectingMode();

            if (this.Status != DebugStatus.Collecting) throw new Exception("Cannot Stop when the Diag session was disabled");
            // Collectors are stopped before writing files, and PreparePackage comes last so the
            // zip holds every file written above.
            BeforeStop();
            if (EnableEventLoging) StopSAPEVENTCollectingData();
            if (EnableQueryCaching) StopQueryCollectingData();
            if (EnablePostSharpLoging) StopPostSharpLoging();
            StopLogCollecting();
            PrepareSystemInfoFile();
            this.StopActionsCollecting();
            PreparePackage();
            this._Status = DebugStatus.Stoped;
            // Returns the zip path so the caller can hand the package on.
            return DebugFile;
        }

        protected virtual void PostSharpRegister()
        {
        }

        protected virtual void PostSharpStop()
        {
        }

        private void InitPostSharpLoging()
        {

            LogManager.ReconfigExistingLoggers();
            // Routes PostSharp logging through NLog with the configuration that now holds the
            // debug file target.
            PostSharp.Patterns.Diagnostics.LoggingServices.DefaultBackend = new NLogLoggingBackend(new LogFactory(LogManager.Configuration));
            PostSharpRegister();

            // Default level is Error; the loop then lowers or raises it per namespace, and per
            // role when Role is set.
            PostSharp.Patterns.Diagnostics.LoggingServices.DefaultBackend.DefaultVerbosity.SetMinimalLevel(PostSharp.Patterns.Diagnostics.LogLevel.Error);
            foreach (LogNamespaceConfig config in PostSharpSettings)
            {
                if (!string.IsNullOrEmpty(config.Role))
                {
                    PostSharp.Patterns.Diagnostics.LoggingServices.DefaultBackend.DefaultVerbosity.SetMinimalLevelForNamespace(config.Level, config.Namespace, config.Role);
                }
                else
                    PostSharp.Patterns.Diagnostics.LoggingServices.DefaultBackend.DefaultVerbosity.SetMinimalLevelForNamespace(config.Level, config.Namespace);
            }
        }

        private void StopPostSharpLoging()
        {
            // Silences PostSharp first, then drops the backend and resets role formatters so later
            // sessions start from defaults.
            PostSharp.Patterns.Diagnostics.LoggingServices.DefaultBackend.DefaultVerbosity.SetMinimalLevel(PostSharp.Patterns.Diagnostics.LogLevel.None);
            PostSharp.Patterns.Diagnostics.LoggingServices.DefaultBackend = null;
            PostSharp.Patterns.Formatters.FormatterRepository<PostSharp.Patterns.Diagnostics.Formatters.LoggingFormattingRole>.Reset();

            LogManager.ReconfigExistingLoggers();
        }

        protected virtual void PreparePackage()
        {
            // Writes the whole session folder as one archive at DebugFile.
            ZipFile.CreateFromDirectory(this.DebugDirectory, this.DebugFile);
        }

        private void UnpackPackage()
        {
            // Inverse of PreparePackage; running mode reads its files from the extracted folder.
            ZipFile.ExtractToDirectory(this.DebugFile, this.DebugDirectory);
        }

        private void InitQueryCollectingData()
        {
            UnitTestingConstaints.Clear(this.Token);
            // Collecting mode makes UnitTestingConstaints record the queries run under this Token.
            UnitTestingConstaints.SetMode(UnitTestingConstaints.DataCollectionMode.Collecting, this.Token);
        }

        private void StopQueryCollectingData()
        {
            // Capture is switched off before reading the queries, so the serialized list is not
            // added to while it is saved.
            UnitTestingConstaints.SetMode(UnitTestingConstaints.DataCollectionMode.Disabled, this.Token);
            var queries = UnitTestingConstaints.GetQueries(this.Token);
            var data = JsonConvert.SerializeObject(queries);
            var file = Path.Combine(this.DebugDirectory, "Queries.json");
            File.WriteAllText(file, data);
        }

        private void InitLogCollecting()
        {
            // Each record is one semicolon-separated row: time, message, logger, level and the top
            // five stack frames.
            var config = new NLog.Layouts.CsvLayout();

            config.CustomColumnDelimiter = ";";
            config.Columns.Add(new NLog.Layouts.CsvColumn("time", "${longdate}"));
            config.Columns.Add(new NLog.Layouts.CsvColumn("message", "${message}"));
            config.Columns.Add(new NLog.Layouts.CsvColumn("logger", "${logger}"));
            config.Columns.Add(new NLog.Layouts.CsvColumn("level", "${level}"));
            config.Columns.Add(new NLog.Layouts.CsvColumn("st", "${stacktrace:format=DetailedFlat:topFrames=5}"));
            FileTarget target = new FileTarget
            {
                Name = "DebugTaget",
                FileName = Path.Combine(this.DebugDirectory, this.OutPrefix + "_Log_.json").Replace('\\', '/'),
                Layout = config
            };

            // Step 3. Define rules
            if (LogManager.Configuration == null)
            {
                // NLog may have no configuration yet, and AddTarget needs one.
                LogManager.Configuration = new NLog.Config.LoggingConfiguration();
            }

            LogManager.Configuration.AddTarget(target);
            // Sends every level from Trace to Fatal from every logger to the debug file.
            LogManager.Configuration.AddRule(LogLevel.Trace, LogLevel.Fatal, target, "*");
            // Step 4. Activate the configuration
            LogManager.ReconfigExistingLoggers();
        }

        private void StopLogCollecting()
        {
            // Removes the target by the name given in InitLogCollecting, so the two names must
            // match.
            LogManager.Configuration.RemoveTarget("DebugTaget");
            LogManager.ReconfigExistingLoggers();
        }

        private void StopActionsCollecting()
        {
            var data = JsonConvert.SerializeObject(this.Actions);
            // With an empty OutPrefix this gives Actions.json, the name InitializeRunningMode
            // reads back.
            var file = Path.Combine(this.DebugDirectory, this.OutPrefix + "Actions.json");
            File.WriteAllText(file, data);
        }

        private void InitSAPEVENTCollectingData()
        {
            // Cached events from before the session are dropped, so only events after Start end up
            // in the package.
            EventDiagnostics.Clear();
            EventDiagnostics.EnableCache = true;
        }

        private void StopSAPEVENTCollectingData()
        {
            EventDiagnostics.EnableCache = true;

            string file = Path.Combine(this.DebugDirectory, this.OutPrefix + "SAPEvents.json");

            var data = JsonConvert.SerializeObject(EventDiagnostics.GetEvents());
            // Written as UTF-16 via Encoding.Unicode, unlike the other files, which use
            // File.WriteAllText's default encoding.
            File.WriteAllText(file, data, Encoding.Unicode);
        }

        private void PrepareSystemInfoFile()
        {
            // A 4-byte pointer means a 32-bit process; any other size is reported as x64.
            var architecture = IntPtr.Size == 4 ? "x86" : "x64";
            // Needs a company registered in ConnectionHolder for this Token; every line below
            // reads from that object.
            var sapVersion = ConnectionHolder.GetCompany(this.Token).Version.ToString();

            StringBuilder results = new StringBuilder();
            results.AppendLine("Architecture :" + architecture);
            results.AppendLine("SAP VERSION:" + sapVersion);
            results.AppendLine("SAP User:" + ConnectionHolder.GetCompany(this.Token).UserName);
            results.AppendLine("WIN User: Domain: " + System.Environment.UserDomainName + "  UserName:" + System.Environment.UserName);
            results.AppendLine("Company Name: " + ConnectionHolder.GetCompany(this.Token).CompanyName);
            results.AppendLine("Company DB: " + ConnectionHolder.GetCompany(this.Token).CompanyDB);

            var file = Path.Combine(this.DebugDirectory, this.OutPrefix + "SysInfo.txt");
            File.WriteAllText(file, results.ToString());
        }

        protected virtual void AppendSystemInformations(ref StringBuilder results)
        {
        }

        private string GetFileContent(string FileName)
        {
            // The name is resolved against DebugDirectory, so in running mode it reads the
            // unpacked package files.
            string path = Path.Combine(this.DebugDirectory, FileName);
            using (StreamReader r = new StreamReader(path))
            {
                return r.ReadToEnd();
            }
        }
    }

}
