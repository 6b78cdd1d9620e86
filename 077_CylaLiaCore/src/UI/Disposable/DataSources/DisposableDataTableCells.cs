/*
 * Wraps a column's COM cell collection: Count reads straight from COM, and Item hands out one cell
 * wrapper per index, registered as a child of this collection.
 */
using CylaLia.Core.UI.Disposable.Base;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.Core.UI.Disposable.DataSources
{
  public class DisposableDataTableCells:DisposableBase
  {
    public int Count
    {
      get
      {
        return (OriginalComObject as SAPbouiCOM.DataCells).Count;
      }
    }

    public DisposableDataTableCells(SAPbouiCOM.DataCells originalComObject, DisposableDataTableColumn parentDataTableColumn) : base(originalComObject, parentDataTableColumn)
    {
    }
    public DisposableDataTableCell Item(int index)
    {
      // The index becomes the cache key, so Item(3) looks up "3" in ChildObjects and reuses any
      // wrapper found there.
      var key = index.ToString();
      if (ChildObjects.ContainsKey(key))
      {
        return ChildObjects[key] as DisposableDataTableCell;
      }
      var originalComObject = (OriginalComObject as SAPbouiCOM.DataCells).Item(index);
      var disposableComObject = new CylaLia.Core.UI.Disposable.DataSources.DisposableDataTableCell(originalComObject, this);
      AddChildObject(key, disposableComObject);
      return disposableComObject;
    }

  }
}
