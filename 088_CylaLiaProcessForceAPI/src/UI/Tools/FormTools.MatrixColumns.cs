/*
 * Maps each visible column of an SAP Business One matrix to its position, so callers can find a
 * column's index by its unique ID or list the visible IDs. The map is filled once in the
 * constructor and only read afterwards.
 */
using CylaLia.Core.DI.Database;
using System;
using System.Collections.Generic;
using System.Linq;
using CylaLia.ProcessForce.API.Exceptions;
using SAPbouiCOM;
using CylaLia.Core.DI.Tools;

namespace CylaLia.ProcessForce.API.UI.Tools
{
    using CylaLia.ProcessForce.API.Documents.QualityControl.QualityControlTestPool;

    internal static partial class FormTools
    {
        internal partial class MatrixColumns
        {
            internal MatrixColumns(SAPbouiCOM.Matrix mtx)
            {
                ColumnIndexes = new Dictionary<string, int>();
                SAPbouiCOM.Columns cols = mtx.Columns;
                int count = cols.Count;
                try
                {
                    // Hidden columns still advance i, so the stored indexes are positions in the
                    // full collection: with A visible, B hidden and C visible, the map holds A→0
                    // and C→2.
                    for (int i = 0; i < count; i++)
                    {
                        SAPbouiCOM.Column c = cols.Item(i);
                        if (c.Visible)
                        {
                            string uniqueId = c.UniqueID;
                            ColumnIndexes.Add(uniqueId, i);
                        }
                    }
                }
                finally
                {
                    // The Columns wrapper is released even when reading a column throws; the
                    // matrix passed in is left to the caller.
                    CylaLia.Core.DI.Tools.Memory.ReleaseComObject(cols);
                }
            }

            internal int GetColumnIndex(string columnName)
            {
                // Unknown or hidden column IDs give -1 instead of an exception.
                int index = -1;
                try
                {
                    if (ColumnIndexes.ContainsKey(columnName)) index = ColumnIndexes[columnName];
                }
                catch
                {
                }
                return index;
            }

            internal List<string> GetColumNames()
            {
                return ColumnIndexes.Keys.ToList();
            }
        }

        internal enum QCMatrixKind
        {
            TestProperty = 0,
            ItemProperty = 1,
        }
    }
}
