/*
 * Wraps the row header area of an SAP Business One grid, with the owning DisposableGrid as parent.
 * The constructor wraps the header's title object and registers it under the same fixed key that
 * DisposableGridColumn uses for its title, and TitleObject returns that stored wrapper. Width and
 * the per-row GetText and SetText forward to the COM object on each call. rowIndex is passed
 * through unchanged, and COM exceptions are rethrown as they are.
 */
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.Core.UI.Disposable.Controls
{
    public class DisposableGridRowHeaders : CylaLia.Core.UI.Disposable.Base.DisposableBase
    {
        public DisposableColumnTitle TitleObject
        {
            get
            {
                return _columnTitle;
            }
        }
        private DisposableColumnTitle _columnTitle;
        public DisposableGridRowHeaders(SAPbouiCOM.RowHeaders originalComObject, DisposableGrid parent)
            : base(originalComObject, parent)
        {
            SAPbouiCOM.ColumnTitle columnTitle = (OriginalComObject as SAPbouiCOM.RowHeaders).TitleObject;
            _columnTitle = new DisposableColumnTitle(columnTitle, this);
            AddChildObject("0D0003A4-3418-4C84-A78A-5CE9B87C522A", _columnTitle);
        }
        public int Width
        {
            get
            {
                return (OriginalComObject as SAPbouiCOM.RowHeaders).Width;
            }
            set
            {
                (OriginalComObject as SAPbouiCOM.RowHeaders).Width = value;
            }
        }

        public string GetText(int rowIndex)
        {
            try
            {
                return (OriginalComObject as SAPbouiCOM.RowHeaders).GetText(rowIndex);
            }
            catch
            {
                throw;
            }
        }
        public void SetText(int rowIndex, string newVal)
        {
            try
            {
                (OriginalComObject as SAPbouiCOM.RowHeaders).SetText(rowIndex, newVal);
            }
            catch
            {
                throw;
            }
        }
    }
}
