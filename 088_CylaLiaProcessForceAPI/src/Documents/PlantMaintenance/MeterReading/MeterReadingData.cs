/*
 * Holds one meter reading row linked to a maintenance order document and a checklist line, as
 * plain settable properties with no logic of its own. The constructor gives every property a
 * starting value, so strings begin empty rather than null and numbers begin at 0.
 */
using CylaLia.ProcessForce.API;
using CylaLia.ProcessForce.API.Documents.PlantMaintenance.Common;
using CylaLia.ProcessForce.API.Enumerators;

namespace CylaLia.ProcessForce.API.Documents.PlantMaintenance.MeterReading
{
    internal class MeterReadingData
    {
    
        public int MoDocEntry { get; set; }
        public int MoDocNum { get; set; }
        public int ChecklistLineNum { get; set; }
        public int RowNumber { get; set; }
        public string MiCode { get; set; }
        public string PhysicalMICode { get; set; }
        public string MeterType { get; set; }
        public EntryType EntryType { get; set; }
        public double Reading { get; set; }
        public string MeterUnit { get; set; }
        public int ReadingOrder { get; set; }
        public string CheckpointCode { get; set; }
        public string CheckScope { get; set; }
        public YesNoType Done { get; set; }
        public YesNoType RequiredEntry { get; set; }
        public YesNoType FollowUp { get; set; }
        public FollowUpSource SourceFollowUp { get; set; }
        public string MemoFollowUp { get; set; }
        public YesNoType IsCorrection { get; set; }
        /// <summary>
        /// Unlike the YesNoType flags, IsOk is a plain bool, and the constructor sets it to true
        /// while setting those flags to No.
        /// </summary>
        public bool IsOk { get; set; }
        public bool IsConnectionDisconnection { get; set; }
        public string TemplateMO { get; set; }
        public string Remarks { get; set; }
        public MaintenanceOrderStatus MainOrderStatus { get; set; }
        public string MainOrderPriority { get; set; }
        public CreatedFromType CreatedFrom { get; set; }
        /// <summary>
        /// ReadingDocEntry and ReadingDocNum are strings, not ints like MoDocEntry and MoDocNum, so
        /// they default to an empty string rather than 0.
        /// </summary>
        public string ReadingDocEntry { get; set; }
        public string ReadingDocNum { get; set; }
        public MeterReadingStatus MeterReadingStatus { get; set; }

        
        public MeterReadingData()
        {
            this.MoDocEntry = 0;
            this.MoDocNum = 0;
            this.ChecklistLineNum = 0;
            this.RowNumber = 0;
            this.MiCode = "";
            this.PhysicalMICode = "";
            this.MeterType = "";
            // Each enum property gets an explicit default here, so callers must overwrite it when
            // another value applies; EntryType starts as Difference.
            this.EntryType = EntryType.Difference;
            this.Reading = 0;
            this.MeterUnit = "";
            this.ReadingOrder = 0;
            this.CheckpointCode = "";
            this.CheckScope = "";
            this.Done = YesNoType.No;
            this.RequiredEntry = YesNoType.No;
            this.FollowUp = YesNoType.No;
            // SourceFollowUp starts as Header even though FollowUp starts as No.
            this.SourceFollowUp = FollowUpSource.Header;
            this.IsCorrection = YesNoType.No;
            this.IsOk = true;
            this.IsConnectionDisconnection = false;
            this.MemoFollowUp = "";
            this.TemplateMO = "";
            this.Remarks = "";
            // A new instance reports MainOrderStatus as WorkRequest and MeterReadingStatus as
            // Started until these are set.
            this.MainOrderStatus = MaintenanceOrderStatus.WorkRequest;
            this.MainOrderPriority = "";
            this.CreatedFrom = CreatedFromType.Other;
            this.ReadingDocEntry = "";
            this.ReadingDocNum = "";
            this.MeterReadingStatus = MeterReadingStatus.Started;
        
        }
    
    }

}
