/*
 * Carries the values produced for one batch: its number, revision, dates, origin, supplier number,
 * and quality and batch status. Setters are internal, so only this assembly fills a result. Status
 * text is parsed through the converter methods, then read back as enums, string codes or the SAP
 * Business One status enum.
 */
using CylaLia.ProcessForce.API.Documents._Other_.AdditionalBatchDetails;
using SAPbobsCOM;
using System;
using System.Text;

namespace CylaLia.ProcessForce.API.Generators
{
    public class BatchNumberGeneratedResults
    {
        public string Revision { get; internal set; }
        public string RevisionDscription { get; internal set; }

        public string DistNumber { get; internal set; }

        public DateTime AdmissionDate { get; internal set; }
        public DateTime ManufacturingDate { get; internal set; }
        public DateTime ExpiryDate { get; internal set; }
        /// <summary>
        /// Alias with no storage of its own that returns ExpiryDate, so assigning ExpiryDate
        /// changes both.
        /// </summary>
        public DateTime ExpiryTime { get { return ExpiryDate; } }
        public DateTime InspectionDate { get; internal set; }
        public DateTime NextInspectionDate { get; internal set; }
        public DateTime LastInspectionDate { get; internal set; }

        public DateTime ConsumeDate { get; internal set; }

        public DateTime WarningConsumeDate { get; internal set; }

        public DateTime WarningExpiryDate { get; internal set; }

        public QCStatus QCStatus { get; internal set; }

        public string QCStatusStr { get { return QCStatusConverter.Convert(QCStatus); } }

        public BatchStatus Status { get; internal set; }

        public string SuppNumber { get; internal set; }

        public string Origin { get; internal set; }

        public DateTime BestBeforeDate { get; internal set; }

        /// <summary>
        /// Released maps to "0", NotAccesible to "1" and Locked to "2". Any other value falls out
        /// of the switch to the final "0", so Released and unmatched statuses share a code.
        /// </summary>
        public string StatusStr
        {
            get
            {
                switch (Status)
                {
                    case BatchStatus.Released:
                        return "0";
                    case BatchStatus.NotAccesible:
                        return "1";
                    case BatchStatus.Locked:
                        return "2";
                }
                return "0";
            }
        }

        /// <summary>
        /// Parses status text through BatchStatusConverter; both StatusStr and SAPStatus read the
        /// enum value this sets.
        /// </summary>
        internal void SetStatus(string staus)
        {
            Status = BatchStatusConverter.Convert(staus);
        }

        internal void SetQCStatus(string status)
        {
            QCStatus = QCStatusConverter.Convert(status);
        }

        public BoDefaultBatchStatus SAPStatus
        {
            get
            {
                return BatchStatusConverter.Convert(Status);
            }
        }

    }
}
