// Small working replacement for ExcelLibrary.SpreadSheet: a workbook of named worksheets whose
// cells (row and column counted from 0) are written to an Excel 97-2003 (.xls) file by NPOI's HSSF.
using System;
using System.Collections.Generic;
using System.IO;
using NPOI.HSSF.UserModel;

namespace ExcelLibrary.SpreadSheet
{
    public class Workbook
    {
        public List<Worksheet> Worksheets { get; } = new List<Worksheet>();

        /// <summary>
        /// Writes every worksheet, in order, to the .xls file (an existing file is replaced).
        /// </summary>
        public void Save(string file)
        {
            var workbook = new HSSFWorkbook();
            foreach (Worksheet worksheet in Worksheets)
            {
                var sheet = workbook.CreateSheet(worksheet.Name);
                foreach (KeyValuePair<Tuple<int, int>, Cell> cell in worksheet.Cells.Items)
                {
                    var row = sheet.GetRow(cell.Key.Item1) ?? sheet.CreateRow(cell.Key.Item1);
                    var target = row.CreateCell(cell.Key.Item2);
                    object value = cell.Value.Value;
                    if (value == null)
                        continue;
                    if (value is double || value is int || value is decimal || value is float || value is long)
                        target.SetCellValue(Convert.ToDouble(value));
                    else if (value is DateTime)
                        target.SetCellValue((DateTime)value);
                    else if (value is bool)
                        target.SetCellValue((bool)value);
                    else
                        target.SetCellValue(value.ToString());
                }
            }
            using (var stream = new FileStream(file, FileMode.Create, FileAccess.Write))
            {
                workbook.Write(stream);
            }
        }
    }

    public class Worksheet
    {
        public Worksheet(string name)
        {
            Name = name;
            Cells = new CellCollection();
        }

        public string Name { get; set; }

        public CellCollection Cells { get; }
    }

    public class CellCollection
    {
        private readonly SortedDictionary<Tuple<int, int>, Cell> cells = new SortedDictionary<Tuple<int, int>, Cell>();

        internal IEnumerable<KeyValuePair<Tuple<int, int>, Cell>> Items => cells;

        /// <summary>
        /// An unset cell reads as an empty one.
        /// </summary>
        public Cell this[int row, int column]
        {
            get
            {
                Cell cell;
                return cells.TryGetValue(Tuple.Create(row, column), out cell) ? cell : new Cell(null);
            }
            set
            {
                if (row < 0 || column < 0)
                    throw new ArgumentOutOfRangeException(row < 0 ? nameof(row) : nameof(column));
                cells[Tuple.Create(row, column)] = value;
            }
        }
    }

    public class Cell
    {
        public Cell(object value)
        {
            Value = value;
        }

        public object Value { get; set; }

        public string StringValue => Value?.ToString() ?? string.Empty;
    }
}
