/*
 * Backs the Logs tab. It finds the log file for the selected day and log type, reads the file off
 * the UI thread and publishes the lines through LogLines. It also offers commands to open, save or
 * zip the log folder, change log levels and show request steps. The constructor, the SelectedDate
 * and LogType setters, the refresh command and navigation back to the view all funnel into
 * GoCommandExecute, which runs LoadLogAsync. loadGeneration and loadCancellation let only the
 * newest load write results, and loadedPath with loadedStamp let an unchanged file skip rereading.
 * RefreshExecute is a separate path that parses entries into ErrorLogs through LogList.
 */
using System;
using System.IO;
using System.Xml.Serialization;
using Microsoft.Win32;
using System.Windows;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Mvvm;
using Microsoft.Practices.Prism.Regions;
using Microsoft.Practices.Prism.PubSubEvents;
using System.Collections.ObjectModel;
using System.ComponentModel.Composition;
using CylaLia.LabelPrinting.Manager.Infrastructure;
using CylaLia.LabelPrinting.Manager.Logs.Models;
using CylaLia.LabelPrinting.Core;
using CylaLia.LabelPrinting.Manager.Services;
using CylaLia.LabelPrinting.API.Models;
using CylaLia.LabelPrinting.Core.Database.Models;
using System.Globalization;

namespace CylaLia.LabelPrinting.Manager.Logs.ViewModels
{
    [Export]
    public class LogsViewModel : BindableBase, INavigationAware, System.ComponentModel.INotifyPropertyChanged
    {
        private bool requesttoggled = false;
        /// <summary>
        /// Folder under the machine-wide application data directory that every lookup, open, save
        /// and zip in this class starts from.
        /// </summary>
        private string logpath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "CylaLia", "CT Label Printing", "Logs");
        /// <summary>
        /// Starts as an empty array rather than null, and the LogLines setter keeps it that way by
        /// replacing null with an empty array.
        /// </summary>
        private string[] loglines = new string[0];
        private readonly IDatabaseService logsService;
        private readonly ILogsService localService;
        private readonly DelegateCommand openlogscommand;
        private readonly DelegateCommand savecommand;
        private readonly DelegateCommand exportlogscommand;
        private readonly DelegateCommand refreshlogscommand;
        private readonly DelegateCommand gocommand;
        private readonly DelegateCommand loglevelscommand;
        private readonly DelegateCommand processlogcommand;
        private ObservableCollection<ErrorLog> errorlogs;
        /// <summary>
        /// Captured on the constructing thread so that posted callbacks, such as info panel
        /// messages and FillErrors, run there. When no context is current, a plain
        /// SynchronizationContext is used, and its Post queues work to the thread pool.
        /// </summary>
        private readonly System.Threading.SynchronizationContext synchronizationContext;
        private readonly IEventAggregator eventAggregator;
        private DateTime selecteddate;
        private LogTypesEnum logtype;
        /// <summary>
        /// Guards OnNavigatedTo and is set just before the constructor starts the first load.
        /// </summary>
        private bool initialized = false;
        /// <summary>
        /// Incremented by every LoadLogAsync call. A load that finds a higher number after an await
        /// has been superseded, so it must not touch LogLines, loadedPath or IsRefreshing.
        /// </summary>
        private int loadGeneration = 0;
        /// <summary>
        /// Lets a new load cancel the previous load's read. Each load also keeps its own source in
        /// a local, so replacing this field never affects the token a running read holds.
        /// </summary>
        private System.Threading.CancellationTokenSource loadCancellation;
        /// <summary>
        /// Path of the file currently on screen. It is null when a "no logs" or read-error message
        /// is shown instead, which forces the next load to read in full.
        /// </summary>
        private string loadedPath;
        /// <summary>
        /// Stamp recorded at the last successful read. If it still equals the file's current stamp,
        /// the reload is skipped.
        /// </summary>
        private LogFileStamp loadedStamp;
        /// <summary>
        /// Minimum milliseconds the refreshing indicator stays up. It is also how long a read of a
        /// different file may take before a loading message replaces the old lines.
        /// </summary>
        private const int MinimumIndicatorMs = 400;
        private bool isRefreshing;
        [ImportingConstructor]
        public LogsViewModel(IDatabaseService logsService, ILogsService localService, IEventAggregator eventAggregator)
        {
            synchronizationContext = System.Threading.SynchronizationContext.Current ?? new System.Threading.SynchronizationContext();
            this.eventAggregator = eventAggregator;
            this.logsService = logsService;
            this.localService = localService;
            this.openlogscommand = new DelegateCommand(OpenLogsCommandExecute);
            this.exportlogscommand = new DelegateCommand(ExportLogsCommandExecute);
            this.refreshlogscommand = new DelegateCommand(RefreshLogsCommandExecute);
            this.savecommand = new DelegateCommand(SaveCommandExecute);
            this.gocommand = new DelegateCommand(GoCommandExecute);
            this.loglevelscommand = new DelegateCommand(LogLevelsCommandExecute);
            this.processlogcommand = new DelegateCommand(ProcessLogCommandExecute);

            ErrorLogsTR = new List<ErrorLogTR>();
            errorlogs = new ObservableCollection<ErrorLog>();
            LogList = new List<ErrorLog>();
            this.selecteddate = DateTime.Today;
            logtype = LogTypesEnum.Service;

            // The first load is fire-and-forget: GoCommandExecute returns at its first await, so
            // construction finishes while the file may still be read.
            initialized = true;
            GoCommandExecute();
        }
        public ObservableCollection<ErrorLog> ErrorLogs
        {
            get { return this.errorlogs; }
            set { SetProperty(ref this.errorlogs, value); }
        }
        public DateTime SelectedDate
        {
            get { return selecteddate; }
            set
            {
                // SetProperty returns true only when the value actually changed, so assigning the
                // same date or type does not trigger a reload.
                if (SetProperty(ref selecteddate, value))
                    GoCommandExecute();
            }
        }
        public LogTypesEnum LogType
        {
            get { return logtype; }
            set
            {
                if (SetProperty(ref logtype, value))
                    GoCommandExecute();
            }
        }
        public string[] LogLines
        {
            get { return loglines; }
            set
            {
                // Compares references, not contents. Assigning a new array with identical lines
                // still notifies, while reassigning the same array does not.
                if (!ReferenceEquals(loglines, value))
                {
                    loglines = value ?? new string[0];
                    OnPropertyChanged();
                }
            }
        }
        public bool IsRefreshing
        {
            get { return isRefreshing; }
            // Only LoadLogAsync changes this, and each load sets it to true at its start.
            private set { SetProperty(ref isRefreshing, value); }
        }
        public List<ErrorLogTR> ErrorLogsTR { get; set; }
        public List<ErrorLog> LogList { get; set; }

        public System.Windows.Input.ICommand OpenLogsCommand { get { return this.openlogscommand; } }
        public System.Windows.Input.ICommand ExportLogsCommand { get { return this.exportlogscommand; } }
        public System.Windows.Input.ICommand RefLogsCommand { get { return this.refreshlogscommand; } }
        public System.Windows.Input.ICommand SaveCommand { get { return this.savecommand; } }
        public System.Windows.Input.ICommand LogLevelsCommand { get { return this.loglevelscommand; } }
        public System.Windows.Input.ICommand ProcessLogCommand { get { return this.processlogcommand; } }
        /// <summary>
        /// Opens a modal request-steps window for the selected day using the configured web
        /// address. If reading the address throws, the error is logged and then handled like a
        /// missing address: an info panel message is posted and no window opens.
        /// </summary>
        private void ProcessLogCommandExecute()
        {
            string serviceAddress;
            try
            {
                serviceAddress = GetServiceWebAddress();
            }
            catch (Exception ex)
            {
                SingletonBaseClass<PrintingServiceLog>.Instance.Logger.Error(SingletonBaseClass<PrintingServiceLog>.Instance.PrepareStatement(ex, "Reading the Label Printing Server address for the process log"));
                serviceAddress = null;
            }
            if (string.IsNullOrEmpty(serviceAddress))
            {
                synchronizationContext.Post(new System.Threading.SendOrPostCallback(s =>
                {
                    eventAggregator.GetEvent<InfoPanelEvent>().Publish(Msg("ProcessLogNoAddress", "The Label Printing Server address is not configured. Set the Web Address on the General tab."), false);
                }), null);
                return;
            }
            // Formatted with the invariant culture so the string does not depend on regional
            // settings. The same value is passed as both of the last two constructor arguments.
            var d = SelectedDate.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture);
            var stepsWindow = new Requests.Views.RequestStepsWindow(new CylaLia.LabelPrinting.WebApiClient.PrintingClient(serviceAddress), null, null, d, d);
            var application = System.Windows.Application.Current;
            // With a main window the dialog is owned by it and stays above it; without one it is
            // centered on the screen.
            var owner = application == null ? null : application.MainWindow;
            if (owner != null)
                stepsWindow.Owner = owner;
            else
                stepsWindow.WindowStartupLocation = System.Windows.WindowStartupLocation.CenterScreen;
            stepsWindow.ShowDialog();
        }
        /// <summary>
        /// Reads the first configuration row from the database service and passes its web address
        /// field to Normalise. When no row exists, null is passed.
        /// </summary>
        private string GetServiceWebAddress()
        {
            var config = ((IService)logsService).GetItems<ConfigurationBM, ConfigurationTR>(
                new Core.Database.DataStructure.DbParameters()).FirstOrDefault();
            return Manager.Infrastructure.Helpers.ServiceAddress.Normalise(config == null ? null : config.TDT.WebArrd);
        }
        /// <summary>
        /// Locates the log configuration, supplying localized texts for three problem states. It
        /// then shows the log-levels dialog modally and, after the dialog closes, posts each
        /// message the dialog collected to the info panel.
        /// </summary>
        private void LogLevelsCommandExecute()
        {
            var locator = Manager.Logs.Models.LogConfigLocator.Locate(
                Msg("LogConfigMissing", "This file is not on this machine."),
                Msg("LogConfigHasNoLevel", "This configuration has no log level setting - it is from a version before the setting existed."),
                Msg("LogConfigLevelNotOffered", "This configuration is set to {0}, which is not one of the levels offered here. Edit the file to change it."));
            var window = new Manager.Logs.Views.LogLevelsWindow(locator);
            var application = System.Windows.Application.Current;
            var owner = application == null ? null : application.MainWindow;
            if (owner != null)
                window.Owner = owner;
            else
                window.WindowStartupLocation = System.Windows.WindowStartupLocation.CenterScreen;
            window.ShowDialog();
            foreach (var message in window.Messages)
            {
                // Each posted callback captures its own local copy of the message.
                var text = message;
                synchronizationContext.Post(new System.Threading.SendOrPostCallback(s =>
                {
                    eventAggregator.GetEvent<InfoPanelEvent>().Publish(text, false);
                }), null);
            }
        }
        /// <summary>
        /// Looks up a localized message by id for the current profile. When the lookup gives null
        /// or an empty string, the supplied English fallback is used.
        /// </summary>
        private static string Msg(string id, string fallback)
        {
            var value = SingletonBaseClass<Core.Profile.CurrentProfile>.Instance.Lang.GetMessageById(id);
            return string.IsNullOrEmpty(value) ? fallback : value;
        }
        /// <summary>
        /// Opens the log folder through the shell when it exists; otherwise it posts a localized
        /// "not found" message.
        /// </summary>
        private void OpenLogsCommandExecute()
        {
            if (Directory.Exists(this.logpath))
            {
                System.Diagnostics.Process.Start(this.logpath);
            }
            else
            {
                synchronizationContext.Post(new System.Threading.SendOrPostCallback(s =>
                {
                    eventAggregator.GetEvent<InfoPanelEvent>().Publish(SingletonBaseClass<Core.Profile.CurrentProfile>.Instance.Lang.GetMessageById("LogFolderNotFound"), false);
                }), null);
            }
        }
        /// <summary>
        /// Saves the file that is currently shown, not a newly located one, and copies the whole
        /// file even when the tab shows only its tail. If nothing is loaded or the file has
        /// disappeared, a message is published instead.
        /// </summary>
        private void SaveCommandExecute()
        {
            var shown = loadedPath;
            if (string.IsNullOrEmpty(shown) || !File.Exists(shown))
            {
                eventAggregator.GetEvent<InfoPanelEvent>().Publish(Msg("NoLogsOnThatDays", "No logs on that day"), false);
                return;
            }

            // The suggested name is day.month.year without zero padding, followed by the log type,
            // such as "5.3.<year> - Service.log".
            var sfd = new SaveFileDialog
            {
                InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal),
                FileName = string.Format("{0}.{1}.{2} - {3}", SelectedDate.Day, SelectedDate.Month, SelectedDate.Year, this.LogType.ToString()) + ".log",
                Filter = "Log files (*.log)|*.log|Text files (*.txt)|*.txt|All files (*.*)|*.*"
            };

            if (sfd.ShowDialog() != true)
                return;

            try
            {
                // Copied off the live file so saving still works while the service is writing to it.
                using (var source = new FileStream(shown, FileMode.Open, FileAccess.Read, FileShare.ReadWrite | FileShare.Delete))
                using (var target = new FileStream(sfd.FileName, FileMode.Create, FileAccess.Write, FileShare.None))
                    source.CopyTo(target);
                eventAggregator.GetEvent<InfoPanelEvent>().Publish(SingletonBaseClass<Core.Profile.CurrentProfile>.Instance.Lang.GetMessageById("LogSaved"), false);
            }
            catch (Exception)
            {
                // Reached when opening the source, creating the target or copying fails; the user
                // sees a localized error.
                eventAggregator.GetEvent<InfoPanelEvent>().Publish(SingletonBaseClass<Core.Profile.CurrentProfile>.Instance.Lang.GetMessageById("ErrorSavingLogFile"), false);
            }
        }
        private void RefreshLogsCommandExecute()
        {
            GoCommandExecute();
        }
        /// <summary>
        /// Zips the log folder into the chosen file with DotNetZip. Any exception while adding or
        /// saving ends in a localized error message.
        /// </summary>
        private void ExportLogsCommandExecute()
        {
            SaveFileDialog sfd = new SaveFileDialog();
            sfd.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            sfd.FileName = "CTPrintingLogs.zip";
            sfd.Filter = "Zip files (*.zip)|*.zip";
            if (sfd.ShowDialog() != true)
                return;

            try
            {
                using (Ionic.Zip.ZipFile z = new Ionic.Zip.ZipFile())
                {
                    z.AddDirectory(this.logpath);
                    z.Save(sfd.FileName);
                }
            }
            catch (Exception)
            {
                eventAggregator.GetEvent<InfoPanelEvent>().Publish(SingletonBaseClass<Core.Profile.CurrentProfile>.Instance.Lang.GetMessageById("ErrorZippingLogFiles"), false);
            }
        }
        /// <summary>
        /// The async void entry point for commands, setters, the constructor and navigation. It
        /// catches and logs every exception, because one escaping an async void method would be
        /// raised on the synchronization context.
        /// </summary>
        private async void GoCommandExecute()
        {
            try
            {
                await LoadLogAsync();
            }
            catch (Exception ex)
            {
                SingletonBaseClass<PrintingServiceLog>.Instance.Logger.Error(SingletonBaseClass<PrintingServiceLog>.Instance.PrepareStatement(ex, "Loading a log file for the Logs tab"));
            }
        }
        /// <summary>
        /// Takes a new generation number and cancels the previous load before starting its own, so
        /// overlapping loads apply only the latest result.
        /// </summary>
        private async System.Threading.Tasks.Task LoadLogAsync()
        {
            var generation = ++loadGeneration;
            loadCancellation?.Cancel();
            var cancellation = loadCancellation = new System.Threading.CancellationTokenSource();
            IsRefreshing = true;
            var shown = System.Diagnostics.Stopwatch.StartNew();
            try
            {
                await LoadLogCoreAsync(generation, cancellation);
            }
            finally
            {
                // Only the newest load clears the indicator, and only once it has been up for
                // MinimumIndicatorMs: a load that finishes in 150 ms waits another 250 ms. The
                // second check covers a newer load that starts during that delay and now owns the
                // indicator.
                if (generation == loadGeneration)
                {
                    var remaining = MinimumIndicatorMs - (int)shown.ElapsedMilliseconds;
                    if (remaining > 0)
                        await System.Threading.Tasks.Task.Delay(remaining);
                    if (generation == loadGeneration)
                        IsRefreshing = false;
                }
            }
        }
        private async System.Threading.Tasks.Task LoadLogCoreAsync(int generation, System.Threading.CancellationTokenSource cancellation)
        {
            var date = selecteddate;
            var type = logtype;

            // When no file exists for this day and type, the view shows a single message and
            // loadedPath is cleared.
            var path = LocateLogFile(date, type);
            if (path == null)
            {
                loadedPath = null;
                LogLines = new[] { Msg("NoLogsOnThatDays", "No logs on that day") };
                return;
            }
            // An unchanged file that is already shown is not read again.
            if (path == loadedPath && File.Exists(path))
            {
                // Returning here still runs LoadLogAsync's finally block, so the indicator is
                // shown for its minimum time and then cleared.
                var current = LogFileStamp.Of(path);
                if (current.Equals(loadedStamp))
                    return;
            }

            var watch = System.Diagnostics.Stopwatch.StartNew();
            LogFileTail.Result read;
            try
            {
                // The read runs on the thread pool with this load's token, so cancelling the token
                // also cancels the task if it has not started yet.
                var task = System.Threading.Tasks.Task.Run(() => LogFileTail.Read(path, 100000, 33554432L, cancellation.Token), cancellation.Token);
                // For another file, a loading message is shown only when the read is slow.
                if (path != loadedPath && await System.Threading.Tasks.Task.WhenAny(task, System.Threading.Tasks.Task.Delay(MinimumIndicatorMs, cancellation.Token)) != task && generation == loadGeneration)
                    LogLines = new[] { string.Format(Msg("LogLoading", "Loading {0}..."), System.IO.Path.GetFileName(path)) };
                read = await task;
            }
            catch (OperationCanceledException)
            {
                return;
            }
            catch (Exception ex)
            {
                // Other failures show one line with the path and the exception message, unless a
                // newer load has started. Clearing loadedPath makes the next attempt read the file
                // again.
                if (generation != loadGeneration)
                    return;
                loadedPath = null;
                LogLines = new[] { string.Format(Msg("LogReadFailed", "The log file {0} could not be read: {1}"), path, ex.Message) };
                return;
            }

            if (generation != loadGeneration)
                return;

            SingletonBaseClass<PrintingServiceLog>.Instance.Logger.Debug(string.Format(
                "Logs tab: read {0} ({1:N0} bytes) in {2} ms, showing {3} lines{4}",
                path, read.FileLength, watch.ElapsedMilliseconds, read.ShownLines,
                read.Truncated ? " (truncated)" : string.Empty));
            // Recorded only after a successful read by the current load, so the unchanged-file
            // shortcut compares against what is actually on screen.
            loadedPath = path;
            loadedStamp = read.Stamp;

            if (read.Truncated)
            {
                // The byte length is divided by 1,048,576 to give megabytes; for example, a
                // 52,428,800-byte file shows as 50.0 MB.
                var header = string.Format(Msg("LogTailHeader", "Showing the last {0} of {1} lines of {2} ({3:N1} MB). Use Save or Open Logs Folder for the whole file."),
                    read.ShownLines, read.TotalLines, System.IO.Path.GetFileName(path), read.FileLength / 1048576.0);
                // The array is two longer than the tail: the header goes at index 0, a blank line
                // at index 1, and the tail is copied from index 2.
                var lines = new string[read.Lines.Length + 2];
                lines[0] = header;
                lines[1] = string.Empty;
                Array.Copy(read.Lines, 0, lines, 2, read.Lines.Length);
                LogLines = lines;
            }
            else
            {
                LogLines = read.Lines;
            }
        }

        /// <summary>
        /// Tries the exact dated file name first and then searches the folder. Returns null when
        /// the folder is missing or nothing matches.
        /// </summary>
        private string LocateLogFile(DateTime date, LogTypesEnum type)
        {
            if (!Directory.Exists(logpath))
                return null;

            // The service and the manager write to one folder; the file name prefix tells them apart.
            var prefix = type == LogTypesEnum.Service ? "CTLP." : type == LogTypesEnum.Manager ? "CTLPM." : null;
            if (prefix != null)
            {
                // The invariant culture keeps the zero-padded year.month.day part of the name the
                // same under any regional settings.
                var exact = Path.Combine(logpath, string.Format(CultureInfo.InvariantCulture, "{0}{1:yyyy.MM.dd}.log", prefix, date));
                if (File.Exists(exact))
                    return exact;
            }

            // The fallback keeps files whose extension is exactly .log or .txt and whose creation
            // date is the selected day. A file matches by prefix, or, for types without a prefix,
            // by the type's description appearing anywhere in the name (ignoring case). The most
            // recently written match wins.
            var marker = type.ToDescription();
            var candidate = new DirectoryInfo(logpath).EnumerateFiles()
                .Where(f => f.Extension == ".log" || f.Extension == ".txt")
                .Where(f => f.CreationTime.Date == date.Date)
                .Where(f => prefix != null
                    ? f.Name.StartsWith(prefix, StringComparison.OrdinalIgnoreCase)
                    : f.Name.IndexOf(marker, StringComparison.OrdinalIgnoreCase) >= 0)
                .OrderByDescending(f => f.LastWriteTime)
                .FirstOrDefault();
            return candidate == null ? null : candidate.FullName;
        }
        /// <summary>
        /// Clears ErrorLogs, then on a background task parses the three newest .log files by
        /// creation time into LogList and adds one entry per ErrorLogsTR record. The continuation
        /// runs FillErrors whether or not the task faulted.
        /// </summary>
        public async void RefreshExecute()
        {
            var counter = 0;
            this.errorlogs.Clear();
            try
            {
                await System.Threading.Tasks.Task.Run(() =>
                {
                    var dir = new DirectoryInfo(this.logpath);
                    var filepaths = dir.GetFiles()
                        .OrderByDescending(p => p.CreationTime)
                        .ToArray()
                        .Where(d => d.Extension == ".log")
                        .Select(c => c.FullName)
                        .ToArray();
                    foreach (var f in filepaths)
                    {
                        // The counter reaches 3 after the third file, so at most three files are
                        // parsed.
                        if (counter > 2)
                            break;
                        this.LastSpick(f);
                        counter++;
                    }
                    foreach (var errorlogtr in this.ErrorLogsTR)
                    {
                        this.DesignLog(errorlogtr);
                    }

                }).ContinueWith((s) =>
                {
                    this.FillErrors();
                });
            }
            catch (Exception)
            {

            }
        }
        /// <summary>
        /// Reads the file with sharing that tolerates a writer, and starts an entry at every
        /// non-empty line. If the first 19 characters parse as a date, that becomes the entry date
        /// and the text from index 26 the title. Optional "Message:" and "Inner Exception:" lines
        /// follow, and every line up to the next blank line is skipped. A non-empty line without a
        /// date still yields an entry.
        /// </summary>
        private void LastSpick(string file)
        {
            ErrorInstance e;
            DateTime headerDate;
            using (StreamReader sr = new StreamReader(new FileStream(file, FileMode.Open, FileAccess.Read, FileShare.ReadWrite | FileShare.Delete)))
            {
                string line = string.Empty;
                while (!sr.EndOfStream)
                {
                    e = new ErrorInstance();
                    line = sr.ReadLine();
                    if (!line.Equals(string.Empty))
                    {
                        if (line.Length >= 19 && DateTime.TryParse(line.Substring(0, 19), out headerDate))
                        {
                            e.Date = headerDate;
                            e.Title = line.Substring(26);
                            line = sr.ReadLine();
                        }
                        if (line != null && line.Contains("Message:"))
                        {
                            // Starts two characters past the first colon, dropping the colon and
                            // the following space: "Message: x" gives "x".
                            e.Message = line.Substring(line.IndexOf(":")).Substring(2);
                            line = sr.ReadLine();
                        }
                        if (line != null && line.Contains("Inner Exception:"))
                        {
                            e.InnerMessage = line.Substring(line.IndexOf(":"));
                            line = sr.ReadLine();
                        }
                        // Skips the remaining lines of the entry, up to the next blank line or the
                        // end of the file.
                        while (line != null && !line.Equals(string.Empty))
                        {
                            line = sr.ReadLine();
                        }
                        e.Type = ErrorTypeEnum.Normal;
                        // The display name joins the entry date, formatted with the current
                        // culture, and the title.
                        var el = new ErrorLog() { ErrorInstance = e, Name = e.Date.ToString() + " - " + e.Title };
                        LogList.Add(el);
                    }
                }
            }
        }
        /// <summary>
        /// Converts a database error record into the same entry shape as parsed file entries, so
        /// both kinds sort together by date.
        /// </summary>
        private void DesignLog(ErrorLogTR errorlog)
        {
            ErrorInstance e = new ErrorInstance();
            e.Date = errorlog.DateTime;
            e.Title = string.Format("Request No {0}", errorlog.RequestId);
            e.Message = errorlog.Message;
            e.InnerMessage = string.Format("Localization: {0}. Number of tries: {1}.", errorlog.Localization, errorlog.Instance);
            var el = new ErrorLog() { ErrorInstance = e, Name = e.Date.ToString() + " - " + e.Title };
            LogList.Add(el);
        }
        /// <summary>
        /// Posts the work to the captured context. There LogList is sorted newest first, each entry
        /// is appended to ErrorLogs, and LogList is emptied for the next refresh.
        /// </summary>
        private void FillErrors()
        {
            try
            {
                synchronizationContext.Post(new System.Threading.SendOrPostCallback(s =>
                {
                    LogList.Sort(
                    delegate(ErrorLog p1, ErrorLog p2)
                    {
                        // The arguments are swapped so that later dates sort first.
                        return DateTime.Compare(p2.ErrorInstance.Date, p1.ErrorInstance.Date);
                    }
                    );
                    foreach (var log in LogList)
                    {
                        this.ErrorLogs.Add(log);
                    }
                    LogList.Clear();
                }), null);
            }
            catch (Exception)
            {

            }
        }
        public bool IsNavigationTarget(NavigationContext navigationContext)
        {
            // Returning true makes the region reuse this instance every time it navigates to the
            // Logs view.
            return true;
        }
        public void OnNavigatedFrom(NavigationContext navigationContext)
        {
        }
        /// <summary>
        /// Returning to the tab reloads only when the located file differs from the shown one or
        /// its stamp has changed. An unchanged file therefore keeps its lines without the
        /// refreshing indicator flashing.
        /// </summary>
        public void OnNavigatedTo(NavigationContext navigationContext)
        {
            if (!initialized)
                return;
            var path = LocateLogFile(selecteddate, logtype);
            if (path != null && path == loadedPath && File.Exists(path))
            {
                var current = LogFileStamp.Of(path);
                if (current.Equals(loadedStamp))
                    return;
            }
            GoCommandExecute();
        }
    }
}
