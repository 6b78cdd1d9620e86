/*
 * Two target database kinds: SQL and SAP.
 */
namespace CylaLia.LabelPrinting.Core.Database.DataStructure.Enumerations
{
    public enum TargetDbType
    {
        SQL,
        SAP
    }
}
