/*
 * Carries batch details for one item and batch number, with database errors and error codes.
 * ButtonsEnabled is nullable, so null stays distinct from false.
 */
using System;
using System.Collections.Generic;

namespace CylaLia.AppEngine.BT360Plugin.Models
{
    public class BatchDetailsModel
    {
        public List<ExError> DatabaseErrors { get; set; }
        public List<String> ErrorCodes { get; set; }

        // Batch Details
        public string ItemName { get; set; }

        public string DistNumber { get; set; }
        public bool? ButtonsEnabled { get; set; }
    }
}
