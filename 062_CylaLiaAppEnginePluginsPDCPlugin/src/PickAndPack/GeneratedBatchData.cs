/*
 * Collects the dates, revision, supplier number and status values shared by a set of generated
 * batches, together with the list of their numbers.
 */
using System;
using System.Collections.Generic;

namespace CylaLia.AppEngine.Plugins.PDCPlugin.Models.PickAndPack
{
    public class GeneratedBatchData
    {
        public DateTime expiryDateTime { get; set; }
        public DateTime ConsumeDate { get; set; }
        public DateTime InspectionDate { get; set; }
        public DateTime LastInspectionDate { get; set; }
        public DateTime NextInspectionDate { get; set; }
        public string Revision { get; set; }
        public string RevisionDscription { get; set; }
        public string SuppNumber { get; set; }
        public DateTime WarningConsumeDate { get; set; }
        public DateTime WarningExpiryDate { get; set; }
        public string BatchStatus { get; set; }
        public string QCStatus { get; set; }
        /// <summary>
        /// Has no initializer, so it stays null until a caller assigns a list.
        /// </summary>
        public List<string> DistNumbers { get; set; }
    }
}
