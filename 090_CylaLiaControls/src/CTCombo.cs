using System;
using System.Linq;
using CylaLia.WebAPI.Model.UI.AppDescription;
using Resco.Controls.AdvancedComboBox;

namespace CylaLia.Controls
{
    /// <summary>
    /// Drop-down list of a workflow step (item type 2): its rows come from the DataConnector and
    /// show the visible Columns; Value is the ValueMember column of the chosen row (the first
    /// column when ValueMember is empty).
    /// </summary>
    public class CTCombo : AdvancedComboBox
    {
        private DisplayColumn[] _columns;

        public int RowHeight { get; set; }

        public DisplayColumn[] Columns
        {
            get { return _columns; }
            set
            {
                _columns = value;
                // Setting Columns replaces any earlier template, so setting it twice still leaves
                // one template. A null array gives one template with no cells.
                Templates.Clear();
                var template = new ItemTemplate();
                // RowHeight is read only here, so it has to be set before Columns to affect the
                // rows.
                if (RowHeight > 0)
                    template.Height = RowHeight;
                foreach (var column in (value ?? new DisplayColumn[0]).Where(c => c.Visible))
                {
                    var cell = new TextCell();
                    cell.CellSource.ColumnName = column.Alias;
                    template.CellTemplates.Add(cell);
                }
                Templates.Add(template);
            }
        }

        public object Value
        {
            get { return ValueOf(SelectedItem as ListItem); }
        }

        public new object SelectedValue
        {
            get { return Value; }
            set { SelectValue(Convert.ToString(value)); }
        }

        public bool HasValue(string value)
        {
            return IndexOf(value) >= 0;
        }

        public void SelectValue(string value)
        {
            // A value that no row has sets SelectedIndex to -1.
            SelectedIndex = IndexOf(value);
        }

        private int IndexOf(string value)
        {
            for (int i = 0; i < Items.Count; i++)
            {
                // Rows are matched by text, ignoring case under the invariant culture, so the
                // value 5 matches "5". The first matching row wins.
                if (string.Equals(Convert.ToString(ValueOf(Items[i] as ListItem)), value, StringComparison.InvariantCultureIgnoreCase))
                    return i;
            }
            return -1;
        }

        private object ValueOf(ListItem item)
        {
            if (item == null)
                return null;
            return string.IsNullOrEmpty(ValueMember) ? item[0] : item[ValueMember];
        }
    }
}
