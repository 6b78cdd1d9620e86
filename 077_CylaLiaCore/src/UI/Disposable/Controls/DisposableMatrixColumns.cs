/*
 * Wraps a SAPbouiCOM.Columns COM collection and hands out each column as a DisposableMatrixColumn,
 * cached in ChildObjects under the column's string ID. Lookups by ID or by position reuse a cached
 * wrapper or create and register a new one, so repeated calls return the same instance. Add and
 * Remove change the COM collection and the cache together.
 */
using CylaLia.Core.UI.Disposable.Base;
using CylaLia.Core.UI.Disposable.Exceptions;
using System.Collections.Generic;

namespace CylaLia.Core.UI.Disposable.Controls
{
    public class DisposableMatrixColumns : DisposableBase
    {
        /// <summary>
        /// Read from the live COM collection, so it also counts columns that have never been
        /// wrapped or cached here.
        /// </summary>
        public int Count => (OriginalComObject as SAPbouiCOM.Columns).Count;

        public DisposableMatrixColumns(SAPbouiCOM.Columns originalComObject, DisposableMatrix parentMatrix) : base(originalComObject, parentMatrix)
        {
        }

        public DisposableMatrixColumn Item(string Index)
        {
            try
            {
                DisposableMatrixColumn ret;
               
                // On a cache miss the COM lookup runs first, so if it throws, no wrapper is
                // registered.
                if(ChildObjects.ContainsKey(Index))
                {
                    ret = (ChildObjects[Index] as DisposableMatrixColumn);
                }
                else
                {
                    var column = (OriginalComObject as SAPbouiCOM.Columns).Item(Index);

                    var disposableMatrixColumn = new DisposableMatrixColumn(column, this);
                    AddChildObject(Index, disposableMatrixColumn);
                    ret = disposableMatrixColumn;
                }
              

                return ret;
            }
            catch
            {
                throw;
            }
        }

        public DisposableMatrixColumn Item(int Index)
        {
            try
            {
                DisposableMatrixColumn ret;
                // Integer lookups are cached under the column's unique ID, so a position lookup
                // and a lookup by that ID share one cache entry and return the same wrapper.
                var column = (OriginalComObject as SAPbouiCOM.Columns).Item(Index);
                var key = column.UniqueID;
                // Unlike the string overload, this queries the COM collection on every call, even
                // on a cache hit, because the key is only known after that lookup.
                if (ChildObjects.ContainsKey(key))
                {
                    ret = (ChildObjects[key] as DisposableMatrixColumn);
                }
                else
                {
                    var disposableMatrixColumn = new DisposableMatrixColumn(column, this);
                    AddChildObject(key, disposableMatrixColumn);
                    ret = disposableMatrixColumn;
                }


                return ret;
            }
            catch
            {
                throw;
            }
        }

        public DisposableMatrixColumn Add(string UID, SAPbouiCOM.BoFormItemTypes Type)
        {
            try
            {
                // Only cached columns are checked here; a UID that exists in COM but was never
                // wrapped passes this check and reaches the COM Add call.
                if (ChildObjects.ContainsKey(UID))
                {
                    throw new MatrixColumnAlreadyExistsException();
                }

                var column = (OriginalComObject as SAPbouiCOM.Columns).Add(UID, Type);

                var disposableMatrixColumn = new DisposableMatrixColumn(column, this);
                AddChildObject(UID, disposableMatrixColumn);

                return disposableMatrixColumn;
            }
            catch
            {
                throw;
            }
        }

        public void Remove(string Index)
        {
            try
            {
                // Only columns already wrapped through Item or Add can be removed through this
                // method.
                if (!ChildObjects.ContainsKey(Index))
                {
                    throw new MatrixColumnDoesNotExistException();
                }

                (OriginalComObject as SAPbouiCOM.Columns).Remove(Index);
                // The COM removal runs first, so if it throws, the cached wrapper stays in place;
                // otherwise the wrapper is uncached and then released.
                var removedColumn = ChildObjects[Index] as DisposableMatrixColumn;
                ChildObjects.Remove(Index);
                removedColumn?.Release();
            }
            catch
            {
                throw;
            }
        }
    }
}
