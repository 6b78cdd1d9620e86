/*
 * Pairs a column alias with its description as two settable strings.
 */
namespace CylaLia.LabelPrinting.Database.SAPDBSetup
{
    public struct DbFindField
    {
        public string ColumnAlias { get; set; }
        public string ColumnDescription { get; set; }
    }
}
