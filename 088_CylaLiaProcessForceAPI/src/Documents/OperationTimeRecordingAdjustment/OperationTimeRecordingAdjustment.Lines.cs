using System;
using System.Linq;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Documents.OperationTimeRecording;

namespace CylaLia.ProcessForce.API.Documents.OperationTimeRecordingAdjustment
{
    partial class OperationTimeRecordingAdjustment
    {
        /// <summary>
        /// Copies the booking of the time recording line line.U_BaseLineNum of doc into line. A
        /// booking on a finished or closed manufacturing order is not copied: the order is noted in
        /// manufacturingOrderInFinishedStatus and false is returned.
        /// </summary>
        private bool CloneLineInformationOTR(ref OperationTimeRecordingAdjustmentLines line, IOperationTimeRecording doc)
        {
            int baseLineNum = line.U_BaseLineNum;
            IOperationTimeRecordingLines source = doc.Lines.First(p => p.U_LineNum == baseLineNum);
            if (IsManufacturingOrderClosed(source.U_BaseEntry, source.U_BaseDocNum))
                return false;

            line.U_MORDocEntry = source.U_BaseEntry;
            line.U_MORDocNum = source.U_BaseDocNum;
            line.U_MORLineNum = source.U_BaseLineNum;
            line.U_OprCode = source.U_OprCode;
            line.U_RscCode = source.U_RscCode;
            line.U_TimeType = source.U_TimeType;
            line.U_StartDate = source.U_StartDate;
            line.U_StartTime = source.U_StartTime;
            line.U_EndDate = source.U_EndDate;
            line.U_EndTime = source.U_EndTime;
            line.U_NrOfResources = source.U_NrOfResources;
            line.U_Effort = source.U_Effort;
            line.U_WorkingHours = source.U_WorkingHours;
            line.U_Remarks = source.U_Remarks;
            line.U_AcctCode = source.U_AcctCode;
            line.U_TimeCost = source.U_TimeCost;
            line.U_FixedCost = source.U_FixedCost;
            line.U_VariableCost = source.U_VariableCost;
            line.U_ReceiptedQty = source.U_ReceiptedQty;
            line.U_ScrapQty = source.U_ScrapQty;
            line.U_ReworkQty = source.U_ReworkQty;
            line.U_Yield = source.U_Yield;
            line.U_NetQty = source.U_NetQty;
            line.U_CloseTask = source.U_CloseTask;
            line.U_Project = source.U_Project;
            line.U_OcrCode = source.U_OcrCode;
            line.U_OcrCode2 = source.U_OcrCode2;
            line.U_OcrCode3 = source.U_OcrCode3;
            line.U_OcrCode4 = source.U_OcrCode4;
            line.U_OcrCode5 = source.U_OcrCode5;
            return true;
        }

        /// <summary>
        /// As CloneLineInformationOTR, from the line line.U_BaseLineNum of the earlier adjustment doc.
        /// </summary>
        private bool CloneLineInformationATR(ref OperationTimeRecordingAdjustmentLines line, IOperationTimeRecordingAdjustment doc)
        {
            int baseLineNum = line.U_BaseLineNum;
            IOperationTimeRecordingAdjustmentLines source = doc.Lines.First(p => p.U_LineNum == baseLineNum);
            if (IsManufacturingOrderClosed(source.U_MORDocEntry, source.U_MORDocNum))
                return false;

            line.U_MORDocEntry = source.U_MORDocEntry;
            line.U_MORDocNum = source.U_MORDocNum;
            line.U_MORLineNum = source.U_MORLineNum;
            line.U_OprCode = source.U_OprCode;
            line.U_RscCode = source.U_RscCode;
            line.U_TimeType = source.U_TimeType;
            line.U_StartDate = source.U_StartDate;
            line.U_StartTime = source.U_StartTime;
            line.U_EndDate = source.U_EndDate;
            line.U_EndTime = source.U_EndTime;
            line.U_NrOfResources = source.U_NrOfResources;
            line.U_Effort = source.U_Effort;
            line.U_WorkingHours = source.U_WorkingHours;
            line.U_Remarks = source.U_Remarks;
            line.U_AcctCode = source.U_AcctCode;
            line.U_TimeCost = source.U_TimeCost;
            line.U_FixedCost = source.U_FixedCost;
            line.U_VariableCost = source.U_VariableCost;
            line.U_ReceiptedQty = source.U_ReceiptedQty;
            line.U_ScrapQty = source.U_ScrapQty;
            line.U_ReworkQty = source.U_ReworkQty;
            line.U_Yield = source.U_Yield;
            line.U_NetQty = source.U_NetQty;
            line.U_CloseTask = source.U_CloseTask;
            line.U_Project = source.U_Project;
            line.U_OcrCode = source.U_OcrCode;
            line.U_OcrCode2 = source.U_OcrCode2;
            line.U_OcrCode3 = source.U_OcrCode3;
            line.U_OcrCode4 = source.U_OcrCode4;
            line.U_OcrCode5 = source.U_OcrCode5;
            return true;
        }

        /// <summary>
        /// Fills a line entered by hand from the base document line it names (U_BaseType,
        /// U_BaseEntry, U_BaseLineNum), as the copy from a whole document does.
        /// </summary>
        internal void FillLine(ref OperationTimeRecordingAdjustmentLines line)
        {
            if (line.U_BaseEntry == 0 || line.U_BaseLineNum == 0 || string.IsNullOrEmpty(line.U_BaseType))
                return;
            bool wasChangingFromUdo = ChangingFromUdo;
            ChangingFromUdo = true;
            try
            {
                if (line.U_BaseType == "CT_PF_OperTimeRec")
                {
                    var doc = (IOperationTimeRecording)Core.Factory.UdoFactoryClass.CreateDocument(Token, ObjectTypes.OperationTimeRecording);
                    doc.GetByKey(Convert.ToString(line.U_BaseEntry));
                    CloneLineInformationOTR(ref line, doc);
                }
                else if (line.U_BaseType == "CT_PF_OperTRecAdj")
                {
                    var doc = (IOperationTimeRecordingAdjustment)Core.Factory.UdoFactoryClass.CreateDocument(Token, ObjectTypes.OperationTimeRecordingAdjustment);
                    doc.GetByKey(Convert.ToString(line.U_BaseEntry));
                    CloneLineInformationATR(ref line, doc);
                }
            }
            finally
            {
                ChangingFromUdo = wasChangingFromUdo;
            }
        }

        private bool IsManufacturingOrderClosed(int morDocEntry, string morDocNum)
        {
            string status = GetManufacturingOrderStatus(morDocEntry);
            if (status == "FI" || status == "CL")
            {
                if (!manufacturingOrderInFinishedStatus.Contains(morDocNum))
                    manufacturingOrderInFinishedStatus.Add(morDocNum);
                return true;
            }
            return false;
        }
    }
}
