/*
 * Wraps one data table cell as a child of its cells collection and passes Value straight through
 * to the COM DataCell.
 */
using CylaLia.Core.UI.Disposable.Base;
namespace CylaLia.Core.UI.Disposable.DataSources
{
    public class DisposableDataTableCell : DisposableBase
    {
        public DisposableDataTableCell(SAPbouiCOM.DataCell originalComObject, DisposableDataTableCells parentDataCells) : base(originalComObject, parentDataCells)
        {
        }

        public object Value
        {
            // Nothing is cached, so each get and set reaches the COM object.
            get => (OriginalComObject as SAPbouiCOM.DataCell).Value;
            set => (OriginalComObject as SAPbouiCOM.DataCell).Value = value;
        }
    }
}
