/*
 * Writes objects of one type into a spreadsheet worksheet, one row per object, beside extra
 * computed columns. The constructor records the property list and writes the header row, so each
 * later ExportRow lays out its cells in the same order. A flag chooses whether the properties or
 * the dynamic columns come first, and the other block starts right after it. The row field is
 * shared state: it starts at the header and moves down one after the header and after each
 * exported row.
 */
using CylaLia.Core.DI.Tools;
using ExcelLibrary.SpreadSheet;
using PostSharp.Patterns.Diagnostics;
using System;
using System.Collections.Generic;
using System.Linq;

namespace CylaLia.ProcessForce.API.Costing.New.Export
{
    internal class ExcelExportCache : ExportCache
    {
        /// <summary>
        /// 1-based row for the next write: 1 for the header, then 2 for the first data row.
        /// </summary>
        public int row;

        public Worksheet MyWorksheet { get; set; }

        private Type ExportType { get; set; }

        public ExcelExportCache(Type typeToExport, bool standardFirst, Worksheet sheet, IEnumerable<DynamicExportDefinition> dynamic)
        {
            row = 1;
            ExportType = typeToExport;
            MyWorksheet = sheet;
            StandardFirts = standardFirst;

            // Copied into a list once so the columns can be read by index in a fixed order.
            Dynamics = new List<DynamicExportDefinition>(dynamic);

            CreateHeaderRow();
        }

        private void CreateHeaderRow()
        {

            // This order fixes the column of each property in the header and in every data row.
            var propOrder = ExportType.GetPublicProperties();
            PropOrder = propOrder;
            if (StandardFirts)
            {
                ProduceHeaderPropertis();
                ProduceDynamicHeaderProperties(propOrder.Length);

            }
            else
            {
                ProduceDynamicHeaderProperties();
                ProduceHeaderPropertis(Dynamics.Count);
            }
            row++;
        }

        /// <summary>
        /// Takes a zero-based offset: with 2 dynamic columns and 3 properties, startForm 2 writes
        /// the names to columns 3 to 5.
        /// </summary>
        private void ProduceHeaderPropertis(int startForm = 0)
        {

            int i = 0;
            for (int col = startForm + 1; col <= PropOrder.Length + startForm; col++)
            {
                MyWorksheet.Cells[row, col] = new Cell(PropOrder[i].Name);
                i++;
            }


        }
        private void ProduceDynamicHeaderProperties(int startFrom = 0)
        {
            int i = 0;
            for (int col = startFrom + 1; col < startFrom + Dynamics.Count + 1; col++)
            {
                MyWorksheet.Cells[row, col] = new Cell(Dynamics[i].ColName);
                i++;
            }


        }

        /// <summary>
        /// Unlike the header methods, startFrom is the first column itself: with 3 properties
        /// first, the dynamic columns start at column 4.
        /// </summary>
        private void PrintProperties<T>(T entity, IItemCostingEntry cost, int startFrom = 1)
        {
            int i = 0;
            for (int col = startFrom; col < PropOrder.Length + startFrom; col++)
            {

                var value = PropOrder[i].GetValue(entity);
                Type type = PropOrder[i].PropertyType;

                if (type.IsEnum)
                {
                    MyWorksheet.Cells[row, col] = new Cell(type.GetEnumName(value));
                }
                else
                {
                    if (type == typeof(string))
                    {
                        // The string is written as text, exactly as it is.
                        // A null string is written as an empty string.
                        MyWorksheet.Cells[row, col] = new Cell($"{value}");
                    }
                    else
                    {
                        MyWorksheet.Cells[row, col] = new Cell(value?.ToString() ?? string.Empty);
                    }
                }

                i++;
            }
        }

        private void PrintDynamics<T>(T entity, IItemCostingEntry cost, int startFrom = 1)
        {
            int i = 0;
            for (int col = startFrom; col < startFrom + Dynamics.Count; col++)
            {

                var value = Dynamics[i].GetValue(entity, cost);
                // A null value leaves the cell unwritten, so that column stays blank in this row.
                if (value != null)
                {
                    this.MyWorksheet.Cells[this.row, col] = new Cell(value.ToString());
                }
                i++;
            }

        }

        public void ExportRow<T>(T entity, IItemCostingEntry cost)
        {

            if (StandardFirts)
            {
                PrintProperties(entity, cost);
                PrintDynamics(entity, cost, PropOrder.Length + 1);
            }
            else
            {
                PrintDynamics(entity, cost);
                PrintProperties(entity, cost, Dynamics.Count + 1);
            }
            // Moves to the next row so the next call does not overwrite this one.
            row++;
        }

        internal void Clear()
        {
            Memory.ReleaseComObject(MyWorksheet);
        }
    }
}
