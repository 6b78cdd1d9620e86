/*
 * Defines an operation time recording document that owns three child row collections: lines,
 * employee time records and reasons. The constructor registers each collection under a string key
 * and maps its table name to that key. Deleting a line row also deletes every reason row whose
 * base line matches the deleted line's number. Two properties raise change events, and Init loads
 * the company dimension settings for the lines grid.
 */
using CylaLia.ProcessForce.API.Core;
using System;
using CylaLia.Core.DI.Database;
using CylaLia.ProcessForce.API.Enumerators;
using CylaLia.Core.DI;
using CylaLia.ProcessForce.API.Documents.DistributionRules;
using CylaLia.ProcessForce.API.Configuration;
using System.Collections.Generic;
using CylaLia.Core.DI.Attributes;

namespace CylaLia.ProcessForce.API.Documents.OperationTimeRecording
{
    partial class OperationTimeRecording : UDOBean, IOperationTimeRecording
    {
        /// <summary>
        /// These delegates back the custom add and remove accessors of U_BaseCodeChanged and
        /// U_JrnlRemarkChanged, and the property setters invoke them directly.
        /// </summary>
        private EventHandler baseCodeHandlers;
        private EventHandler jrnlRemarkHandlers;


        #region Field
        private string _handwrtten = string.Empty;
        private string _canceled = string.Empty;
        private string _object = string.Empty;
        private string _transfered = string.Empty;
        private string _status = string.Empty;
        /// <summary>
        /// The date fields default to midnight of the construction day and the time fields to the
        /// construction moment, so a new document carries when it was created in memory.
        /// </summary>
        private DateTime _createDate = DateTime.Today;
        private DateTime _createTime = DateTime.Now;
        private DateTime _updateDate = DateTime.Today;
        private DateTime _updateTime = DateTime.Now;
        private string _dataSource = string.Empty;
        private string _u_PFVersion = string.Empty;
        private string _u_PFDBVersion = string.Empty;
        private DateTime _u_DocDate = DateTime.Today;
        private string _u_Remarks = string.Empty;
        private YesNoType _u_Closed = YesNoType.No;
        private YesNoType _u_Backflushed = YesNoType.No;
        private string _u_Ref2 = string.Empty;
        private DateTime _u_PostingDate = DateTime.Today;
        private string _u_JrnlRemark = string.Empty;
        private string _U_BaseCode = string.Empty;

        #endregion

        #region Event
        public event EventHandler U_JrnlRemarkChanged
        {
            add { jrnlRemarkHandlers += value; }
            remove { jrnlRemarkHandlers -= value; }
        }
        /// <summary>
        /// The setter raises U_JrnlRemarkChanged only when the value actually changes and
        /// RaiseEvents is true. Handlers run after the field is updated, so they read the new
        /// value, and assigning the same text raises nothing.
        /// </summary>
        public string U_JrnlRemark
        {
            get { return _u_JrnlRemark; }
            set
            {
                if (_u_JrnlRemark != value)
                {
                    _u_JrnlRemark = value;
                    if (jrnlRemarkHandlers != null && RaiseEvents)
                    {
                        jrnlRemarkHandlers(this, EventArgs.Empty);
                    }
                }
            }
        }
        public event EventHandler U_BaseCodeChanged
        {
            add { baseCodeHandlers += value; }
            remove { baseCodeHandlers -= value; }
        }
        /// <summary>
        /// This property follows the same rule as U_JrnlRemark: the event is raised only on a real
        /// change and only while RaiseEvents is true.
        /// </summary>
        public string U_BaseCode
        {
            get { return _U_BaseCode; }
            set
            {
                if (_U_BaseCode != value)
                {
                    _U_BaseCode = value;
                    if (baseCodeHandlers != null && RaiseEvents)
                    {
                        baseCodeHandlers(this, EventArgs.Empty);
                    }
                }
            }
        }
        #endregion

        /// <summary>
        /// Each child accessor reads the collection registered under its key in the constructor.
        /// The setter casts with as, so a value that is not a ChildBeans stores null.
        /// </summary>
        public IOperationTimeRecordingLines Lines
        {
            get { return Childs["lines"].CurrentChild as IOperationTimeRecordingLines; }
            set { Childs["lines"].CurrentChild = value as ChildBeans; }
        }
        public IOperationTimeRecordingReasons Reasons
        {
            get { return Childs["REASONS"].CurrentChild as IOperationTimeRecordingReasons; }
            set { Childs["REASONS"].CurrentChild = value as ChildBeans; }
        }
        public IOperationTimeRecordingEmployeeTimeRecords EmployeeTimeRecords
        {
            get { return Childs["EmplTmeRec"].CurrentChild as IOperationTimeRecordingEmployeeTimeRecords; }
            set { Childs["EmplTmeRec"].CurrentChild = value as ChildBeans; }
        }
        private bool WasTransaction { get; set; }

        public OperationTimeRecording()
        {
            DocumentType = UDOTypes.Document;
            // Childs is keyed by the short names, and ChildDictionary maps each table name to one
            // of those keys.
            Childs = new Dictionary<string, ChildBeans>();
            ChildDictionary = new Dictionary<string, string>();

            var lines = new OperationTimeRecordingLines(true, this);
            Childs.Add("lines", lines);
            Childs.Add("EmplTmeRec", new OperationTimeRecordingEmployeeTimeRecords(true, this));
            Childs.Add("REASONS", new OperationTimeRecordingReasons(true, this));
            ChildDictionary.Add("CT_PF_OTR1", "lines");
            ChildDictionary.Add("CT_PF_OTR2", "EmplTmeRec");
            ChildDictionary.Add("CT_PF_OTR3", "REASONS");
            UDOCode = "CT_PF_OperTimeRec";
            TableName = "CT_PF_OOTR";
            List_DynamicFields = new Dictionary<string, string>();
            BeforeDeleteRow += OperationTimeRecording_BeforeDeleteRow;
        }

        /// <summary>
        /// The deletion is never cancelled. For a lines row, the handler moves Lines to that row,
        /// reads its U_LineNum and removes the matching reasons. This leaves the current row of
        /// Lines on the deleted row.
        /// </summary>
        void OperationTimeRecording_BeforeDeleteRow(UdoEventArguments e, out bool canel)
        {
            canel = false;
            // A lines row is matched either by its table name or by its key, matching the pairs
            // registered in ChildDictionary.
            if (e.ObjectName == "CT_PF_OTR1" || e.ObjectName == "lines")
            {
                Lines.SetCurrentLine(e.RowNumber);
                var ct_PF_OOPRLine = Lines.U_LineNum;
                RemoveRelatedReasons(ct_PF_OOPRLine);
            }
        }

        private void RemoveRelatedReasons(int U_LineNum)
        {
            // The positions are collected before any deletion, so the loop's Count and indices
            // stay stable. The loop ends with Reasons positioned on its last row.
            List<int> itemsToRemove = new List<int>();
            for (int i = 0; i < Reasons.Count; i++)
            {
                Reasons.SetCurrentLine(i);
                if (Reasons.U_BaseLine == U_LineNum)
                {
                    itemsToRemove.Add(i);
                }
            }
            // Rows are deleted from the highest position down. For matches at 1 and 3, deleting 1
            // first would shift the old row 3 to position 2, and the second delete would remove
            // the wrong row.
            itemsToRemove.Reverse();
            foreach (int item in itemsToRemove)
            {
                Reasons.DelRowAtPos(item);
            }
        }
        #region Dimentions List
        public Dictionary<string, IDimensions> DimensionsParams
        {
            get
            {
                return dimensionsParams;
            }
        }
        private void AddDimensionsParams()
        {
            // Each of the five dimension entries gets its grid column's CFL code, and the UDS
            // column gets its own IDs. The result is stored only under "lines", so only the lines
            // grid receives dimension parameters.
            var settings = CompanySettingsManager.GetSettings<DimmensionsCompanySettings>(this.Token);
            var dims = settings.Dimensions;
            dims.DimensionsList[1].MatrixColumnCFLCode = "CFL_Dim1";
            dims.DimensionsList[2].MatrixColumnCFLCode = "CFL_Dim2";
            dims.DimensionsList[3].MatrixColumnCFLCode = "CFL_Dim3";
            dims.DimensionsList[4].MatrixColumnCFLCode = "CFL_Dim4";
            dims.DimensionsList[5].MatrixColumnCFLCode = "CFL_Dim5";
            dims.UDSColumn.MatrixColumnUDSUID = "OcrCodeIDS";
            dims.UDSColumn.MatrixColumnCFLCode = "CFLOcrCodeI";

            dimensionsParams = new Dictionary<string, IDimensions>()
            {
                {"lines",dims}
            };
        }
        #endregion

        public override void Init()
        {
            // Base initialisation runs first, and then DimensionsParams is filled from the company
            // settings read at that time.
            base.Init();
            AddDimensionsParams();
        }
    }
}
