using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using CylaLia.PDC.Data.Base;
using CylaLia.PDC.Data.Configurations;
using CylaLia.PDC.Data.Model.PickAndPack;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.WeightProcess;

namespace CylaLia.PDC.Data.Model.Weighting
{
    /// <summary>
    /// The weighing wizard of one manufacturing order's resource line: its weight document (@CT_PF_OWDC, made
    /// here or continued), the issue manager whose materials are weighed out, and the scale's readings. The
    /// wizard window binds it.
    /// </summary>
    public class WeightingManager : INotifyPropertyChanged
    {
        private static NLog.Logger logger = NLog.LogManager.GetCurrentClassLogger();

        public WeightingManager()
        {
            Lines = new ObservableCollection<WeightDocumentLine>();
            Cancel = new BaseCommand(ExecCancel);
        }

        public string OprCode { get; set; }

        private IssuePickManager _IssuePickManager;

        /// <summary>
        /// The materials to weigh; the manager is told it is driven by this wizard and for which operation.
        /// </summary>
        public IssuePickManager IssuePickManager
        {
            get { return _IssuePickManager; }
            set
            {
                _IssuePickManager = value;
                if (value != null)
                {
                    value.WeightingManager = this;
                    value.OprCode = OprCode;
                }
                OnPropertyChanged("IssuePickManager");
            }
        }

        private WeightingDocument _SelectedDocument;

        public WeightingDocument SelectedDocument
        {
            get { return _SelectedDocument; }
            set { _SelectedDocument = value; OnPropertyChanged("SelectedDocument"); }
        }

        /// <summary>
        /// The weight document as the plug-in holds it (its lines are the weighings made).
        /// </summary>
        public WeightDocument Document { get; private set; }

        public ObservableCollection<WeightDocumentLine> Lines { get; private set; }

        private WeightDocumentStatus _Status;

        public WeightDocumentStatus Status
        {
            get { return _Status; }
            set { _Status = value; OnPropertyChanged("Status"); }
        }

        private string _SelectedScale;

        /// <summary>
        /// The scale the weights are read from; none until a scale is connected.
        /// </summary>
        public string SelectedScale
        {
            get { return _SelectedScale; }
            set { _SelectedScale = value; OnPropertyChanged("SelectedScale"); }
        }

        private double _NetWeight;

        public double NetWeight
        {
            get { return _NetWeight; }
            set { _NetWeight = value; OnPropertyChanged("NetWeight"); }
        }

        private double _Tolerance;

        public double Tolerance
        {
            get { return _Tolerance; }
            set { _Tolerance = value; OnPropertyChanged("Tolerance"); }
        }

        public BaseCommand Cancel { get; set; }

        /// <summary>
        /// Connects to the scales' hub. No part here holds the hub or names it: the scale is a device the
        /// terminal has no stand-in for, so no scale is connected (SelectedScale stays empty and the batch
        /// selector's "weight from balance" stays disabled).
        /// </summary>
        public void ConnectToHub()
        {
            SelectedScale = null;
            NetWeight = 0;
            logger.Info("No scale hub is configured; weighing runs without a scale.");
        }

        /// <summary>
        /// Makes a new weight document (status started) for the order's resource line, for this terminal and
        /// employee.
        /// </summary>
        public void CreateDocument(int morEntry, int morNum, string baseItemCode, string oprCode, int rscLine)
        {
            var document = new WeightDocument
            {
                U_MorEntry = morEntry,
                U_BaseRscLineNum = rscLine,
                U_EmpID = BaseModel.EmployeeID,
                U_TerminalID = HardwareKey.GetNewUniqueId(),
                U_Status = CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.WeightDocumentStatus.Started,
                Lines = new System.Collections.Generic.List<WeightDocumentLine>()
            };
            Document = BaseModel.AppEngineClient.Commands.CreateWeightDocument(document).Result;
            SelectedDocument = new WeightingDocument
            {
                DocEntry = Document.DocEntry,
                DocNum = Document.DocNum,
                MorEntry = morEntry,
                MorNum = morNum,
                BaseItemCode = baseItemCode,
                BaseRscLine = rscLine,
                OprCode = oprCode,
                TerminalID = document.U_TerminalID,
                RscCode = IssuePickManager?.RscCode,
                U_Status = "In Progress",
                CreateDate = DateTime.Now
            };
        }

        /// <summary>
        /// Continues the weight document with this entry.
        /// </summary>
        public void CreateDocument(int docEntry)
        {
            Document = BaseModel.AppEngineClient.Commands.GetWeightDocument(docEntry).Result;
            SelectedDocument = new WeightingDocument
            {
                DocEntry = Document.DocEntry,
                DocNum = Document.DocNum,
                MorEntry = Document.U_MorEntry ?? 0,
                BaseRscLine = Document.U_BaseRscLineNum ?? 0,
                OprCode = OprCode,
                TerminalID = Document.U_TerminalID,
                RscCode = IssuePickManager?.RscCode,
                U_Status = Document.U_Status == CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.WeightDocumentStatus.Started ? "In Progress" : "Finished"
            };
        }

        /// <summary>
        /// Starts the wizard on the document: its active lines (what was weighed already) and the first step.
        /// </summary>
        public void Initialize()
        {
            Lines = new ObservableCollection<WeightDocumentLine>((Document?.Lines ?? new System.Collections.Generic.List<WeightDocumentLine>())
                .Where(p => p.U_LineStatus != CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.WeightDocumentLineStatus.Removed));
            OnPropertyChanged("Lines");
            Status = WeightDocumentStatus.Created;
        }

        /// <summary>
        /// Drops the weighing in progress: the picked material and batch are cleared and the wizard goes back to
        /// its first step.
        /// </summary>
        private void ExecCancel(object param)
        {
            if (IssuePickManager != null)
            {
                IssuePickManager.SelectedItem = null;
                IssuePickManager.SelectedBatch = null;
            }
            Status = WeightDocumentStatus.Created;
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public void OnPropertyChanged(string name)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
        }
    }
}
