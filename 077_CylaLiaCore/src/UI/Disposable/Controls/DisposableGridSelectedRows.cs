/*
 * Wraps a grid's SelectedRows COM object under a DisposableGridRows parent. Count and each method
 * cast the stored OriginalComObject on every call and forward their arguments unchanged, so every
 * change acts directly on the live selection.
 */
#region

using CylaLia.Core.UI.Disposable.Base;
using SAPbouiCOM;

#endregion

namespace CylaLia.Core.UI.Disposable.Controls
{
    public class DisposableGridSelectedRows : DisposableBase
    {
        public int Count
        {
            get { return (OriginalComObject as SelectedRows).Count; }
        }

        /// <summary>
        /// The parent is typed as DisposableGridRows, so only a grid rows wrapper can own this
        /// object.
        /// </summary>
        public DisposableGridSelectedRows(SelectedRows originalComObject, DisposableGridRows parentGridRows)
            : base(originalComObject, parentGridRows)
        {
        }

        public void Add(int rowIndex)
        {
            (OriginalComObject as SelectedRows).Add(rowIndex);
        }

        public void AddRange(int rowIndex, int RowCount)
        {
            (OriginalComObject as SelectedRows).AddRange(rowIndex, RowCount);
        }

        public void Clear()
        {
            (OriginalComObject as SelectedRows).Clear();
        }

        public void Remove(int rowIndex)
        {
            (OriginalComObject as SelectedRows).Remove(rowIndex);
        }
    }
}
