// Stand-in for Resco.Controls.AdvancedList's data model: IDataConnector (a forward-only row
// source), Mapping (the field names of the rows), Row / RowCollection (the loaded rows) and the
// event argument types of the list.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Resco.Controls.AdvancedList
{
    public interface IDataConnector : IDisposable
    {
        bool Open();
        void Close();
        bool MoveNext();
        IList Current { get; }
        bool IsOpen { get; }
        Mapping Mapping { get; }
    }

    public class Mapping
    {
        private readonly List<string> _names = new List<string>();

        public Mapping(string[] names)
        {
            AddColumns(names);
        }

        public string[] Names
        {
            get { return _names.ToArray(); }
        }

        public int FieldCount
        {
            get { return _names.Count; }
        }

        public string this[int index]
        {
            get { return _names[index]; }
        }

        public void AddColumns(string[] names)
        {
            if (names != null)
                _names.AddRange(names);
        }

        public int IndexOf(string name)
        {
            return _names.FindIndex(n => string.Equals(n, name, StringComparison.InvariantCultureIgnoreCase));
        }
    }

    public class Row
    {
        private readonly object[] _data;
        private bool _selected;

        public Row(Mapping fieldNames, IList data)
        {
            FieldNames = fieldNames;
            _data = new object[fieldNames.FieldCount];
            for (int i = 0; i < _data.Length && data != null && i < data.Count; i++)
                _data[i] = data[i];
            TemplateIndex = 0;
            SelectedTemplateIndex = -1;
        }

        internal AdvancedList Owner { get; set; }

        public Mapping FieldNames { get; private set; }

        public int FieldCount
        {
            get { return FieldNames.FieldCount; }
        }

        /// <summary>Position of the row in the list's DataRows; -1 while not in a list.</summary>
        public int Index
        {
            get { return Owner == null ? -1 : Owner.DataRows.IndexOf(this); }
        }

        public int TemplateIndex { get; set; }

        public int SelectedTemplateIndex { get; set; }

        public bool Selected
        {
            get { return _selected; }
            set
            {
                _selected = value;
                if (Owner != null) Owner.Invalidate();
            }
        }

        public object this[int index]
        {
            get { return index >= 0 && index < _data.Length ? _data[index] : null; }
            set { _data[index] = value; }
        }

        /// <summary>Value of the named field; null when the row has no such field.</summary>
        public object this[string name]
        {
            get { return this[FieldNames.IndexOf(name)]; }
            set { _data[FieldNames.IndexOf(name)] = value; }
        }

        public string[] StringData
        {
            get { return _data.Select(d => d == null ? null : d.ToString()).ToArray(); }
        }
    }

    public class RowCollection : List<Row>
    {
    }

    public class RowEventArgs : EventArgs
    {
        public RowEventArgs(Row dataRow, int rowIndex)
        {
            DataRow = dataRow;
            RowIndex = rowIndex;
        }

        public Row DataRow { get; private set; }
        public int RowIndex { get; private set; }
    }

    public class CellEventArgs : RowEventArgs
    {
        public CellEventArgs(Row dataRow, Cell cell, int rowIndex, int cellIndex)
            : base(dataRow, rowIndex)
        {
            Cell = cell;
            CellIndex = cellIndex;
        }

        public Cell Cell { get; private set; }
        public int CellIndex { get; private set; }
    }

    public class ValidateDataArgs : EventArgs
    {
        public ValidateDataArgs(Row dataRow)
        {
            DataRow = dataRow;
        }

        public Row DataRow { get; private set; }

        /// <summary>Set to leave the row out of the list.</summary>
        public bool Skip { get; set; }
    }

    public delegate void RowEventHandler(object sender, RowEventArgs e);
    public delegate void CellEventHandler(object sender, CellEventArgs e);

    /// <summary>A click on a ButtonCell (AdvancedList.ButtonClick).</summary>
    public delegate void ButtonEventHandler(object sender, CellEventArgs e);
    public delegate void ValidateDataEventHandler(object sender, ValidateDataArgs e);
}
