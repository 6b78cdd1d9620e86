/*
 * Builds an adjustment document that owns three child collections: lines, employee time records
 * and reasons. Each collection is registered under a key and mapped from its child table name.
 * CreateAdjustmentFromOperationTimeRecordings loads an operation time recording by DocEntry and
 * clears this document down to one reset line. It then copies the base's filled lines, followed by
 * the employee time rows and reasons whose base line was copied, remapping each base line number
 * to the adjustment's own line number. A row-deletion handler keeps reasons consistent by removing
 * those tied to a deleted line. Init adds dimension parameters for the lines matrix.
 */
using CylaLia.Core.Connection;
using CylaLia.Core.DI.Database;
using CylaLia.ProcessForce.API.Configuration;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Core.Factory;
using CylaLia.ProcessForce.API.Documents.DistributionRules;
using CylaLia.ProcessForce.API.Documents.ManufacturingOrder;
using CylaLia.ProcessForce.API.Documents.OperationTimeRecording;
using System;
using System.Collections.Generic;
using System.Linq;
namespace CylaLia.ProcessForce.API.Documents.OperationTimeRecordingAdjustment
{
    internal partial class OperationTimeRecordingAdjustment : UDOBean, IOperationTimeRecordingAdjustment
    {
        /// <summary>
        /// Reads and writes go through the "lines" entry of Childs; the setter uses an as cast, so
        /// assigning something that is not a ChildBeans stores null.
        /// </summary>
        public IOperationTimeRecordingAdjustmentLines Lines
        {
            get { return Childs["lines"].CurrentChild as IOperationTimeRecordingAdjustmentLines; }
            set { Childs["lines"].CurrentChild = value as ChildBeans; }
        }

        public IOperationTimeRecordingAdjustmentEmployeesTimeRecordings EmployeeTimeRecords
        {
            get { return Childs["EmplTmeRec"].CurrentChild as IOperationTimeRecordingAdjustmentEmployeesTimeRecordings; }
            set { Childs["EmplTmeRec"].CurrentChild = value as ChildBeans; }
        }

        public IOperationTimeRecordingAdjustmentReasons Reasons
        {
            get { return Childs["Reasons"].CurrentChild as IOperationTimeRecordingAdjustmentReasons; }
            set { Childs["Reasons"].CurrentChild = value as ChildBeans; }
        }
        private Boolean WasTransaction { get; set; }
        private String _handwrtten = String.Empty;
        private String _canceled = String.Empty;
        private String _object = String.Empty;
        private String _transfered = String.Empty;
        private String _status = String.Empty;
        private DateTime _createDate = DateTime.Today;
        private DateTime _createTime = DateTime.Now;
        private DateTime _updateDate = DateTime.Today;
        private DateTime _updateTime = DateTime.Now;
        private String _dataSource = String.Empty;
        private String _u_PFVersion = String.Empty;
        private String _u_PFDBVersion = String.Empty;
        private DateTime _u_DocDate = DateTime.Today;
        private String _u_Remarks = String.Empty;
        private String _u_BaseType = String.Empty;
        private ProcessForce.API.Enumerators.YesNoType _u_Closed = ProcessForce.API.Enumerators.YesNoType.No;
        private ProcessForce.API.Enumerators.YesNoType _u_Backflushed = ProcessForce.API.Enumerators.YesNoType.No;
        private String _u_Ref2 = String.Empty;
        private DateTime _u_PostingDate = DateTime.Today;
        private String _u_JrnlRemark = String.Empty;
        private List<IManufacturingOrder> documentsToUpdate = new List<IManufacturingOrder>();

        private Dictionary<string, UDOBean> temp = new Dictionary<string, UDOBean>();
        /// <summary>
        /// Constructor of the OperationTimeRecordingAdjustment document bean.
        /// </summary>
        public OperationTimeRecordingAdjustment()
        {
            // Childs holds the child collections by key, and ChildDictionary maps each child table
            // name to that key; the delete handler accepts either name for the lines.
            this.DocumentType = ProcessForce.API.Core.UDOTypes.Document;

            this.Childs = new Dictionary<String, ChildBeans>();
            this.ChildDictionary = new Dictionary<string, string>();

            OperationTimeRecordingAdjustmentLines lines = new OperationTimeRecordingAdjustmentLines(true, this);
            this.Childs.Add("lines", lines);
            this.ChildDictionary.Add("CT_PF_ATR1", "lines");

            this.Childs.Add("EmplTmeRec", new OperationTimeRecordingAdjustmentemployeesTimeRecordings(true, this));
            this.ChildDictionary.Add("CT_PF_ATR2", "EmplTmeRec");

            this.Childs.Add("Reasons", new OperationTimeRecordingAdjustmentReasons(true, this));
            this.ChildDictionary.Add("CT_PF_ATR3", "Reasons");


            this.UDOCode = "CT_PF_OperTRecAdj";
            this.TableName = "CT_PF_OATR";
            this.List_DynamicFields = new Dictionary<string, string>();
            this.BeforeDeleteRow += new BeforeRowDeleted_del(OperationTimeRecording_BeforeDeleteRow);
        }


        /// <summary>
        /// The cancel flag is always left false, so deletion is never blocked here. For a line row,
        /// the handler moves the Lines cursor to the row being deleted, reads its U_LineNum and
        /// removes every reason whose U_BaseLine matches it.
        /// </summary>
        void OperationTimeRecording_BeforeDeleteRow(UdoEventArguments e, out Boolean canel)
        {
            canel = false;
            if (e.ObjectName == "CT_PF_ATR1" || e.ObjectName == "lines")
            {
                this.Lines.SetCurrentLine(e.RowNumber);
                int U_LineNum = ((IOperationTimeRecordingAdjustmentLines)this.Lines).U_LineNum;
                RemoveRelatedReasons(U_LineNum);
            }
        }

        /// <summary>
        /// Matching indexes are collected in a first pass because deleting while scanning would
        /// shift the rows still to be visited.
        /// </summary>
        void RemoveRelatedReasons(int U_LineNum)
        {
            List<int> removed = new List<int>();
            for (int i = 0; i < this.Reasons.Count; i++)
            {
                this.Reasons.SetCurrentLine(i);
                if (this.Reasons.U_BaseLine == U_LineNum)
                {
                    removed.Add(i);
                }
            }
            // Deleting from the highest index down keeps the remaining indexes valid. For example,
            // with matches at 1 and 3, deleting 3 first leaves row 1 in place. Deleting 1 first
            // would move the old row 3 to position 2.
            removed.Reverse();
            foreach (int index in removed)
                this.Reasons.DelRowAtPos(index);
        }

        /// <summary>
        /// base.Init runs first, then the dimension parameters are added on top of it.
        /// </summary>
        public override void Init()
        {
            base.Init();
            this.AddDimensionsParams();
        }

        private void AddDimensionsParams()
        {
            // Settings are loaded per Token, and entries at indexes 1 to 5 of DimensionsList must
            // exist for the assignments below.
            var dimmensionsSettings = ProcessForce.API.Configuration.CompanySettingsManager.GetSettings<DimmensionsCompanySettings>(Token);

            var dimensions = dimmensionsSettings.Dimensions;
            dimensions.DimensionsList[1].MatrixColumnCFLCode = "CFL_Dim1";
            dimensions.DimensionsList[2].MatrixColumnCFLCode = "CFL_Dim2";
            dimensions.DimensionsList[3].MatrixColumnCFLCode = "CFL_Dim3";
            dimensions.DimensionsList[4].MatrixColumnCFLCode = "CFL_Dim4";
            dimensions.DimensionsList[5].MatrixColumnCFLCode = "CFL_Dim5";
            dimensions.UDSColumn.MatrixColumnUDSUID = "OcrCodeIDS";
            dimensions.UDSColumn.MatrixColumnCFLCode = "CFLOcrCodeI";
            // Only the "lines" child receives dimension parameters; the other two children get
            // none.
            dimensionsParams = new Dictionary<string, IDimensions>
            {
                {"lines",dimensions }
            };
        }
        /// <summary>
        /// Employee rows and reasons are deleted from the end backwards so positions stay valid.
        /// The lines loop stops at index 1, so the first line row is kept and reset instead of
        /// removed.
        /// </summary>
        void ClearAllRows()
        {
            for (var i = this.EmployeeTimeRecords.Count - 1; i >= 0; i--)
            {
                this.EmployeeTimeRecords.DelRowAtPos(i);
            }
            for (var i = this.Reasons.Count - 1; i >= 0; i--)
            {
                this.Reasons.DelRowAtPos(i);
            }
            if (this.Lines.Count > 0)
            {
                for (var i = this.Lines.Count - 1; i > 0; i--)
                {
                    this.Lines.DelRowAtPos(i);
                }
            }
            this.Lines.SetCurrentLine(0);
            OperationTimeRecordingAdjustmentLines line = (OperationTimeRecordingAdjustmentLines)this.Lines;
            line.U_BaseDocNum = 0;
            line.U_BaseEntry = 0;
            line.U_BaseLineNum = 0;
            line.U_NrOfResources = 1;
            line.U_Effort = TimeSpan.Zero;
            line.U_WorkingHours = TimeSpan.Zero;
            // GetCompanyDate is called separately for each field. The end time is set one minute
            // after the start time, so the reset line starts with a non-zero span.
            line.U_EndDate = ConnectionHolder.GetCompanyDate(Token);
            line.U_EndTime = ConnectionHolder.GetCompanyDate(Token).AddMinutes(1);
            line.U_StartDate = ConnectionHolder.GetCompanyDate(Token);
            line.U_StartTime = ConnectionHolder.GetCompanyDate(Token);
            line.U_TargetEntry = 0;
            line.U_TargetLieNum = 0;
            line.U_TimeType = ProcessForce.API.Enumerators.RecordingTimeType.QueueTime;
            line.U_MORDocNum = String.Empty;
            line.U_MORLineNum = 0;
            line.U_MORDocEntry = 0;
            // Called after all the fields are reset so the duration is computed from the new start
            // and end values.
            line.CalculateDuration();
        }
        /// <summary>
        /// Reads U_Status from the manufacturing order table row whose DocEntry matches the
        /// argument.
        /// </summary>
        private string GetManufacturingOrderStatus(int manOrderDocEntry)
        {
            return QueryManager.ExecuteSimpleQuery<string>(Token, "@CT_PF_OMOR", "U_Status", "DocEntry", manOrderDocEntry);
        }
        /// <summary>
        /// Throws CantChangeAdjustmentException when the bean is in update mode. Because the rows
        /// are cleared and the header base fields are set before the closed check, a closed base
        /// document leaves this bean cleared, with U_BaseEntry and U_BaseType already assigned.
        /// </summary>
        public void CreateAdjustmentFromOperationTimeRecordings(int docentry)
        {
            if (this.SupportedMethod == UDOBean.SupporteMethod.Update)
            {
                throw new CantChangeAdjustmentException(CylaLia.Core.Translations.Translation.GetTranslatedMessage("CT_PF_OperTimeRecAdjCantChange"));
            }
            ClearAllRows();
            IOperationTimeRecording doc = (Documents.OperationTimeRecording.IOperationTimeRecording)CylaLia.ProcessForce.API.Core.Factory.UdoFactoryClass.CreateDocument(Token, ObjectTypes.OperationTimeRecording);
            doc.GetByKey(Convert.ToString(docentry));
            this.U_BaseEntry = docentry;
            this.U_BaseType = doc.Object;
            // Where is evaluated lazily, so the IsRowFilled filter runs while the foreach below
            // enumerates the base lines.
            IEnumerable<IOperationTimeRecordingLines> lines = doc.Lines.Where((IOperationTimeRecordingLines p) => ((OperationTimeRecordingLines)p).IsRowFilled());
            if (doc.U_Closed == ProcessForce.API.Enumerators.YesNoType.Yes)
            {
                throw new BaseDocumentIsClosedException(CylaLia.Core.Translations.Translation.GetTranslatedMessage("CT_PF_OperTimeRecordingAdjBaseDocumentIsClosed"));
            }
            var closedMorBaseLines = new List<int>();
            // Reset on every call so results from a previous copy do not carry over.
            manufacturingOrderInFinishedStatus = new List<string>();
            // ChangingFromUdo stays true for the whole copy and is reset in the finally block even
            // if copying throws.
            this.ChangingFromUdo = true;
            try
            {
                foreach (IOperationTimeRecordingLines line in lines)
                {
                    // The base fields are written into the current row. The row is added only when
                    // CloneLineInformationOTR returns true; otherwise the base line number is
                    // recorded in closedMorBaseLines so that dependent rows are skipped.
                    OperationTimeRecordingAdjustmentLines l = (OperationTimeRecordingAdjustmentLines)this.Lines;
                    l.U_BaseDocNum = doc.DocNum;
                    l.U_BaseEntry = docentry;
                    l.U_BaseType = doc.Object;
                    l.U_BaseLineNum = line.U_LineNum;
                    l.U_RelatedType = "-1";
                    if (this.CloneLineInformationOTR(ref l, doc))
                        this.Lines.Add();
                    else
                        closedMorBaseLines.Add(line.U_LineNum);
                }
                // Employee rows are copied only when they are filled and their base line is not in
                // closedMorBaseLines.
                IEnumerable<IOperationTimeRecordingEmployeeTimeRecords> emplTimes = doc.EmployeeTimeRecords.Where((IOperationTimeRecordingEmployeeTimeRecords em) => ((OperationTimeRecordingEmployeeTimeRecords)em).IsRowFilled() && !closedMorBaseLines.Any((int l) => l == em.U_BaseLine));
                foreach (IOperationTimeRecordingEmployeeTimeRecords empl in emplTimes)
                {
                    this.EmployeeTimeRecords.U_BaseLine = this.Lines.FirstOrDefault((IOperationTimeRecordingAdjustmentLines p) => p.U_BaseLineNum == empl.U_BaseLine).U_LineNum;
                    this.EmployeeTimeRecords.U_DateFrom = empl.U_DateFrom;
                    this.EmployeeTimeRecords.U_DateTo = empl.U_DateTo;
                    this.EmployeeTimeRecords.U_EmplID = empl.U_EmplID;
                    this.EmployeeTimeRecords.U_TimeFrom = empl.U_TimeFrom;
                    this.EmployeeTimeRecords.U_TimeTo = empl.U_TimeTo;
                    this.EmployeeTimeRecords.U_TeamCode = empl.U_TeamCode;

                    // Only user-defined fields present on both rows are copied. Each assignment is
                    // wrapped so that one failing field does not stop the rest or the row.
                    var userFields = this.EmployeeTimeRecords.UDFItems.getUDFNames();
                    foreach (var udfName in empl.UDFItems.getUDFNames())
                    {
                        if (userFields.Contains(udfName))
                        {
                            try
                            {
                                this.EmployeeTimeRecords.UDFItems.Item(udfName).Value = empl.UDFItems.Item(udfName).Value;
                            }
                            catch { };
                        }
                    }
                    this.EmployeeTimeRecords.Add();
                }
                // Reasons use the same filter as the employee rows: filled, and not tied to a
                // skipped base line.
                IEnumerable<IOperationTimeRecordingReasons> reasons = doc.Reasons.Where((IOperationTimeRecordingReasons em) => ((OperationTimeRecordingReasons)em).IsRowFilled() && !closedMorBaseLines.Any((int l) => l == em.U_BaseLine));
                foreach (IOperationTimeRecordingReasons empl in reasons)
                {
                    var line = Lines.FirstOrDefault(p => p.U_BaseLineNum == empl.U_BaseLine);
                    // A reason whose base line has no matching adjustment line is skipped rather
                    // than added.
                    if (line != null)
                    {
                        this.Reasons.U_BaseLine = line.U_LineNum;
                        this.Reasons.U_ReasonCode = empl.U_ReasonCode;
                        this.Reasons.U_ReasonType = empl.U_ReasonType;
                        this.Reasons.U_Remarks = empl.U_Remarks;
                        this.Reasons.U_Qty = empl.U_Qty;

                        var userFields = this.Reasons.UDFItems.getUDFNames();
                        foreach (var udfName in empl.UDFItems.getUDFNames())
                        {
                            if (userFields.Contains(udfName))
                            {
                                try
                                {
                                    this.Reasons.UDFItems.Item(udfName).Value = empl.UDFItems.Item(udfName).Value;
                                }
                                catch { };
                            }
                        }
                        this.Reasons.Add();
                    }
                }
            }
            finally
            {
                this.ChangingFromUdo = false;
            }
        }
    }
    /// <summary>
    /// Thrown by CreateAdjustmentFromOperationTimeRecordings when the document is in update mode;
    /// it offers the three usual exception constructors.
    /// </summary>
    public class CantChangeAdjustmentException : Exception
    {
        public CantChangeAdjustmentException()
        {
        }

        public CantChangeAdjustmentException(string message) : base(message)
        {
        }

        public CantChangeAdjustmentException(string message, Exception innerException) : base(message, innerException)
        {
        }
    }
}
