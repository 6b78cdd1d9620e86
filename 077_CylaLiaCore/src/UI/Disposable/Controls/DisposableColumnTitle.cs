/*
 * Wraps a column title COM object from the SAP Business One UI API, forwarding the caption, the
 * sortable flag, clicks and sort requests straight to it.
 */
using CylaLia.Core.UI.Disposable.Base;

namespace CylaLia.Core.UI.Disposable.Controls
{
    public class DisposableColumnTitle: DisposableBase
    {
        public string Caption { get { return (OriginalComObject as SAPbouiCOM.ColumnTitle).Caption; } set { (OriginalComObject as SAPbouiCOM.ColumnTitle).Caption = value; } }
        public bool Sortable { get { return (OriginalComObject as SAPbouiCOM.ColumnTitle).Sortable; } set{ (OriginalComObject as SAPbouiCOM.ColumnTitle).Sortable = value; } }

        public DisposableColumnTitle(SAPbouiCOM.ColumnTitle columnTitle, IDisposableBase parentColumn):base(columnTitle, parentColumn)
        {

        }
        /// <summary>
        /// The defaults make a bare Click() send ct_Regular with a modifier mask of 0, which is a
        /// plain click with no modifier keys.
        /// </summary>
        public void Click(SAPbouiCOM.BoCellClickType ClickType = SAPbouiCOM.BoCellClickType.ct_Regular, int ModifiersMask = 0)
        {
            (OriginalComObject as SAPbouiCOM.ColumnTitle).Click(ClickType, ModifiersMask);
        }
        public void Sort(SAPbouiCOM.BoGridSortType sortType)
        {
            (OriginalComObject as SAPbouiCOM.ColumnTitle).Sort(sortType);
        }
    }
}
