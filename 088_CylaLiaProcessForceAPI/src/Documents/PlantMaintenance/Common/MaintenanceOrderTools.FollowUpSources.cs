/*
 * Builds the follow-up source options for maintenance checkpoints and loads them into either a
 * form combo box or a matrix column combo box. It also copies a maintenance order's linked
 * document lines into DocumentsRecord objects. GetTypesFollowUpFrom supplies the
 * code-to-description map that both fill methods hand to the shared loaders, and both fill methods
 * do nothing while the form is in find mode.
 */
using CylaLia.Core.DI;
using CylaLia.ProcessForce.API.Documents.ManufacturingOrder.Helpers;
using SAPbouiCOM;
using System;
using System.Collections.Generic;

namespace CylaLia.ProcessForce.API.Documents.PlantMaintenance.Common
{
    internal partial class MaintenanceOrderTools
    {
        /// <summary>
        /// Every checkpoint type gets H and F. Quantitative and MeterReading add V, Inspection adds
        /// both V and A, and any other type keeps only the two base entries, so Inspection yields
        /// four entries.
        /// </summary>
        internal static Dictionary<string, string> GetTypesFollowUpFrom(CheckpointType checkpointType)
        {
            Dictionary<string, string> dictionary = new Dictionary<string, string>
            {
                { "H", "Header" },
                { "F", "Findings" }
            };

            switch (checkpointType)
            {
                case CheckpointType.Quantitative:
                case CheckpointType.MeterReading:
                    dictionary.Add("V", "Values");
                    break;

                case CheckpointType.Inspection:
                    dictionary.Add("V", "Values");
                    dictionary.Add("A", "AspectPoint");
                    break;
            }
            return dictionary;
        }

        internal static void FillComboBoxFollowUpFrom(Form form, string comboBoxId, CheckpointType checkpointType)
        {
            // In find mode the combo's existing valid values are left as they are.
            if (form.Mode == BoFormMode.fm_FIND_MODE)
                return;
            Items items = form.Items;
            try
            {
                LoadValidValues(items, comboBoxId, GetTypesFollowUpFrom(checkpointType), null);
            }
            finally
            {
                // Releasing in finally frees the Items COM object even when loading throws.
                CylaLia.Core.DI.Tools.Memory.ReleaseComObject(items);
            }
        }

        internal static void FillColumnComboBoxFollowUpFrom(Form form, string matrixId, string columnId, CheckpointType checkpointType)
        {
            if (form.Mode == BoFormMode.fm_FIND_MODE)
                return;

            // The form itself is passed here, so no Items object is obtained and none needs
            // releasing.
            LoadValidValuesToColumnComboBox(form, matrixId, columnId, GetTypesFollowUpFrom(checkpointType));
        }

        internal static List<DocumentsRecord> GetLinkedDocumentsCollection(string token, PlantMaintenance.MaintenanceOrder.IMaintenanceOrder maintenanceOrder)
        {
            // Builds one record per entry of maintenanceOrder.Documents, in enumeration order; an
            // order with no documents yields an empty list.
            List<DocumentsRecord> documentsRecordList = new List<DocumentsRecord>();
            foreach (PlantMaintenance.MaintenanceOrder.IDocument document in maintenanceOrder.Documents)
            {
                DocumentsRecord documentsRecord = new DocumentsRecord();
                // Each field copies straight across: the operation, base and adjust
                // entry/type/line triplets, then the item code/type/line, quantity, warehouse and
                // line number.
                documentsRecord.OperationEntry = document.U_OperEntry;
                documentsRecord.OperationType = document.U_OperType;
                documentsRecord.OperationLine = document.U_OperLine;
                documentsRecord.BaseOperationEntry = document.U_BaseEntry;
                documentsRecord.BaseOperationType = document.U_BaseType;
                documentsRecord.BaseOperationLine = document.U_BaseLine;
                documentsRecord.ItemCode = document.U_ItemCode;
                documentsRecord.ItemType = document.U_ItemType;
                documentsRecord.ItemLine = document.U_ItemLine;
                documentsRecord.Quantity = document.U_Quantity;
                documentsRecord.WarehouseCode = document.U_WhsCode;
                documentsRecord.AdjustOperationEntry = document.U_AdjustEntry;
                documentsRecord.AdjustOperationType = document.U_AdjustType;
                documentsRecord.AdjustOperationLine = document.U_AdjustLine;
                documentsRecord.LineNum = document.U_LineNum;
                documentsRecordList.Add(documentsRecord);
            }
            return documentsRecordList;
        }
    }
}
