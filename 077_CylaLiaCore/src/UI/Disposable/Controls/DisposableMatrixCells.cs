/*
 * Wraps a column's cell collection and hands out one cell wrapper per index string. Each wrapper
 * is created on its first request and cached as a child under that same string, so repeated
 * requests share it. Count reads straight from the COM collection.
 */
using CylaLia.Core.UI.Disposable.Base;
using CylaLia.Core.UI.Disposable.Exceptions;
using SAPbouiCOM;
using System;

namespace CylaLia.Core.UI.Disposable.Controls
{
    public class DisposableMatrixCells : DisposableBase
    {
        public int Count { get => (OriginalComObject as SAPbouiCOM.Cells).Count; }
        public DisposableMatrixCells(SAPbouiCOM.Cells originalComObject, DisposableMatrixColumn parentColumn) : base(originalComObject, parentColumn) { }

        /// <summary>
        /// The index works as a string cache key but must parse as an integer for the COM lookup.
        /// Non-numeric text makes Convert.ToInt32 throw, and that exception is rethrown. Keys
        /// compare as strings, so "1" and "01" reach the same cell but are cached as two separate
        /// wrappers.
        /// </summary>
        public DisposableMatrixCell Item(string index)
        {
            
            try
            {
                DisposableMatrixCell disposableMatrixCell;
                if (ChildObjects.ContainsKey(index))
                {
                    // The as cast yields null if some other kind of child object is stored under
                    // this key.
                    disposableMatrixCell = ChildObjects[index] as DisposableMatrixCell;
                }
                else
                {
                    var mtxCell = (OriginalComObject as SAPbouiCOM.Cells).Item(Convert.ToInt32(index));
                    var disposableCell = new DisposableMatrixCell(mtxCell, this);
                    AddChildObject(index, disposableCell);
                    disposableMatrixCell = disposableCell;
                }
                return disposableMatrixCell;
            }
            catch (Exception ex)
            {

                throw;
            }
        }
    }
}
