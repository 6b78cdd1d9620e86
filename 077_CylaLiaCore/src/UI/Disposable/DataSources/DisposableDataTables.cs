/*
 * Wraps a form's data table collection and hands out one wrapper per table name. Item and Add both
 * store their wrappers in the inherited child objects, keyed by table name. A table fetched or
 * created once therefore comes back as the same wrapper on later Item calls.
 */
using System;
using CylaLia.Core.UI.Disposable.Base;
using SAPbouiCOM;
using CylaLia.Core.UI.Disposable.Exceptions;

namespace CylaLia.Core.UI.Disposable.DataSources
{

    public class DisposableDataTables : DisposableBase
    {

        public Int32 Count
        {
            get
            {
                return (OriginalComObject as DataTables).Count;
            }
        }

        public DisposableDataTables(DataTables originalComObject, DisposableDataSources parentDataSources)
            : base(originalComObject, parentDataSources)
        {
        }

        public DisposableDataTable Item(string index)
        {
            // For example, the first Item("DT_1") finds no child, so it fetches the COM table,
            // wraps it and stores it. A second Item("DT_1") returns that same wrapper without a
            // COM call.
            if (this.ChildObjects.ContainsKey(index))
            {
                // The as cast yields null if the child stored under this name has another type.
                return this.ChildObjects[index] as DisposableDataTable;
            }
            else
            {
                DataTable comObject = (this.OriginalComObject as DataTables).Item(index);
                DisposableDataTable disposableObject = new DisposableDataTable(comObject, this);
                this.AddChildObject(index, disposableObject);
                return disposableObject;
            }
        }

        public DisposableDataTable Add(string UniqueID)
        {
                // The duplicate check looks only at the wrappers held here. A name that is already
                // wrapped throws before any COM call is made.
                if (this.ChildObjects.ContainsKey(UniqueID))
                {
                    throw new DataTableAlreadyExistsException();
                }
                else
                {
                    DataTable comObject = (this.OriginalComObject as DataTables).Add(UniqueID);
                    DisposableDataTable disposableObject = new DisposableDataTable(comObject, this);
                    this.AddChildObject(UniqueID, disposableObject);
                    return disposableObject;
                }
        }

    }
}
