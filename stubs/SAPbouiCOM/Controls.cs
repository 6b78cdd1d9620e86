// Stand-in for the SAP Business One client's UI API (SAPbouiCOM): the valid values of combo boxes and the
// interfaces the add-ons cast the controls to.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace SAPbouiCOM
{
    public interface IValidValues
    {
        int Count { get; }
        ValidValue Add(string Value, string Description);
        ValidValue Item(object Index);
        void Remove(object Index, BoSearchKey SearchKey = BoSearchKey.psk_ByValue);
    }

    public interface IComboBox
    {
        void Select(object Index, BoSearchKey SearchKey = BoSearchKey.psk_ByValue);
        void SelectExclusive(object Index, BoSearchKey SearchKey = BoSearchKey.psk_ByValue);
    }

    public interface IPictureColumn
    {
        void Click(int Row, bool DoubleClick = false, int ModifiersMask = 0);
    }

    public class ValidValue : StandIn
    {
        public string Value { get; set; }
        public string Description { get; set; }
    }

    public class ValidValues : StandIn, IValidValues, IEnumerable
    {
        private readonly List<ValidValue> _values = new List<ValidValue>();

        public int Count => _values.Count;

        public ValidValue Add(string Value, string Description)
        {
            if (_values.Any(v => v.Value == Value))
                throw new System.Runtime.InteropServices.COMException("Valid value - Value already exists", -7020);
            var v = new ValidValue { Value = Value, Description = Description };
            _values.Add(v);
            return v;
        }

        internal ValidValue Find(object Index, BoSearchKey SearchKey)
        {
            ValidValue v = SearchKey == BoSearchKey.psk_Index || !(Index is string)
                ? _values.ElementAtOrDefault(Convert.ToInt32(Index))
                : SearchKey == BoSearchKey.psk_ByDescription ? _values.FirstOrDefault(x => x.Description == (string)Index) : _values.FirstOrDefault(x => x.Value == (string)Index);
            if (v == null) throw new System.Runtime.InteropServices.COMException("Valid value - Not found", -7020);
            return v;
        }

        public ValidValue Item(object Index) { return Find(Index, Index is string ? BoSearchKey.psk_ByValue : BoSearchKey.psk_Index); }

        public void Remove(object Index, BoSearchKey SearchKey = BoSearchKey.psk_ByValue) { _values.Remove(Find(Index, SearchKey)); }

        public void LoadSeries(string ObjectType, BoSeriesMode Mode) { throw NotOffered("LoadSeries"); }

        public IEnumerator GetEnumerator() { return _values.ToList().GetEnumerator(); }
    }

    public partial class ButtonCombo
    {
        public void Select(object Index, BoSearchKey SearchKey = BoSearchKey.psk_ByValue) { Selected = ValidValues.Find(Index, SearchKey); }

        public void SelectExclusive(object Index, BoSearchKey SearchKey = BoSearchKey.psk_ByValue) { Select(Index, SearchKey); }
    }

    public partial class ComboBox : IComboBox
    {
        public void Select(object Index, BoSearchKey SearchKey = BoSearchKey.psk_ByValue)
        {
            Selected = ValidValues.Find(Index, SearchKey);
            Value = Selected.Value;
        }

        public void SelectExclusive(object Index, BoSearchKey SearchKey = BoSearchKey.psk_ByValue) { Select(Index, SearchKey); }
    }

    public partial class PictureColumn : IPictureColumn
    {
        public void Click(int Row, bool DoubleClick = false, int ModifiersMask = 0) { throw NotOffered("Click"); }
    }
}

namespace SAPbouiCOM
{
    public interface IMatrix
    {
        void AddRow(int RowCount = 1, int Position = -1);
        int GetNextSelectedRow(int FirstRow = 0, BoOrderType OrderType = BoOrderType.ot_SelectionOrder);
        void LoadFromDataSourceEx(bool bRebuildMatrix = true);
    }

    public partial class Matrix : IMatrix
    {
        /// <summary>
        /// Throws here, where SAP Business One appends or inserts the rows.
        /// </summary>
        public void AddRow(int RowCount = 1, int Position = -1) { throw NotOffered("AddRow"); }
        /// <summary>
        /// Always -1 (no selected row) in this stub, where SAP Business One returns the next
        /// selected row.
        /// </summary>
        public int GetNextSelectedRow(int FirstRow = 0, BoOrderType OrderType = BoOrderType.ot_SelectionOrder) { return -1; }
        public void LoadFromDataSourceEx(bool bRebuildMatrix = true) { throw NotOffered("LoadFromDataSourceEx"); }
    }

    public partial class CommonSetting
    {
        public void UpdateFromXML(string XmlStr) { throw NotOffered("UpdateFromXML"); }
    }

    public partial class GridColumns : IEnumerable
    {
        public IEnumerator GetEnumerator() { throw NotOffered("GetEnumerator"); }
    }

    public partial class Columns : IEnumerable
    {
        public IEnumerator GetEnumerator() { throw NotOffered("GetEnumerator"); }
    }

    public partial class DBDataSource
    {
        public string GetAsXML() { throw NotOffered("GetAsXML"); }
        public void LoadFromXML(string XmlStr) { throw NotOffered("LoadFromXML"); }
    }

    /// <summary>The data sources of a form, under the name the add-ons also use for it.</summary>
    public class DataSources : DataSource
    {
    }
}
