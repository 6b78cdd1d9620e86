/*
 * Wraps one COM data-table column, reading its name, type and maximum length live from COM and
 * building the column's cell collection wrapper as soon as the column is wrapped.
 */
using CylaLia.Core.UI.Disposable.Base;
using System;

namespace CylaLia.Core.UI.Disposable.DataSources
{
  public class DisposableDataTableColumn: DisposableBase
  {
    DisposableDataTableCells _cells;
    public DisposableDataTableCells Cells
    {
      get { return _cells; }
    }

    public int MaxLength
    {
      get
      {
        return (OriginalComObject as SAPbouiCOM.DataColumn).MaxLength;
      }
    }

    public string Name
    {
      get
      {
        return (OriginalComObject as SAPbouiCOM.DataColumn).Name;
      }
    }

    public SAPbouiCOM.BoFieldsType Type
    {
      get
      {
        return (OriginalComObject as SAPbouiCOM.DataColumn).Type;
      }
    }

    public DisposableDataTableColumn(SAPbouiCOM.DataColumn originalComObject, DisposableDataTableColumns parentDataTableColumns) : base(originalComObject, parentDataTableColumns)
    {
      // The base constructor has already set OriginalComObject; the cells wrapper is built once
      // here, so Cells always returns this one instance.
      var cells = (OriginalComObject as SAPbouiCOM.DataColumn).Cells;
      _cells = new CylaLia.Core.UI.Disposable.DataSources.DisposableDataTableCells(cells, this);
      AddChildObject("6E439523-9732-4DAB-8300-17A57B7A3AA5", _cells);
    }
  }
}
