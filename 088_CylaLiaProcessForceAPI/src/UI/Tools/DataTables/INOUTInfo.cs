/*
 * Carries one item's fields; DataTableRow copies all but Revision into its five cells.
 */
namespace CylaLia.ProcessForce.API.UI.Tools.DataTables
{
    internal class INOUTInfo
    {
        public string Revision;
        public string ItemCode;
        public string ItemName;
        public int BaseLine;
        public string ItemType;
        public int sequence;
    }
}
