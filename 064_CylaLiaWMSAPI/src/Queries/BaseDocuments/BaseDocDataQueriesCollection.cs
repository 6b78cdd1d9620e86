/*
 * Internal holder for four settable query strings: lines, line expenses, expenses and special
 * lines.
 */
namespace CylaLia.WMS.API.Queries.BaseDocuments
{
    class BaseDocDataQueriesCollection
    {
        public string BaseDocLinesQuery { get; set; }
        public string BaseDocLineExpensesQuery { get; set; }
        public string BaseDocExpensesQuery { get; set; }
        public string BaseDocSpecialLinesQuery { get; set; }
    }
}
