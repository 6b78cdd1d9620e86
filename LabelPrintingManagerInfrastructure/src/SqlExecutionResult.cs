using System.Data;

namespace CylaLia.LabelPrinting.Manager.Infrastructure
{
    /// <summary>
    /// The outcome of a query run on the SAP company for a test (ISAPService.ExecuteSql): its rows, or why it failed.
    /// </summary>
    public class SqlExecutionResult
    {
        public bool Success { get; set; }

        public string Error { get; set; }

        public DataTable Data { get; set; }

        public int RowCount { get; set; }
    }
}
