/*
 * Backs the reports list screen, keeping one observable collection of report records that every
 * load, refresh and delete changes. Construction starts an asynchronous database read whose
 * results are posted to the captured synchronization context. Arriving at the view reloads the
 * list synchronously, and refresh only appends new records. The edit command works out whether the
 * record's printer prints through PDF and navigates to the edit view with the file name and that
 * flag. The manage command navigates to the manager view.
 */
namespace CylaLia.LabelPrinting.Manager.Reports.ViewModels
{
    using CylaLia.LabelPrinting.API.Models;
    using CylaLia.LabelPrinting.Core;
    using CylaLia.LabelPrinting.Core.Database.DataStructure;
    using CylaLia.LabelPrinting.Core.Database.Models;
    using CylaLia.LabelPrinting.Manager.Infrastructure;
    using CylaLia.LabelPrinting.Manager.Reports.Models;
    using CylaLia.LabelPrinting.Manager.Services;
    using Microsoft.Practices.Prism.Commands;
    using Microsoft.Practices.Prism.Interactivity.InteractionRequest;
    using Microsoft.Practices.Prism.Mvvm;
    using Microsoft.Practices.Prism.PubSubEvents;
    using Microsoft.Practices.Prism.Regions;
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.ComponentModel.Composition;
    using System.Linq;
    using System.Threading;
    using System.Windows.Input;

    [Export]
    public class ReportsViewModel : BindableBase, INavigationAware
    {
        /// <summary>
        /// These are view names and navigation parameter keys; the edit and manager names become
        /// relative URIs in the main content region.
        /// </summary>
        private const string PrinterTypesView = "ReportsView";
        private const string EditReportView = "EditReportView";
        private const string ManageView = "ReportManagerView";
        private const string ReportId = "ReportId";
        private const string IsPDFDriver = "IsPDFDriver";
        private readonly IRegionManager regionManager;
        /// <summary>
        /// This context is captured on the constructing thread, so collection changes made from
        /// asynchronous callbacks run there.
        /// </summary>
        private readonly SynchronizationContext synchronizationContext;
        private ObservableCollection<ReportFileTR> reportFiles;
        private readonly IDatabaseService reportsService;
        private readonly IReportsService localService;
        private readonly ISAPService sapService;

        private readonly DelegateCommand<ReportFileTR> editcommand;

        private readonly DelegateCommand<object> managereportscommand;
        private readonly DelegateCommand refreshcommand;
        private readonly DelegateCommand removeemptycommand;
        private bool removedAllEmpty;
        private readonly IEventAggregator eventAggregator;

        public InteractionRequest<Confirmation> ConfirmationRequest { get; private set; }

        [ImportingConstructor]
        public ReportsViewModel(ISAPService sapService, IDatabaseService reportService, IRegionManager regionManager, IEventAggregator eventAggregator, IReportsService localService)
        {
            this.localService = localService;
            this.sapService = sapService;
            ConfirmationRequest = new InteractionRequest<Confirmation>();
            this.eventAggregator = eventAggregator;
            // With no current context, the fallback's Post queues callbacks on the thread pool
            // rather than on a UI thread.
            synchronizationContext = SynchronizationContext.Current ?? new SynchronizationContext();

            editcommand = new DelegateCommand<ReportFileTR>(EditCommandExecute);
            managereportscommand = new DelegateCommand<object>(ManageReportsCommandExecute);
            refreshcommand = new DelegateCommand(RefreshCommandExecute);
            removeemptycommand = new DelegateCommand(RemoveEmptyExecute);
            reportFiles = new ObservableCollection<ReportFileTR>();

            reportsService = reportService;
            this.regionManager = regionManager;

            RemovedAllEmpty = false;
            // This call comes last because it reads reportsService, and since the load finishes
            // later, ReportFiles starts out empty.
            GetReports();
        }

        /// <summary>
        /// Fetches all report records asynchronously, then on the captured context deletes each one
        /// whose blob is null or shorter than 10 bytes and drops it from the list.
        /// </summary>
        private void RemoveEmptyExecute()
        {
            reportsService.BeginGetRawItems<ReportFileBM, ReportFileTR>((r) =>
            {
                var reports = reportsService.EndGetItems<ReportFileBM, ReportFileTR>(r);
                synchronizationContext.Post((s) =>
                {
                    foreach (var c in reports)
                    {
                        // Example: a 4-byte blob qualifies, but a 10-byte blob is kept.
                        if (c.TDT.Blobdata == null || c.TDT.Blobdata.Length < 10)
                        {
                            var dbService = reportsService.PassDbService();
                            // A fresh record in the stored state, the state the database service
                            // deletes a record in, carries the key fields (printer and template
                            // code) and the file name that a delete's validation asks for, so the
                            // delete targets that row alone.
                            var tdt = new ReportFileTR
                            {
                                PrinterCode = c.TDT.PrinterCode,
                                TemplateCode = c.TDT.TemplateCode,
                                FileName = c.TDT.FileName,
                                ObjectState = Core.Database.Enumerations.TRStateEnumeration.ReaderFromSource
                            };

                            var bm = new ReportFileBM(dbService, tdt);
                            try
                            {
                                // Removal comes before the delete and exceptions are swallowed, so
                                // a row whose delete throws stays out of the list until the next
                                // reload, and the loop moves on to the next record.
                                reportFiles.Remove(c.TDT);
                                bm.Delete();
                            }
                            catch (Exception)
                            {
                            }
                        }
                    }
                }, null);
            }, null);
        }

        public ObservableCollection<ReportFileTR> ReportFiles
        {
            get { return reportFiles; }
        }

        public ICommand EditCommand
        {
            get { return editcommand; }
        }

        public ICommand ManageReportsCommand
        {
            get { return managereportscommand; }
        }

        public ICommand RefreshCommand
        {
            get { return refreshcommand; }
        }

        public ICommand RemoveEmptyCommand
        {
            get { return removeemptycommand; }
        }

        public bool RemovedAllEmpty
        {
            get { return removedAllEmpty; }
            set { removedAllEmpty = value; }
        }

        /// <summary>
        /// Loads every report record without blocking: the End call runs inside the Begin callback,
        /// and the clear and refill happen only inside the posted delegate, on the captured
        /// context.
        /// </summary>
        private void GetReports()
        {
            reportsService.BeginGetRawItems<ReportFileBM, ReportFileTR>((r) =>
            {
                var reports = reportsService.EndGetItems<ReportFileBM, ReportFileTR>(r);
                synchronizationContext.Post((s) =>
                {
                    reportFiles.Clear();
                    foreach (var c in reports)
                    {
                        // Blobs under 10 bytes are set to null on the record itself, so converters
                        // bound to the blob receive null.
                        if (c.TDT.Blobdata == null || c.TDT.Blobdata.Length < 10)
                        {
                            c.TDT.Blobdata = null;
                        }

                        reportFiles.Add(c.TDT);
                    }
                }, null);
            }, null);
        }

        /// <summary>
        /// Returns true when the printer's installed entry has a PrintUsingPDF parameter with
        /// IntValue 1, or when its printer type's driver name ends in PDFDriver.dll. Otherwise it
        /// returns false.
        /// </summary>
        private bool IsPrinterPDFType(string printerCode)
        {
            try
            {
                // Every installed printer and every printer type is loaded on each call and then
                // filtered in memory.
                var installedPrinters = reportsService.GetItems<InstalledPrinterBM, InstalledPrinterTR>(new Core.Database.DataStructure.DbParameters());
                // With no match, installedPrinter is null and the next line throws, which the
                // catch turns into false.
                var installedPrinter = installedPrinters.Where(k => k.TDT.PrinterCode.Equals(printerCode, StringComparison.OrdinalIgnoreCase)).FirstOrDefault();

                var parameter = installedPrinter.Parameters.Where(k => k.TDT.ParameterName.Equals("PrintUsingPDF", StringComparison.CurrentCultureIgnoreCase)).FirstOrDefault();

                if (parameter != null && parameter.TDT.IntValue == 1)
                {
                    return true;
                }

                var installedModels = reportsService.GetItems<PrinterTypeBM, PrinterTypeTR>(new Core.Database.DataStructure.DbParameters());
                var printerType = installedModels.Where(k => k.TDT.PrinterTypeCode.Equals(installedPrinter.TDT.PrinterType)).FirstOrDefault();

                if (printerType != null && printerType.TDT.PrinterDriverName.ToString().EndsWith("PDFDriver.dll", StringComparison.CurrentCultureIgnoreCase))
                {
                    return true;
                }

                return false;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// A null record is ignored; otherwise the PDF check runs synchronously before navigation.
        /// </summary>
        private void EditCommandExecute(ReportFileTR TDT)
        {
            if (TDT == null)
            {
                return;
            }
            var isPDFPrinter = IsPrinterPDFType(TDT?.PrinterCode);

            var navigationParam = new NavigationParameters()
            {
                { ReportId, TDT.FileName },
                { IsPDFDriver, isPDFPrinter },
            };

            // The parameters' string form is appended to the view name, so the edit view gets
            // ReportId (the file name) and IsPDFDriver from the URI query.
            regionManager.RequestNavigate("MainContentRegion", new Uri($"{EditReportView}{navigationParam}", UriKind.Relative));
        }

        /// <summary>
        /// Reads records synchronously and appends only those whose template and printer code pair
        /// is not listed yet; existing rows are neither updated nor removed. Example: with (T1,P1)
        /// listed, fetching (T1,P1) and (T2,P1) appends only (T2,P1).
        /// </summary>
        private void RefreshCommandExecute()
        {
            ObservableCollection<ReportFileTR> newItems = new ObservableCollection<ReportFileTR>(reportsService.GetItems<ReportFileBM, ReportFileTR>(new DbParameters()).Select(c => c.TDT));
            foreach (var item in newItems)
            {
                if (!reportFiles.Any(c => c.TemplateCode == item.TemplateCode && c.PrinterCode == item.PrinterCode))
                {
                    reportFiles.Add(item);
                }
            }
        }

        private void ManageReportsCommandExecute(object ignore)
        {
            regionManager.RequestNavigate("MainContentRegion", new Uri($"{ManageView}", UriKind.Relative));
        }

        #region INavigationAware

        /// <summary>
        /// Returning true lets the region reuse this instance for every navigation to the view.
        /// </summary>
        public bool IsNavigationTarget(NavigationContext navigationContext)
        {
            return true;
        }

        public void OnNavigatedFrom(NavigationContext navigationContext)
        {
        }

        /// <summary>
        /// Reloads synchronously on each arrival and replaces the list, while a null result leaves
        /// the current rows in place.
        /// </summary>
        public void OnNavigatedTo(NavigationContext navigationContext)
        {
            var items = reportsService.GetItems<ReportFileBM, ReportFileTR>(new DbParameters());
            if (items != null)
            {
                ReportFiles.Clear();
                foreach (var item in items)
                {
                    ReportFiles.Add(item.TDT);
                }
            }
        }

        #endregion INavigationAware
    }
}
