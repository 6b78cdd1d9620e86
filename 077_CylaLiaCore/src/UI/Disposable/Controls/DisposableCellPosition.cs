/*
 * Wraps a SAPbouiCOM CellPosition, exposing its column and row indexes read-only by casting the
 * stored OriginalComObject on every read rather than caching the values.
 */
#region

using CylaLia.Core.UI.Disposable.Base;

using SAPbouiCOM;

#endregion

namespace CylaLia.Core.UI.Disposable.Controls
{
    public class DisposableCellPosition : DisposableBase
    {
        public int ColumnIndex
        {
            get { return (OriginalComObject as CellPosition).ColumnIndex; }
        }

        public int rowIndex
        {
            get { return (OriginalComObject as CellPosition).rowIndex; }
        }

        /// <summary>
        /// Passes the COM object and parent straight to the base, which holds them for the
        /// properties above.
        /// </summary>
        public DisposableCellPosition(CellPosition originalComObject, IDisposableBase parent)
            : base(originalComObject, parent)
        {
        }
    }
}
