using CylaLia.AppEngine.Plugins.PDCPlugin.Models;
using CylaLia.PDC.Data.Base;
using NLog;
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;

namespace CylaLia.PDC.Data.Model
{
    internal partial class QCPropertiesModel : INotifyPropertyChanged
    {

        #region QCPropertiesEvents

        private int QCTestDocEntry;
        private int _QCTestNumber;
        private string _QCTestRemarks;
        private bool _Update;
        private bool _IsEnableMltRslt;
        private static Logger logger;
        internal TimeRegistryEntry Parent { get; set; }

        public int QCTestNumber
        {
            get
            {
                return _QCTestNumber;
            }
            set
            {
                _QCTestNumber = value;
                OnPropertyChanged("QCTestNumber");
            }
        }

        public string QCTestRemarks
        {
            get
            {
                return _QCTestRemarks;
            }
            set
            {
                _QCTestRemarks = value;
                OnPropertyChanged("QCTestRemarks");
            }
        }

        private ObservableCollection<PropertyLine> _TestLines = new ObservableCollection<PropertyLine>();

        /// <summary>
        /// Replacing the whole collection raises a change notification, but changes made inside the
        /// current collection are reported by the collection itself.
        /// </summary>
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
        private ObservableCollection<PropertyLine> _ItemLines = new ObservableCollection<PropertyLine>();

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
        public bool Update
        {
            get { return _Update; }
            set
            {
                _Update = value;
                OnPropertyChanged("Update");
            }
        }

        public bool IsEnableMltRslt
        {
            get { return _IsEnableMltRslt; }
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
        public BaseCommand AddItemLine { get; set;}
        public BaseCommand RemoveTestLine { get; set; }
        public BaseCommand RemoveItemLine { get; set; }

        public CylaLia.AppEngine.Plugins.PDCPlugin.Models.Custom.UDFITems UDFItems { get; set; } = new CylaLia.AppEngine.Plugins.PDCPlugin.Models.Custom.UDFITems();
        #endregion

        #region Constructor
        public QCPropertiesModel(TimeRegistryEntry parent, int qcTestDocEntry)
        {
            // Any failure here is logged and swallowed, so the model can be left half built:
            // commands set but the test number, remarks or line collections empty.
            try
            {
                // Update and UpdateAs share CanUpdate, so both are enabled or disabled together.
                UpdateProperties = new BaseCommand(CanUpdate, ExecUpate);
                UpdateAs = new BaseCommand(CanUpdate, ExecUpateAs);
                Cancel = new BaseCommand(ExecCancel);
                Print = new BaseCommand(ExecPrint);
                AddTestLine = new BaseCommand(ExecAddTestLine);
                AddItemLine = new BaseCommand(ExecAddItemLine);
                RemoveTestLine = new BaseCommand(ExecRemoveTestLine);
                RemoveItemLine = new BaseCommand(ExecRemoveItemLine);
                Parent = parent;
                // Blocks on the async call with .Result, so a failed request surfaces as an
                // AggregateException and is logged from its inner exception.
                var qct = BaseModel.AppEngineClient.Commands.GetQCTest(qcTestDocEntry).Result;
                // The loaded record's DocEntry is kept rather than the argument passed in, so
                // later calls use the identifier the server returned.
                QCTestDocEntry = qct.DocEntry;
                QCTestNumber = qct.DocNum;
                QCTestRemarks = qct.U_Remarks;
                // Reads U_EnableMultiTestRes from the configuration table; the dynamic result is
                // expected to expose that column with its values in order.
                var isEnabledMulitTestresult = BaseModel.AppEngineClient.Commands.GetQueryResult<dynamic>(@"SELECT ""U_EnableMultiTestRes"" FROM ""@CT_PF_CONFIG""").Result;
                // Only a first value equal to "y", compared case-insensitively under the current
                // culture, turns multiple results on; "Y" counts, while "yes", "1" or any other
                // text leaves it off. A missing first value fails here, before InitLines runs.
                IsEnableMltRslt = isEnabledMulitTestresult.U_EnableMultiTestRes.First.Value.Equals("y", StringComparison.CurrentCultureIgnoreCase) ? true : false;
                InitLines();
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
            }
            catch (Exception ex)
            {
                logger.Log(LogLevel.Error, ex.Message, ex);
            }
        }
        #endregion
        #region QCProperiestDataInteraction
        /// <summary>
        /// The loaders run in a fixed order: lines first, then reasons and available references,
        /// and unblocking last, once every line is present. An AggregateException is logged and
        /// swallowed, but any other exception is logged and rethrown to the constructor.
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
            }
            catch (Exception ex)
            {
                logger.Log(LogLevel.Error, ex.Message, ex);
                throw;
            }
        }

        /// <summary>
        /// Clears BlockPassFailUpdate on every loaded line, so pass/fail updates are allowed only
        /// after loading finishes.
        /// </summary>
        private void UnblockTestAndItemLines()
        {
            foreach (var item in ItemLines)
            {
                item.BlockPassFailUpdate = false;
            }
            foreach (var item in TestLines)
            {
                item.BlockPassFailUpdate = false;
            }
        }

        #endregion
    }
}
