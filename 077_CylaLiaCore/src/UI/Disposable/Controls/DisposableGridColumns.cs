/*
 * Wraps an SAP Business One grid's column collection and hands out one DisposableGridColumn per
 * key. Item builds a wrapper on the first request, registers it in ChildObjects under the given
 * index string and returns that cached instance afterwards. Count is read live from the COM
 * collection.
 */
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.Core.UI.Disposable.Controls
{
    public class DisposableGridColumns : CylaLia.Core.UI.Disposable.Base.DisposableBase
    {
        public int Count
        {
            get
            {
                return (OriginalComObject as SAPbouiCOM.GridColumns).Count;
            }
        }

        public DisposableGridColumns(SAPbouiCOM.GridColumns originalComObject, DisposableGrid parentGrid)
            : base(originalComObject, parentGrid) { }

        public DisposableGridColumn Item(string index)
        {
            try
            {
                if (ChildObjects.ContainsKey(index))
                {
                    return ChildObjects[index] as DisposableGridColumn;
                }
                else
                {
                    // If the COM lookup fails, the exception propagates through the rethrow and
                    // nothing is registered under the key.
                    SAPbouiCOM.GridColumn comColumn = (OriginalComObject as SAPbouiCOM.GridColumns).Item(index);
                    DisposableGridColumn column = new DisposableGridColumn(comColumn, this);
                    AddChildObject(index, column);
                    return column;
                }
            }
            catch
            {
                throw;
            }
        }
    }
}
