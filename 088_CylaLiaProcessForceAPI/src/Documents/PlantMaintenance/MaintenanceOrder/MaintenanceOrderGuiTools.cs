/*
 * Gives string IDs to the maintenance order form's checklist matrix, its backing data table and a
 * header user data source, and copies the checklist lines of the currently selected task from the
 * maintenance order object into that data table for display. RefreshChecklist reads the selected
 * task position from the user data source and positions the Tasks collection there. It then walks
 * the whole Checklists collection, copying only lines whose task line number matches and turning
 * enum values into display codes. The matrix is then reloaded from the table, and the COM
 * references the method fetches are released in a finally block.
 */
using System;
using SAPbouiCOM;
using CylaLia.Core.DI.Tools;

namespace CylaLia.ProcessForce.API.Documents.PlantMaintenance.MaintenanceOrder
{
    /// <summary>
    /// Holds the form-side IDs (matrix, columns, data sources) together with the routine that fills
    /// the checklist matrix from an IMaintenanceOrder object.
    /// </summary>
    public class MaintenanceOrderGuiTools
    {
        #region Controls

        /// <summary>
        /// Unique IDs of form items and matrix columns, looked up through form.Items.
        /// </summary>
        internal class Controls
        {
            #region TasksChecklist

            internal class TasksChecklist
            {
                #region CurrentChecklist

                /// <summary>
                /// IDs for the checklist matrix of the selected task.
                /// </summary>
                internal class CurrentChecklist
                {
                    /// <summary>
                    /// UID of the checklist matrix item; RefreshChecklist fetches it with
                    /// items.Item and casts its Specific to Matrix.
                    /// </summary>
                    public const string Matrix = "CheckMtx";

                    #region Columns

                    /// <summary>
                    /// Matrix column UIDs. Some differ from the data-table column names of the same
                    /// meaning, e.g. RequiredEntry is "ReqEntry" here but "Required" in the data
                    /// table, so the two sets of constants are not interchangeable.
                    /// </summary>
                    internal class Columns
                    {
                        public const string RowNo = "RowNo";
                        public const string CheckCode = "CheckCode";
                        public const string CheckScope = "CheckScope";
                        public const string Type = "Type";
                        public const string RequiredEntry = "ReqEntry";
                        public const string Done = "Done";
                        public const string MeterType = "MeterType";
                        public const string MeterReading = "MeterRead";
                        public const string Findings = "Findings";
                        public const string MiCode = "MICode";
                        public const string FollowUp = "FollowUp";
                        public const string MemoFollowUp = "MemoFollowUp";
                    }

                    #endregion
                }

                #endregion
            }

            #endregion
        }

        #endregion

        #region DataSources

        /// <summary>
        /// IDs of the form's user data sources and data tables that back the controls above.
        /// </summary>
        internal class DataSources
        {
            #region UserDataSources

            internal class UserDataSources
            {
                #region Header

                internal class Header
                {
                    /// <summary>
                    /// Holds the zero-based position of the selected task in udo.Tasks as text. If
                    /// it is empty, not an integer or negative, RefreshChecklist does nothing.
                    /// </summary>
                    public const string TaskSelectedRowNumber = "TskSelRow";
                }

                #endregion
            }

            #endregion

            #region DataTables

            internal class DataTables
            {
                #region CurrentChecklist

                internal class CurrentChecklist
                {
                    /// <summary>
                    /// ID of the form data table that RefreshChecklist clears and refills, and from
                    /// which the matrix is reloaded.
                    /// </summary>
                    public const string DataTable = "Checklist";

                    #region Columns

                    /// <summary>
                    /// Column names in the checklist data table. RefreshChecklist writes a value
                    /// into each of these columns for every copied line.
                    /// </summary>
                    internal class Columns
                    {
                        /// <summary>
                        /// One-based display number, assigned in the order lines are copied, not
                        /// taken from the object.
                        /// </summary>
                        public const string RowNo = "RowNo";
                        public const string LineNo = "LineNo";
                        /// <summary>
                        /// Line number of the owning task; only lines equal to the selected task's
                        /// U_LineNum are copied.
                        /// </summary>
                        public const string TaskLineNo = "TaskLineNo";
                        public const string Sequence = "Sequence";
                        public const string CheckCode = "CheckCode";
                        public const string CheckScope = "CheckScope";
                        public const string Type = "Type";
                        public const string RequiredEntry = "Required";
                        public const string Done = "Done";
                        public const string MeterType = "MeterType";
                        public const string EntryType = "EntryType";
                        public const string PhysicalMeterMICode = "PhsMICode";
                        public const string MeterReading = "MeterRead";
                        public const string MeterUnit = "MeterUnit";
                        public const string MeterReadStatus = "MeterReadStatus";
                        public const string AspectPointId = "AspectPointId";
                        public const string AspectPointDescription = "AspectPointDescription";

                        /// <summary>
                        /// Inspection and reading columns; they are written for every line, with
                        /// blank or zero defaults when the checkpoint type does not use them.
                        /// </summary>
                        public const string EMReading = "EMReading";
                        public const string UoM = "UoM";
                        public const string InspReadStatus = "InspReadStatus";
                        public const string InspectionReading = "InspRead";
                        public const string InspectionValue = "InspectionValue";
                        public const string Findings = "Findings";
                        public const string MiCode = "MICode";
                        public const string FollowUp = "FollowUp";
                        public const string SourceFollowUp = "SrcFollUp";
                        public const string MemoFollowUp = "MemoFollUp";
                        public const string Remarks = "Remarks";

                        /// <summary>
                        /// Main order template, status, priority and document values, copied from
                        /// the checklist line.
                        /// </summary>
                        public const string TemplateMaintenanceOrder = "TemplateMO";
                        public const string MainOrderStatus = "StatusMO";
                        public const string MainOrderPriority = "PriorityMO";
                        public const string MainOrderDocument = "DocumentMO";
                        public const string ConfidenceRating = "ConfidenceRating";

                        public const string Completed = "Completed";
                    }

                    #endregion
                }

                #endregion
            }

            #endregion
        }

        #endregion

        #region Methods

        /// <summary>
        /// Update checklist for current selected task on GUI based on the setted data in udo.Checklists
        /// </summary>
        /// <param name="udo"></param>
        /// <param name="form"></param>
        internal static void RefreshChecklist(IMaintenanceOrder udo, Form form)
        {
            #region Get references of UI elements

            // These references are taken before the try block, so the finally block can release
            // each of them after use.
            Items items = form.Items;
            Item item_CheckMatrix = items.Item(Controls.TasksChecklist.CurrentChecklist.Matrix);
            Matrix matrixChecklist = item_CheckMatrix.Specific as Matrix;

            SAPbouiCOM.DataSource dataSources = form.DataSources;
            SAPbouiCOM.DataTables dataTables = dataSources.DataTables;
            // The data table is looked up by its ID; the checklist rows below are added through
            // its Rows collection.
            DataTable dtChecklist = dataTables.Item(DataSources.DataTables.CurrentChecklist.DataTable);
            DataRows dtrChecklist = dtChecklist.Rows;

            SAPbouiCOM.UserDataSources userDataSources = dataSources.UserDataSources;
            UserDataSource udsTaskSelectedRow = userDataSources.Item(DataSources.UserDataSources.Header.TaskSelectedRowNumber);

            #endregion

            // The finally block runs whether or not a task is selected and whether or not copying
            // throws, so the COM references are released in every case once they have been
            // fetched.
            try
            {
                int tskSelRow;
                // A value that does not parse, such as an empty string, becomes -1, which skips
                // the refresh. For example "2" selects the third task line.
                if (!int.TryParse(udsTaskSelectedRow.ValueEx, out tskSelRow))
                    tskSelRow = -1;

                // With no valid selection the data table is not cleared and the matrix is not
                // reloaded, so it keeps its earlier contents.
                if (tskSelRow >= 0)
                {
                    #region Clear childs data table

                    // Emptying the table first means the rows added below are exactly the selected
                    // task's checklist, and row indexes start again at 0.
                    dtrChecklist.Clear();

                    #endregion

                    #region Read data from UDO

                    // read data
                    // if there is a selected Task, get checklist data from udo into dataTable

                    (udo as MaintenanceOrder).UpdateChecklistDataSources(false);
                    // After the checklist data sources are refreshed, this positions the Tasks
                    // collection on the selected row so its U_LineNum can serve as the filter key.
                    udo.Tasks.SetCurrentLine(tskSelRow);
                    int taskLineNum = udo.Tasks.U_LineNum;
                    string taskCode = udo.Tasks.U_TaskCode;

                    #endregion

                    #region Update GUI configuration

                    // The count is read once; the loop moves the Checklists cursor with
                    // SetCurrentLine, so each U_ property read in an iteration comes from line
                    // currRecordNo.
                    int noOfLines = udo.Checklists.Count;
                    for (int currRecordNo = 0; currRecordNo < noOfLines; currRecordNo++)
                    {
                        udo.Checklists.SetCurrentLine(currRecordNo);
                        // Matching is by task line number, not by position. For example, if the
                        // selected task has U_LineNum 5, only checklist lines with U_TaskLineNum 5
                        // are copied.
                        if (udo.Checklists.U_TaskLineNum != taskLineNum)
                            continue;

                        #region Create and Fill RowValues array

                        // Rows are added one at a time, so the new row is always the last one.
                        // With one row present, Count is 1 and rowNo is 0.
                        dtrChecklist.Add(1);
                        int rowNo = dtrChecklist.Count - 1;
                        // The displayed number is rowNo + 1, so the first copied line shows 1.
                        dtChecklist.SetValue(DataSources.DataTables.CurrentChecklist.Columns.RowNo, rowNo, (object)(rowNo + 1));                    // row no
                        dtChecklist.SetValue(DataSources.DataTables.CurrentChecklist.Columns.LineNo, rowNo, (object)udo.Checklists.U_LineNum);
                        dtChecklist.SetValue(DataSources.DataTables.CurrentChecklist.Columns.TaskLineNo, rowNo, (object)udo.Checklists.U_TaskLineNum);
                        dtChecklist.SetValue(DataSources.DataTables.CurrentChecklist.Columns.Sequence, rowNo, (object)udo.Checklists.U_Sequence);
                        dtChecklist.SetValue(DataSources.DataTables.CurrentChecklist.Columns.CheckCode, rowNo, udo.Checklists.U_CheckCode);
                        dtChecklist.SetValue(DataSources.DataTables.CurrentChecklist.Columns.CheckScope, rowNo, udo.Checklists.U_CheckScope);
                        // Converter output, not the raw enum, is stored, so the column holds a
                        // display code.
                        dtChecklist.SetValue(DataSources.DataTables.CurrentChecklist.Columns.Type, rowNo, Common.CheckpointTypeConverter.Convert(udo.Checklists.U_Type));
                        // Only YesNoType.Yes maps to "Y"; every other value, including any unset
                        // one, maps to "N". The same rule applies to Done, FollowUp and Completed.
                        dtChecklist.SetValue(DataSources.DataTables.CurrentChecklist.Columns.RequiredEntry, rowNo, (udo.Checklists.U_RequiredEntry == CylaLia.ProcessForce.API.Enumerators.YesNoType.Yes ? "Y" : "N"));
                        dtChecklist.SetValue(DataSources.DataTables.CurrentChecklist.Columns.Done, rowNo, (udo.Checklists.U_Done == CylaLia.ProcessForce.API.Enumerators.YesNoType.Yes ? "Y" : "N"));

                        //meter
                        string meterType = "";
                        // These locals start blank (and emReading at 0) so that columns a
                        // checkpoint type does not use are written as empty or zero.
                        string entryType = "";
                        string physicalMICode = "";
                        string meterUnit = "";
                        string meterReadStatus = "";
                        //insp
                        string aspectPointId = "";
                        string aspectPointDescription = "";
                        double emReading = 0;
                        string uom = "";
                        string inspStatus = "";
                        // Entry type and meter unit are filled for every checkpoint type before
                        // the switch, so even non-meter lines carry these values.
                        entryType = MeterReading.EntryTypeConverter.Convert(udo.Checklists.DS_EntryType); // update entryType
                        meterUnit = udo.Checklists.DS_MeterUnit;
                        // If reading any type-specific field throws, the exception is caught here
                        // and the line is still written with whatever values were set before the
                        // failure.
                        try
                        {
                            // Only meter reading, inspection and quantitative checkpoints get
                            // extra values; any other type keeps the defaults.
                            switch (udo.Checklists.U_Type)
                            {
                                case Common.CheckpointType.MeterReading:
                                    {
                                        meterType = udo.Checklists.U_MeterType;
                                        entryType = MeterReading.EntryTypeConverter.Convert(udo.Checklists.DS_EntryType);
                                        physicalMICode = udo.Checklists.DS_PhysicalMICode;
                                        meterUnit = udo.Checklists.DS_MeterUnit;
                                        // Reading value and status are taken only once a reading
                                        // document number exists; otherwise EMReading stays 0 and
                                        // the status stays blank.
                                        if (!string.IsNullOrWhiteSpace(udo.Checklists.U_ReadingDocNo))
                                        {
                                            emReading = udo.Checklists.U_EMReading;
                                            meterReadStatus = Common.MeterReadingStatusConverter.Convert(udo.Checklists.U_MRStatus);
                                        }
                                        break;
                                    }
                                // Inspection lines get aspect point ID, description and unit of
                                // measure. The status is set only when an inspection document
                                // number is present.
                                case Common.CheckpointType.Inspection:
                                    {
                                        aspectPointId = udo.Checklists.U_AspectPointId;
                                        aspectPointDescription = udo.Checklists.U_AspectPointDescription;
                                        string methodCode = udo.Checklists.U_MethodCode;
                                        string condition = udo.Checklists.U_Condition;
                                        uom = udo.Checklists.DS_UoM;
                                        if (!string.IsNullOrWhiteSpace(udo.Checklists.U_InspectionDocNo))
                                        {
                                            inspStatus = Common.InspectionReadingStatusConverter.Convert(udo.Checklists.U_InspStatus);
                                        }

                                        break;
                                    }
                                // Quantitative lines get only the unit of measure.
                                case Common.CheckpointType.Quantitative:
                                    {
                                        uom = udo.Checklists.DS_UoM;
                                        break;
                                    }
                            }
                        }
                        catch (Exception)
                        {
                        }

                        dtChecklist.SetValue(DataSources.DataTables.CurrentChecklist.Columns.MeterType, rowNo, meterType);
                        dtChecklist.SetValue(DataSources.DataTables.CurrentChecklist.Columns.EntryType, rowNo, entryType);
                        dtChecklist.SetValue(DataSources.DataTables.CurrentChecklist.Columns.PhysicalMeterMICode, rowNo, physicalMICode);
                        // The reading document number is written straight from the line for every
                        // checkpoint type, not only for meter readings.
                        dtChecklist.SetValue(DataSources.DataTables.CurrentChecklist.Columns.MeterReading, rowNo, udo.Checklists.U_ReadingDocNo);
                        dtChecklist.SetValue(DataSources.DataTables.CurrentChecklist.Columns.AspectPointId, rowNo, aspectPointId);
                        dtChecklist.SetValue(DataSources.DataTables.CurrentChecklist.Columns.AspectPointDescription, rowNo, aspectPointDescription);
                        // The double is boxed to object, as with the other numeric values passed
                        // to SetValue.
                        dtChecklist.SetValue(DataSources.DataTables.CurrentChecklist.Columns.EMReading, rowNo, (object)emReading);
                        dtChecklist.SetValue(DataSources.DataTables.CurrentChecklist.Columns.MeterUnit, rowNo, meterUnit);
                        dtChecklist.SetValue(DataSources.DataTables.CurrentChecklist.Columns.MeterReadStatus, rowNo, meterReadStatus);
                        dtChecklist.SetValue(DataSources.DataTables.CurrentChecklist.Columns.InspectionReading, rowNo, udo.Checklists.U_InspectionDocNo);
                        // The inspection value is taken directly from the line for every
                        // checkpoint type, so non-inspection lines get whatever value the object
                        // holds.
                        dtChecklist.SetValue(DataSources.DataTables.CurrentChecklist.Columns.InspectionValue, rowNo, (object)udo.Checklists.U_InspectionValue);
                        dtChecklist.SetValue(DataSources.DataTables.CurrentChecklist.Columns.UoM, rowNo, uom);
                        dtChecklist.SetValue(DataSources.DataTables.CurrentChecklist.Columns.InspReadStatus, rowNo, inspStatus);
                        dtChecklist.SetValue(DataSources.DataTables.CurrentChecklist.Columns.Findings, rowNo, udo.Checklists.U_Findings);
                        dtChecklist.SetValue(DataSources.DataTables.CurrentChecklist.Columns.MiCode, rowNo, udo.Checklists.U_MICode);
                        dtChecklist.SetValue(DataSources.DataTables.CurrentChecklist.Columns.FollowUp, rowNo, (udo.Checklists.U_FollowUp == CylaLia.ProcessForce.API.Enumerators.YesNoType.Yes ? "Y" : "N"));
                        // Follow-up source, main order status and confidence rating go through
                        // converters like the checkpoint type; priority and document are copied as
                        // they are.
                        dtChecklist.SetValue(DataSources.DataTables.CurrentChecklist.Columns.SourceFollowUp, rowNo, Common.FollowUpSourceConverter.Convert(udo.Checklists.U_SourceFollowUp));
                        dtChecklist.SetValue(DataSources.DataTables.CurrentChecklist.Columns.MemoFollowUp, rowNo, udo.Checklists.U_MemoFollowUp);
                        dtChecklist.SetValue(DataSources.DataTables.CurrentChecklist.Columns.Remarks, rowNo, udo.Checklists.U_Remarks);
                        dtChecklist.SetValue(DataSources.DataTables.CurrentChecklist.Columns.TemplateMaintenanceOrder, rowNo, udo.Checklists.U_TemplateMO);
                        dtChecklist.SetValue(DataSources.DataTables.CurrentChecklist.Columns.MainOrderStatus, rowNo, Common.MaintenanceOrderStatusConverter.Convert(udo.Checklists.U_MainOrderStatus));
                        dtChecklist.SetValue(DataSources.DataTables.CurrentChecklist.Columns.MainOrderPriority, rowNo, udo.Checklists.U_MainOrderPriority);
                        dtChecklist.SetValue(DataSources.DataTables.CurrentChecklist.Columns.MainOrderDocument, rowNo, udo.Checklists.U_MainOrderDocument);

                        dtChecklist.SetValue(DataSources.DataTables.CurrentChecklist.Columns.ConfidenceRating, rowNo, Common.ConfidenceRatingConverter.Convert(udo.Checklists.U_ConfidenceRating));
                        // Completed uses the same Yes to "Y", else "N" mapping as the other yes/no
                        // columns.
                        dtChecklist.SetValue(DataSources.DataTables.CurrentChecklist.Columns.Completed, rowNo, (udo.Checklists.U_Completed == CylaLia.ProcessForce.API.Enumerators.YesNoType.Yes ? "Y" : "N"));

                        #endregion
                    }

                    // update grid on gui
                    matrixChecklist.LoadFromDataSourceEx(false);

                    #endregion
                }
            }
            finally
            {
                #region Release COM object references

                // SAP object references
                Memory.ReleaseComObject(dtrChecklist);
                // References are released from the innermost objects (rows, table) out to the
                // form's Items collection, each through Memory.ReleaseComObject.
                Memory.ReleaseComObject(dtChecklist);
                Memory.ReleaseComObject(dataTables);
                Memory.ReleaseComObject(udsTaskSelectedRow);
                Memory.ReleaseComObject(userDataSources);
                Memory.ReleaseComObject(dataSources);
                Memory.ReleaseComObject(matrixChecklist);
                Memory.ReleaseComObject(item_CheckMatrix);
                Memory.ReleaseComObject(items);

                #endregion
            }
        }

        #endregion

    }
}
