/*
 * Acts as a bindable view model for one QC test: its number, remarks, test and item property
 * lines, and a flag for multiple test results, with each settable property raising PropertyChanged
 * so bound views refresh. The constructor first creates the command objects, then fetches the test
 * and a configuration flag by blocking on the engine client's tasks, and finally fills the line
 * collections through InitLines. Any failure during construction is logged and not rethrown, so
 * the object can be returned only partly loaded.
 */
using CylaLia.AppEngine.Plugins.PDCPlugin.Models.Custom;
using CylaLia.PDC.Data.Base;
using NLog;
using System;
using System.Collections.ObjectModel;
using System.Windows.Controls;

namespace CylaLia.PDC.Data.Model
{
    partial class QCPropertiesModel : System.ComponentModel.INotifyPropertyChanged
    {
        internal TimeRegistryEntry Parent { get; set; } = null;
        /// <summary>
        /// Holds the DocEntry of the fetched test rather than the constructor argument, and stays 0
        /// if the fetch fails.
        /// </summary>
        int QCTestDocEntry = 0;

        int _QCTestNumber;
        public int QCTestNumber
        {
            get { return _QCTestNumber; }
            set
            {
                _QCTestNumber = value;
                OnPropertyChanged("QCTestNumber");

            }
        }

        string _QCTestRemarks;
        public string QCTestRemarks
        {
            get { return _QCTestRemarks; }
            set
            {
                _QCTestRemarks = value;
                OnPropertyChanged("QCTestRemarks");

            }
        }

        /// <summary>
        /// Starts as an empty collection, so bindings see an empty list rather than null before any
        /// lines load.
        /// </summary>
        ObservableCollection<PropertyLine> _TestLines = new ObservableCollection<PropertyLine>();
        public ObservableCollection<PropertyLine> TestLines
        {
            get
            {
                return _TestLines;
            }
            set
            {
                _TestLines = value;
                OnPropertyChanged("TestLines");

            }


        }

        ObservableCollection<PropertyLine> _ItemLines = new ObservableCollection<PropertyLine>();
        public ObservableCollection<PropertyLine> ItemLines
        {
            get
            {

                return _ItemLines;
            }
            set
            {
                _ItemLines = value;
                OnPropertyChanged("ItemLines");

            }
        }

        bool _Update;
        public bool Update
        {
            get
            {
                return _Update;
            }
            set
            {
                _Update = value;
                OnPropertyChanged("Update");
            }
        }


        /// <summary>
        /// Set once in the constructor from the configuration table; false by default and if the
        /// query fails.
        /// </summary>
        bool _IsEnableMltRslt = false;
        public bool IsEnableMltRslt
        {
            get
            {
                return _IsEnableMltRslt;
            }
            set
            {
                _IsEnableMltRslt = value;
                OnPropertyChanged("IsEnableMltRslt");
            }
        }

        public BaseCommand UpdateProperties { get; set; }
        public BaseCommand UpdateAs { get; set; }
        public BaseCommand Cancel { get; set; }

        public BaseCommand Print { get; set; }


        public BaseCommand AddTestLine { get; set; }
        public BaseCommand AddItemLine { get; set; }
        public BaseCommand RemoveTestLine { get; set; }
        public BaseCommand RemoveItemLine { get; set; }

        public UDFITems UDFItems { get; set; } = new UDFITems();

        public QCPropertiesModel(TimeRegistryEntry parent, int qcTestDocEntry)
        {
            try
            {

                // Commands are created before any remote call, so they are non-null even when
                // loading throws. UpdateProperties and UpdateAs share the same CanUpdate check.
                UpdateProperties = new BaseCommand(p => CanUpdate(p), p => ExecUpate(p));
                UpdateAs = new BaseCommand(p => CanUpdate(p), p => ExecUpateAs(p));
                Cancel = new BaseCommand(p => ExecCancel(p));
                Print = new BaseCommand(p => ExecPrint(p));

                AddTestLine = new BaseCommand(p => ExecAddTestLine(p));
                AddItemLine = new BaseCommand(p => ExecAddItemLine(p));

                RemoveTestLine = new BaseCommand(p => ExecRemoveTestLine(p));
                RemoveItemLine = new BaseCommand(p => ExecRemoveItemLine(p));

                Parent = parent;

                // Reading Result blocks until the task completes, and a failure surfaces as an
                // AggregateException that is handled below.
                var test = BaseModel.AppEngineClient.Commands.GetQCTest(qcTestDocEntry).Result;
                QCTestDocEntry = test.DocEntry;

                QCTestNumber = test.DocNum;
                QCTestRemarks = test.U_Remarks;


                // The dynamic result is read as a row set, and First takes only the first
                // configuration row.
                dynamic result = BaseModel.AppEngineClient.Commands.GetQueryResult<dynamic>("SELECT \"U_EnableMultiTestRes\" FROM \"@CT_PF_CONFIG\"").Result;
                // A case-insensitive match means "Y" or "y" both give true, while any other value
                // such as "N" gives false.
                IsEnableMltRslt = result.First.U_EnableMultiTestRes.Value.Equals("y", StringComparison.CurrentCultureIgnoreCase) ? true : false;

                InitLines();
            }
            catch (AggregateException agg)
            {
                // Logs the inner exception's message when one exists, since the wrapper's own
                // message says little about the cause.
                if (agg.InnerException != null) logger.LogException(LogLevel.Error, agg.InnerException.Message, agg.InnerException);
                else logger.LogException(LogLevel.Error, agg.Message, agg);
            }
            catch (Exception ex)
            {
                // The constructor still returns normally here, keeping whatever values were
                // assigned before the failure.
                logger.Log(LogLevel.Error, ex.Message, ex);
            }
        }


        /// <summary>
        /// Each line collection is loaded before the reasons and references, and the unblocking
        /// step runs last, after every load has finished.
        /// </summary>
        private void InitLines()
        {
            try
            {
                LoadTestLines();
                LoadItemLines();
                LoadReasons();
                LoadTestAvailableReferences();
                LoadItemAvailableReference();
                UnblockTestAndItemLines();
            }
            catch (AggregateException agg)
            {
                if (agg.InnerException != null) logger.LogException(LogLevel.Error, agg.InnerException.Message, agg.InnerException);
                else logger.LogException(LogLevel.Error, agg.Message, agg);
            }
            catch (Exception ex)
            {
                logger.Log(LogLevel.Error, ex.Message, ex);
                // Rethrown exceptions reach the constructor's handler and are logged a second time
                // there. An AggregateException is logged only and does not stop construction.
                throw;
            }

        }


        /// <summary>
        /// Clears BlockPassFailUpdate on every item line and test line, and is called only after
        /// all loading in InitLines has completed.
        /// </summary>
        private void UnblockTestAndItemLines()
        {

            foreach (PropertyLine line in ItemLines)
                line.BlockPassFailUpdate = false;

            foreach (PropertyLine line in TestLines)
                line.BlockPassFailUpdate = false;
        }
    }
}
