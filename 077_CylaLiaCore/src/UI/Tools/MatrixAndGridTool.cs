/*
 * Counts the matrix rows before a clicked row whose combo box in column "257" has no selected
 * value, walking visible rows in order and releasing the COM column objects afterwards.
 */
using System;
using SAPbouiCOM;
using PostSharp.Patterns.Diagnostics;
using PostSharp.Patterns.Diagnostics.Backends.NLog;

namespace CylaLia.Core.UI.Tools
{
    public class MatrixAndGridTool 
    { 
        [Log]
        public static int GetOriginalDbatasourceRowNr(Matrix mtx, int clickedRow) //Clicked row is vRow
        {
            try
            { 
                int DbRowNr = clickedRow - 1;
                Columns cols = mtx.Columns;
                Column col = cols.Item("257");
                Cells cells = col.Cells;
                try
                {
                    DbRowNr = 0;
                    // Rows are 1-based. With row 1 unselected and row 2 set, a clickedRow of 3
                    // returns 1.
                    for (int i = 1; i <= mtx.VisualRowCount; i++)
                    {
                        if (clickedRow == i)
                        {
                            return DbRowNr;
                        }

                        object o = (cells.Item(i).Specific);
                        SAPbouiCOM.ValidValue selVal = (o as SAPbouiCOM.ComboBox).Selected;
                        string sel = selVal == null ? null : selVal.Value;
                        if (string.IsNullOrEmpty(sel) == true)
                            DbRowNr++;
                    }


                }
                finally
                {
                    // Runs on early return or exception too.
                    DI.Tools.Memory.ReleaseComObject(cells, col, cols);
                }
                // Reached only when clickedRow lies outside 1..VisualRowCount, so every visible
                // row is counted.
                return DbRowNr;

            }
            catch (Exception)
            {
                throw;

            }

        }

    }
}
