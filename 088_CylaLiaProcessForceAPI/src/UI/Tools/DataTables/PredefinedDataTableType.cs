/*
 * Internal enum of predefined data table types, holding one member with value 0.
 */
namespace CylaLia.ProcessForce.API.UI.Tools.DataTables
{
    internal enum PredefinedDataTableType
    {
        InOutDatadaTable
    }
}
