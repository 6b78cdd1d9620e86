/*
 * Edits an existing report file record or creates a new one inside a Prism navigation region.
 * OnNavigatedTo either loads the record whose FileName matches the "ReportId" parameter (update)
 * or builds an empty one (add). It also reads the "IsPDFDriver" flag, which switches which
 * controls are visible and whether the Crystal report list is filled from the SAP service, and
 * starts a background lookup of the label proxy hub and web addresses. SearchCommand stores a
 * chosen file path as ASCII bytes in the record's blob. ExecuteCommand copies that file into the
 * Reports folder if needed, notifies proxy clients, validates, and saves asynchronously, posting
 * the outcome back through the captured synchronization context.
 */
using CylaLia.LabelPrinting.API;
using CylaLia.LabelPrinting.API.Models;
using CylaLia.LabelPrinting.Core;
using CylaLia.LabelPrinting.Core.BModel;
using CylaLia.LabelPrinting.Core.Database;
using CylaLia.LabelPrinting.Core.Database.DataStructure;
using CylaLia.LabelPrinting.Core.Database.Models;
using CylaLia.LabelPrinting.Core.Profile;
using CylaLia.LabelPrinting.Manager.Infrastructure;
using CylaLia.LabelPrinting.Manager.Infrastructure.Helpers;
using CylaLia.LabelPrinting.Manager.Services;
using CylaLia.LabelPrinting.Manager.Reports.Models;
using CylaLia.LabelsService.ProxyConnector;
using LabelsProxyConnector;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Interactivity.InteractionRequest;
using Microsoft.Practices.Prism.Mvvm;
using Microsoft.Practices.Prism.PubSubEvents;
using Microsoft.Practices.Prism.Regions;
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel.Composition;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;
using CylaLia.LabelPrinting.Manager.CompanyPreferences.Validators;
using CylaLia.LabelPrinting.Manager.Requests.Models;

namespace CylaLia.LabelPrinting.Manager.Reports.ViewModels
{
    [Export]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [Microsoft.Practices.Prism.Regions.RegionMemberLifetime(KeepAlive = false)]
    public class EditReportViewModel : BindableBase, IConfirmNavigationRequest, INavigationAware
    {
        /// <summary>
        /// Navigation parameter keys read in OnNavigatedTo and IsNavigationTarget; ReportId carries
        /// the report's FileName.
        /// </summary>
        private const string ReportId = "ReportId";
        private const string IsPDFDriver = "IsPDFDriver";
        private readonly DelegateCommand executecommand;
        private readonly DelegateCommand cancelcommand;
        private readonly DelegateCommand searchcommand;
        /// <summary>
        /// Used to post the database callback's results back to the thread that built the view
        /// model; the constructor falls back to a plain SynchronizationContext when none is
        /// current.
        /// </summary>
        private readonly SynchronizationContext synchronizationContext;

        private readonly IDatabaseService reportsService;
        private readonly IReportsService localService;
        private readonly ISAPService sapService;

        /// <summary>
        /// Starts as Edit, becomes Busy while a save runs, then Ready on success or Edit again on
        /// failure.
        /// </summary>
        private StateEnum state;
        private string ucontrolname;
        /// <summary>
        /// Set in OnNavigatedTo to Update for an existing record or Add for a new one, then passed
        /// to ValidateData and BeginOperation.
        /// </summary>
        private TransactionType type;

        private ReportFileBM reportBM;
        private IRegionNavigationJournal navigationJournal;
        private IEventAggregator eventAggregator;

        /// <summary>
        /// These addresses are filled by the background task started in OnNavigatedTo and stay null
        /// or empty until it finishes; ExecuteCommandExecute skips the client notification while
        /// either is empty.
        /// </summary>
        private string labelProxyHubAddress;
        private string webAddress;
        private bool isPDFDriver;

        private ObservableCollection<SAPGroupModel> crystalReports;
        private ObservableCollection<SAPGroupModel> selectedCrystalReports;

        public InteractionRequest<Confirmation> ConfirmationRequest { get; private set; }

        public InteractionRequest<Notification> NotificationRequest { get; private set; }

        [ImportingConstructor]
        public EditReportViewModel(ISAPService sapService, IDatabaseService reportsService, IEventAggregator eventAggregator, IReportsService localService)
        {
            this.localService = localService;
            this.sapService = sapService;
            state = StateEnum.Edit;
            this.eventAggregator = eventAggregator;
            synchronizationContext = SynchronizationContext.Current ?? new SynchronizationContext();

            ConfirmationRequest = new InteractionRequest<Confirmation>();
            NotificationRequest = new InteractionRequest<Notification>();

            executecommand = new DelegateCommand(ExecuteCommandExecute);
            cancelcommand = new DelegateCommand(CancelCommandExecute);
            searchcommand = new DelegateCommand(SearchCommandExecute);

            this.reportsService = reportsService;
            isPDFDriver = false;
        }

        public StateEnum State
        {
            get
            {
                return state;
            }

            private set
            {
                SetProperty(ref state, value);
            }
        }

        public string UControlName
        {
            get
            {
                return ucontrolname;
            }

            private set
            {
                SetProperty(ref ucontrolname, value);
            }
        }

        /// <summary>
        /// Read again by the view after OnNavigatedTo sets type and raises the change.
        /// </summary>
        public bool KeyColumn
        {
            get { return type == TransactionType.Update; }
        }

        public ICommand ExecuteCommand
        {
            get { return executecommand; }
        }

        public ICommand CancelCommand
        {
            get { return cancelcommand; }
        }

        public ICommand SearchCommand
        {
            get { return searchcommand; }
        }

        public ReportFileBM ReportBM
        {
            get
            {
                return reportBM;
            }

            set
            {
                SetProperty(ref reportBM, value);
            }
        }

        /// <summary>
        /// Always lets navigation away proceed, with no prompt.
        /// </summary>
        void IConfirmNavigationRequest.ConfirmNavigationRequest(NavigationContext navigationContext, Action<bool> continuationCallback)
        {
            continuationCallback(true);
        }

        /// <summary>
        /// Hidden keeps the layout space.
        /// </summary>
        public Visibility IsPDF { get
            {
                return isPDFDriver == false ? Visibility.Hidden : Visibility.Visible;
            }
            }
        /// <summary>
        /// The inverse of IsPDF; both are raised together in OnNavigatedTo once isPDFDriver is
        /// known.
        /// </summary>
        public Visibility IsNotPDF { get
            {
                return isPDFDriver == false ? Visibility.Visible : Visibility.Hidden;
            }
        }

        public ObservableCollection<SAPGroupModel> CrystalReports
        {
            get
            {
                return crystalReports;
            }

            set
            {
                SetProperty(ref crystalReports, value);
            }
        }

        /// <summary>
        /// Resolves to a Reports folder beside the assembly directory, e.g. an assembly directory
        /// C:\App\bin gives C:\App\Reports.
        /// </summary>
        private string getPathToReports()
        {
            return Path.Combine(Directory.GetParent(AssemlyLocator.AssemblyDirectory).FullName, "Reports");
        }

        /// <summary>
        /// Strips the Reports folder path plus a trailing backslash from each entry, e.g.
        /// C:\App\Reports\a.rpt becomes a.rpt; entries without that text pass through unchanged.
        /// </summary>
        private List<string> OnlyRelativeToReports(List<string> files)
        {
            List<string> result = new List<string>();
            string reportpath = getPathToReports() + "\\";
            foreach (var file in files)
            {
                result.Add(file.Replace(reportpath, ""));
            }
            return result;
        }

        /// <summary>
        /// Sends only if the connector reports a connection, and disconnects only after sending;
        /// any exception is shown in the info panel. ExecuteCommandExecute does not await it, so it
        /// runs alongside the validation and save.
        /// </summary>
        private async Task SendNotificationToClientsAsync(List<String> files)
        {
            try
            {
                ILabelsProxyConnector connector = await new SignallConnectionFactory().Create(labelProxyHubAddress);
                connector.Connect();
                if (connector.IsConnected)
                {
                    connector.NotificatifyOfTemplateChanges(OnlyRelativeToReports(files));
                    connector.Disconnect();
                }
            }
            catch (Exception e)
            {
                eventAggregator.GetEvent<InfoPanelEvent>().Publish(e.Message, false);
            }
        }

        /// <summary>
        /// Expects the blob to hold a file path as ASCII text. Blobs shorter than 5 bytes, or ones
        /// that decode to an empty string, are returned unchanged.
        /// </summary>
        private byte[] CopyFileToReportDirectory(byte[] bytes)
        {
            byte[] resultbytes = bytes;
            try
            {
                if (resultbytes.Length < 5)
                {
                    return bytes;
                }

                string sourcefileName = Encoding.ASCII.GetString(bytes);
                string destFileName = string.Empty;
                
                if(sourcefileName == "")
                {
                    return bytes;
                }
                destFileName = Path.Combine(Directory.GetParent(AssemlyLocator.AssemblyDirectory).FullName, "Reports", Path.GetFileName(sourcefileName));
                // Despite its name, sourcePathDirectory holds the Reports folder, and
                // destinationPathDirectory holds the folder of the chosen file.
                var sourcePathDirectory = Path.GetDirectoryName(destFileName).Replace("\r\n", "");
                var destinationPathDirectory = Path.GetDirectoryName(sourcefileName).Replace("\r\n", "");
                // The chosen file's folder is cut to at most the Reports folder's length, which
                // makes this a prefix test. Example: Reports C:\App\Reports (14 chars) and file
                // folder C:\App\Reports\sub compare equal, so nothing is copied; a file folder
                // D:\x stays 4 chars, differs, and the file is copied.
                var num = sourcePathDirectory.Length;

                if (destinationPathDirectory.Length < num)
                {
                    num = destinationPathDirectory.Length;
                }

                var destinationTrimed = destinationPathDirectory.Substring(0, num);


                if (!sourcePathDirectory.Equals(destinationTrimed, StringComparison.InvariantCultureIgnoreCase))
                {
                    // Overwrites any file of the same name in Reports, and the returned bytes then
                    // point at the copy.
                    File.Copy(sourcefileName, destFileName, true);
                    return Encoding.ASCII.GetBytes(destFileName);
                }
                else
                {
                    return resultbytes;
                }
            }
            catch (Exception)
            {
                // On any failure the original blob is kept and only a message is shown.
                eventAggregator.GetEvent<InfoPanelEvent>().Publish(CurrentProfile.Instance.Lang.GetMessageById("ErrorCopyReportToInstFolder"), false);
            }

            return resultbytes;
            
        }

        /// <summary>
        /// The copy runs first so that both the client notification and the saved record use the
        /// Reports path. The notification is sent before validation runs.
        /// </summary>
        private void ExecuteCommandExecute()
        {
            ReportBM.TDT.Blobdata = CopyFileToReportDirectory(ReportBM.TDT.Blobdata);
            if (!(string.IsNullOrEmpty(labelProxyHubAddress) || string.IsNullOrEmpty(webAddress)))
            {
                // The second entry is the blob as returned by the copy step; OnlyRelativeToReports
                // reduces it to a name relative to Reports when it lies there.
                SendNotificationToClientsAsync(new List<string> { webAddress, Encoding.ASCII.GetString(ReportBM.TDT.Blobdata) });
            }

            if (!ReportBM.ValidateData(type))
            {
                eventAggregator.GetEvent<InfoPanelEvent>().Publish(CurrentProfile.Instance.Lang.GetMessageById("datanotvalidated"), false);
                return;
            }

            // Busy is set before the asynchronous operation begins; one of the two posted
            // callbacks below moves it on.
            State = StateEnum.Busy;

            reportsService.BeginOperation<ReportFileBM, ReportFileTR>(
                type,
                ReportBM,
                (r) =>
                {
                    // A non-null result counts as success. The callback may run off the UI thread,
                    // so state and messages are changed only through synchronizationContext.Post.
                    if (reportsService.EndOperation<ReportFileBM, ReportFileTR>(r) != null)
                    {
                        synchronizationContext.Post(
                            s =>
                            {
                                State = StateEnum.Ready;

                                eventAggregator.GetEvent<InfoPanelEvent>().Publish(CurrentProfile.Instance.Lang.GetMessageById("datapublished"), false);

                                // After a successful save the record is also handed to the local
                                // reports service.
                                localService.AddAnItem(ReportBM);
                            },
                          null);
                    }
                    else
                    {
                        synchronizationContext.Post(
                            s =>
                            {
                                State = StateEnum.Edit;

                                eventAggregator.GetEvent<InfoPanelEvent>().Publish(CurrentProfile.Instance.Lang.GetMessageById("couldnotupdate"), false);
                            },
                          null);
                    }
                },
                null);
        }

        /// <summary>
        /// Goes back through the journal captured in OnNavigatedTo; does nothing if navigation
        /// never reached this view model.
        /// </summary>
        private void CancelCommandExecute()
        {
            if (navigationJournal != null)
            {
                navigationJournal.GoBack();
            }
        }

        /// <summary>
        /// Opens the file dialog in the Reports folder when that folder exists; if resolving the
        /// folder throws, a message is shown but the dialog still opens. A cancelled dialog leaves
        /// the blob untouched.
        /// </summary>
        private void SearchCommandExecute()
        {
            string fileName = string.Empty;
            string dirname = string.Empty;
            OpenFileDialog dialog = new OpenFileDialog();
            try
            {
                dirname = Path.Combine(Directory.GetParent(AssemlyLocator.AssemblyDirectory).FullName, "Reports");
                if (Directory.Exists(dirname))
                {
                    dialog.InitialDirectory = dirname;
                }
            }
            catch
            {
                eventAggregator.GetEvent<InfoPanelEvent>().Publish(CurrentProfile.Instance.Lang.GetMessageById("DriversFolderNotFound"), false);
            }

            if (dialog.ShowDialog() != true)
            {
                return;
            }
            try
            {
                // CheckFileExists is the dialog's setting, not a test of the file; when it is
                // false, fileName stays empty and the blob becomes an empty byte array.
                if (dialog.CheckFileExists)
                {
                    fileName = dialog.FileName;
                }
                ReportBM.TDT.Blobdata = Encoding.ASCII.GetBytes(fileName);
                // Raised by hand because writing into the blob does not go through the ReportBM
                // setter.
                OnPropertyChanged(nameof(ReportBM));
            }
            catch
            {
                eventAggregator.GetEvent<InfoPanelEvent>().Publish(CurrentProfile.Instance.Lang.GetMessageById("FileNotFound"), false);
            }
        }

        bool INavigationAware.IsNavigationTarget(NavigationContext navigationContext)
        {
            // A fresh instance with no record accepts any request; a loaded one is reused only for
            // the same FileName.
            if (ReportBM == null)
            {
                return true;
            }

            var id = (string)navigationContext.Parameters[ReportId];
            return (id != null) && (id == ReportBM.TDT.FileName);
        }

        void INavigationAware.OnNavigatedFrom(NavigationContext navigationContext)
        {
        }

        /// <summary>
        /// Scans the parameters of enabled installed printers and returns the first non-empty
        /// CTServiceLayer value, or null when none has one.
        /// </summary>
        private string GetLabelProxyAdress()
        {
            var temp = reportsService.GetItems<InstalledPrinterBM, InstalledPrinterTR>(new DbParameters(new BaseParameters()))
                .Where(k => k.TDT.IsEnabled)
                .ToList()
                .Select(k => k.Parameters)
                .ToList();
            foreach (List<PrinterParametersBM> item in temp)
            {
                foreach (PrinterParametersBM param in item)
                {
                    if (param.TDT.ParameterName == "CTServiceLayer" && !string.IsNullOrEmpty(param.TDT.NvarcharValue))
                    {
                        return param.TDT.NvarcharValue;
                    }
                }
            }
            return null;
        }

        private string GetWebAdress()
        {
            // Reads WebArrd from the first configuration record; it is used only when WebExtArrd
            // is empty.
            var temp = reportsService.GetItems<ConfigurationBM, ConfigurationTR>(new DbParameters(new BaseParameters())).FirstOrDefault().TDT.WebArrd;
            return temp;
        }

        private string GetWebExtAdress()
        {
            return reportsService.GetItems<ConfigurationBM, ConfigurationTR>(new DbParameters(new BaseParameters())).FirstOrDefault().TDT.WebExtArrd;
        }

        public ObservableCollection<SAPGroupModel> SelectedCrystalReports
        {
            get
            {
                return selectedCrystalReports;
            }

            set
            {
                SetProperty(ref selectedCrystalReports, value);
            }
        }

        /// <summary>
        /// Selecting an entry writes its Name into the record's FileName; a null selection leaves
        /// FileName as it is, and the setter raises no change notification.
        /// </summary>
        private SAPGroupModel crystalReport;

        public SAPGroupModel CrystalReport
        {
            get { return crystalReport; }
            set
            {
                crystalReport = value;
                if (value != null)
                    ReportBM.TDT.FileName = value.Name;
            }
        }

        /// <summary>
        /// Rebuilds the list with a leading placeholder entry, then adds one entry per key/value
        /// pair from the SAP service, with Description set to key and value joined by a space.
        /// </summary>
        private void GetCrystlReports()
        {
            CrystalReports = new ObservableCollection<SAPGroupModel>();
            crystalReports.Add(new SAPGroupModel { Name = "-666",Description="None"});

            var lst = sapService.GetCrystalReports();
            foreach (var item in lst)
            {

                crystalReports.Add(new SAPGroupModel { Name = item.Key, Description = item.Key + " " + item.Value });

            }

            // Publishes the list as a Description-to-Name map; ToDictionary throws if two entries
            // share a Description.
            StaticData.CrystalReports = crystalReports.Distinct().ToDictionary(i => i.Description, i => i.Name);
        }

        void INavigationAware.OnNavigatedTo(NavigationContext navigationContext)
        {
            var id = navigationContext.Parameters[ReportId];
            // The IsPDFDriver parameter is cast to string and compared case-insensitively with
            // "true".
            isPDFDriver = ((string)navigationContext.Parameters[IsPDFDriver]).Equals("true", StringComparison.CurrentCultureIgnoreCase);
            OnPropertyChanged(nameof(IsPDF));
            OnPropertyChanged(nameof(IsNotPDF));
            if (id != null)
            {
                // Loads the record by FileName and marks it as read from the source; the Crystal
                // list is loaded only when editing with the PDF driver.
                ReportBM = reportsService.GetItem<ReportFileBM, ReportFileTR>(new DbParameters(new BaseParameters { Name = "FileName", ParameterType = typeof(string), Value = id }));
                ReportBM.TDT.ObjectState = Core.Database.Enumerations.TRStateEnumeration.ReaderFromSource;

                UControlName = CurrentProfile.Instance.Lang.GetMessageById("EditReportFile");
                type = TransactionType.Update;
                if (isPDFDriver)
                {
                    GetCrystlReports();
                }
            }
            else
            {
                ReportBM = new ReportFileBM(reportsService.PassDbService(), new ReportFileTR());
                UControlName = CurrentProfile.Instance.Lang.GetMessageById("AddNewReportFile");
                type = TransactionType.Add;
            }
            OnPropertyChanged(nameof(KeyColumn));

            // The addresses are looked up on a worker thread, so a save started early may see them
            // still unset. The ext address wins, and the plain web address is used only when it is
            // empty.
            Task.Run(() =>
            {
                labelProxyHubAddress = GetLabelProxyAdress();
                webAddress = GetWebExtAdress();
                if (string.IsNullOrEmpty(webAddress))
                    webAddress = GetWebAdress();
            });

            // Kept for CancelCommandExecute.
            navigationJournal = navigationContext.NavigationService.Journal;
        }
    }
}
