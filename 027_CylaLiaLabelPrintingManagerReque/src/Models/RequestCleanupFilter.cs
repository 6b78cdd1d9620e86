using System;
using System.Collections.Generic;

namespace CylaLia.LabelPrinting.Manager.Requests.Models
{
    /// <summary>
    /// The clean-up wizard's selection of requests (RequestCleanupService.Preview); an empty field selects all.
    /// </summary>
    public class RequestCleanupFilter
    {
        public DateTime? DateFrom { get; set; }
        public DateTime? DateTo { get; set; }
        public long? RequestIdFrom { get; set; }
        public long? RequestIdTo { get; set; }
        public string CompanyDatabase { get; set; }
        public string Requester { get; set; }
        public string Printer { get; set; }
        public string Status { get; set; }
        public string ReportStatus { get; set; }
    }

    /// <summary>
    /// The requests a filter selects: every id (what the clean-up exports and deletes), their count, and the first
    /// rows for the wizard to show.
    /// </summary>
    public class RequestCleanupPreview
    {
        public List<long> RequestIds { get; } = new List<long>();
        public List<RequestPreviewRow> Rows { get; } = new List<RequestPreviewRow>();
        public int TotalCount { get; set; }
    }

    public class RequestPreviewRow
    {
        public long RequestId { get; set; }
        public DateTime? DateTime { get; set; }
        public string CompanyDatabase { get; set; }
        public string Requester { get; set; }
        public string Status { get; set; }
        public string ReportStatus { get; set; }
        public string Printer { get; set; }
    }
}
