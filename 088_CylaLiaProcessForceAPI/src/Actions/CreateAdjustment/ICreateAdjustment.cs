/*
 * Declares the inputs of an adjustment action. These are the order it adjusts (manufacturing or
 * maintenance), the item and operation line, the adjustment type, a recordset, dates and memos.
 * They also include the series for the issue, receipt and journal entry it may post.
 */
using CylaLia.Core.DI.Database;
using static CylaLia.ProcessForce.API.Actions.CreateAdjustment.HelpStructures.AdjustmentEnums;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Documents.ManufacturingOrder;
using CylaLia.ProcessForce.API.Documents.PlantMaintenance.MaintenanceOrder;
using System;

namespace CylaLia.ProcessForce.API.Actions.CreateAdjustment
{
    public interface ICreateAdjustment:IPFAction
    {
        IManufacturingOrder ManufacturingOrder { get; set; }
        IMaintenanceOrder MaintenanceOrder { get; set; }
        string ItemCode { get; set; }
        int OperEntry { get; set; }

        int OperLine { get; set; }
        AdjustmentType AdjustmentType { get; set; }

        CTRecordset RecordSet { get; set; }

        DateTime documentsDate { get; set; }
        DateTime TaxDate { get; set; }
        string DocMemo { get; set; }
        string JrnlMemo { get; set; }
        int seriesForIssueForProduction { get; set; }
        int seriesForReceiptFromProduction { get; set; }
        int seriesForJournalEntries { get; set; }
    }
}
