/*
 * Wraps a data table's COM column collection and caches one column wrapper per UID as a child
 * object. Item reuses a cached wrapper or wraps the COM column, Add refuses a UID already cached
 * before creating the column in COM, and Remove deletes in COM and then drops the cached wrapper.
 */
using CylaLia.Core.UI.Disposable.Base;
using CylaLia.Core.UI.Disposable.Exceptions;
using PostSharp.Patterns.Diagnostics;
using System;
using System.Collections.Generic;

namespace CylaLia.Core.UI.Disposable.DataSources
{
  public class DisposableDataTableColumns: DisposableBase
  {
    public int Count
    {
      get
      {
        return (OriginalComObject as SAPbouiCOM.DataColumns).Count;
      }
    }

    public DisposableDataTableColumns(SAPbouiCOM.DataColumns originalComObject, CylaLia.Core.UI.Disposable.DataSources.DisposableDataTable parentDataTable) : base(originalComObject, parentDataTable)
    {
    }

    public DisposableDataTableColumn Item(string index)
    {
      if (ChildObjects.ContainsKey(index))
      {
        return ChildObjects[index] as DisposableDataTableColumn;
      }
      var originalComObject = (OriginalComObject as SAPbouiCOM.DataColumns).Item(index);
      var disposableComObject = new CylaLia.Core.UI.Disposable.DataSources.DisposableDataTableColumn(originalComObject, this);
      AddChildObject(index, disposableComObject);
      return disposableComObject;
    }

    public DisposableDataTableColumn Add(string UID,SAPbouiCOM.BoFieldsType ColFieldType, int DataSize = 254)
    {
      // Only the cache is checked, so a column present in COM but never fetched through Item or
      // Add reaches the COM Add call.
      if (ChildObjects.ContainsKey(UID))
      {
        throw new DataTableColumnAlreadyExistsException();
      }
      var originalComObject = (OriginalComObject as SAPbouiCOM.DataColumns).Add(UID, ColFieldType, DataSize);
      var disposableComObject = new CylaLia.Core.UI.Disposable.DataSources.DisposableDataTableColumn(originalComObject, this);
      AddChildObject(UID, disposableComObject);
      return disposableComObject;
    }

    public void Remove(string Index)
    {
      // Remove needs a wrapper obtained earlier through Item or Add; otherwise it throws even when
      // COM has the column.
      if (!ChildObjects.ContainsKey(Index))
      {
        throw new DataTableColumnDoesNotExistException();
      }
      (OriginalComObject as SAPbouiCOM.DataColumns).Remove(Index);
      // The cached wrapper is dropped from ChildObjects after removal.
      ChildObjects.Remove(Index);
    }
  }
}
