/*
 * Holds three helpers of the adjustment action: one builds a DocumentsRecord from the current row
 * of a recordset, one scans a recordset for rolled-back rows, and one asks the SAP Business One
 * company object how an item is managed. GetDocumentsRecord reads only the row the recordset is
 * positioned on. IsValidForAdjustment walks every row and rewinds the cursor to the first row
 * before returning, so callers can read from the start afterwards.
 */
#pragma warning disable IDE1006


namespace CylaLia.ProcessForce.API.Actions.CreateAdjustment
{
    using CylaLia.Core.DI.Database;
    using CylaLia.ProcessForce.API.Core;
    using CylaLia.ProcessForce.API.Documents.ManufacturingOrder;
    using CylaLia.ProcessForce.API.Documents.ManufacturingOrder.Helpers;

    using SAPbobsCOM;

    using CylaLia.Core.Connection;

    using Items = SAPbobsCOM.Items;

    internal partial class CreateAdjustment : PFAction, ICreateAdjustment
    {
        private DocumentsRecord GetDocumentsRecord(SourceForDocumentsRecord sourceType, CTRecordset DLWBRecordSet, DocumentsRecord documentsRecord)
        {
            DocumentsRecord current = new DocumentsRecord();

            // A nonzero OutQty overrides a nonzero InQty because it is checked second, so InQty 5
            // and OutQty 3 give 3, while InQty 5 and OutQty 0 give 5; if both are zero the
            // quantity stays 0.
            double result = 0;

            if ((double)DLWBRecordSet.Fields.Item("InQty").Value != 0)
                result = (double)DLWBRecordSet.Fields.Item("InQty").Value;

            if ((double)DLWBRecordSet.Fields.Item("OutQty").Value != 0)
                result = (double)DLWBRecordSet.Fields.Item("OutQty").Value;

            switch (sourceType)
            {
                // Builds a fresh record from the row's operation and item fields, but
                // BaseOperationLine and the three Adjust fields come from the caller's record,
                // since the row does not supply them.
                case SourceForDocumentsRecord.ManufacturingOrderObject:
                    {
                        current.OperationEntry = DLWBRecordSet.Fields.Item("U_OperEntry").Value;
                        current.OperationType = DLWBRecordSet.Fields.Item("U_OperType").Value;
                        current.OperationLine = DLWBRecordSet.Fields.Item("U_OperLine").Value;
                        current.BaseOperationEntry = DLWBRecordSet.Fields.Item("U_Entry").Value;
                        current.BaseOperationType = (string)DLWBRecordSet.Fields.Item("U_Type").Value;
                        current.BaseOperationLine = documentsRecord.BaseOperationLine;
                        current.ItemCode = DLWBRecordSet.Fields.Item("ItemCode").Value;
                        current.ItemType = DLWBRecordSet.Fields.Item("U_ItemType").Value;
                        current.ItemLine = DLWBRecordSet.Fields.Item("U_ItemLine").Value;
                        current.Quantity = result;
                        current.WarehouseCode = DLWBRecordSet.Fields.Item("Warehouse").Value;
                        current.AdjustOperationEntry = documentsRecord.AdjustOperationEntry;
                        current.AdjustOperationType = documentsRecord.AdjustOperationType;
                        current.AdjustOperationLine = documentsRecord.AdjustOperationLine;
                        break;
                    }
                // Maintenance order and FIFO-layer sources change the caller's record in place and
                // return that same instance. Only Quantity is overwritten.
                case SourceForDocumentsRecord.MaintenanceOrderObject:
                case SourceForDocumentsRecord.FIFOLayersForCorrectionView:
                    {
                        documentsRecord.Quantity = result;
                        return documentsRecord;
                    }
            }

            // Source types not matched above return the new record with only its default values.
            return current;
        }

        private bool IsValidForAdjustment(CTRecordset rs)
        {
            bool result = true;

            // The scan starts at the first row whatever the cursor position was, and it does not
            // stop early, so any single rolled-back row of type "59" makes the result false.
            rs.MoveFirst();

            while (!rs.EoF)
            {
                if (rs.Fields.Item("U_OperType").Value == "59")
                    if (rs.Fields.Item("Rollbacked").Value == 1)
                        result = false;
                rs.MoveNext();
            }
            rs.MoveFirst();
            return result;
        }

        internal ManageType GetManageType(string itemCode)
        {
            // The company is looked up by the action's Token, so this needs an established
            // connection for that token.
            Items item = ConnectionHolder.GetCompany(Token).GetBusinessObject(BoObjectTypes.oItems) as Items;
            item.GetByKey(itemCode);
            BoYesNoEnum manBatches = item.ManageBatchNumbers;
            BoYesNoEnum manSerial = item.ManageSerialNumbers;
            // Batch management is checked first, so an item flagged for both batches and serials
            // is reported as ByBatch.
            if (manBatches == BoYesNoEnum.tYES)
            {
                return ManageType.ByBatch;
            }
            else if (manSerial == BoYesNoEnum.tYES)
            {
                return ManageType.BySerial;
            }
            else
            {
                return ManageType.None;
            }
        }
    }
}
