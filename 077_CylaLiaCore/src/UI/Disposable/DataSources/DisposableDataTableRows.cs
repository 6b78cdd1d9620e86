/*
 * Wraps the row collection of one data table. Count, Offset and the Add, Clear and Remove calls go
 * straight through to the underlying COM rows object. Its parent is the wrapper of the data table
 * that owns the rows.
 */
using System;
using SAPbouiCOM;
using CylaLia.Core.DI.Database;
using CylaLia.Core.UI.Disposable.Base;
namespace CylaLia.Core.UI.Disposable.DataSources
{
  
    public class DisposableDataTableRows : DisposableBase
    {

        public int Count
        {
            get
            {
                // The count is read from the COM object on every access, with no cached value
                // here, so it changes right after Add, Clear or Remove.
                return (this.OriginalComObject as DataRows).Count;
            }
        }

        public int Offset
        {
            get
            {
                return (this.OriginalComObject as DataRows).Offset;
            }
            set
            {
                (this.OriginalComObject as DataRows).Offset = value;
            }
        }

        public DisposableDataTableRows(DataRows originalComObject, DisposableDataTable parentDataTable)
            : base(originalComObject, parentDataTable)
        {

        }

        /// <summary>
        /// With no argument, one row is appended. Any other count goes to the COM call unchanged.
        /// </summary>
        public void Add(int count = 1)
        {
            try
            {
                (this.OriginalComObject as DataRows).Add(count);
                
            }
            catch (Exception ex)
            {
                
                // The bare throw rethrows the caught exception with its original stack trace, so
                // callers see the COM error as it was raised.
                throw;
            }
        }

        public void Clear()
        {
            try
            {
                (this.OriginalComObject as DataRows).Clear();
                
            }
            catch (Exception ex)
            {
                
                throw;
            }
        }

        /// <summary>
        /// No range check happens here; the index reaches the COM call unchanged.
        /// </summary>
        public void Remove(int Index)
        {
            try
            {
                (this.OriginalComObject as DataRows).Remove(Index);
                
            }
            catch (Exception ex)
            {
                
                throw;
            }
        }

    }
}
