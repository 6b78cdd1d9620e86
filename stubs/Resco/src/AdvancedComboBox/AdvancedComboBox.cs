// Stand-in for Resco.Controls.AdvancedComboBox: a WinForms ComboBox (drop-down list) that keeps the
// Resco item templates (ItemTemplate with TextCell cells) and draws its items with the template
// chosen by TemplateIndex / SelectedTemplateIndex.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Resco.Controls.AdvancedComboBox
{
    public enum Alignment
    {
        MiddleLeft
    }

    /// <summary>A forward-only source of the combo's items (see AdvancedList.IDataConnector).</summary>
    public interface IDataConnector : IDisposable
    {
        bool Open();
        void Close();
        bool MoveNext();
        IList Current { get; }
        bool IsOpen { get; }
        Mapping Mapping { get; }
    }

    public class Mapping : Resco.Controls.AdvancedList.Mapping
    {
        public Mapping(string[] names) : base(names)
        {
        }
    }

    /// <summary>An item loaded from a data connector: its field values by name.</summary>
    public class ListItem
    {
        private readonly object[] _values;

        public ListItem(Mapping fieldNames, IList values)
        {
            FieldNames = fieldNames;
            _values = new object[fieldNames.FieldCount];
            for (int i = 0; i < _values.Length && values != null && i < values.Count; i++)
                _values[i] = values[i];
        }

        public Mapping FieldNames { get; private set; }

        public object this[string name]
        {
            get
            {
                int index = FieldNames.IndexOf(name);
                return index >= 0 ? _values[index] : null;
            }
        }

        public object this[int index]
        {
            get { return _values[index]; }
        }

        public override string ToString()
        {
            var first = _values.FirstOrDefault(v => v != null);
            return first == null ? "" : first.ToString();
        }
    }

    public class CellSource
    {
        public bool DisplayMember { get; set; }
        public string ColumnName { get; set; }
    }

    public class TextCell
    {
        public TextCell()
        {
            CellSource = new CellSource();
            Alignment = Alignment.MiddleLeft;
        }

        public Alignment Alignment { get; set; }
        public bool AutoHeight { get; set; }
        public CellSource CellSource { get; private set; }
        public string DesignName { get; set; }
        public Point Location { get; set; }
        public Size Size { get; set; }
        public Font TextFont { get; set; }
    }

    public class ItemTemplate
    {
        public ItemTemplate()
        {
            CellTemplates = new List<TextCell>();
            BackColor = SystemColors.Window;
            ForeColor = SystemColors.WindowText;
            Height = 16;
        }

        public string Name { get; set; }
        public int Height { get; set; }
        public Color BackColor { get; set; }
        public Color ForeColor { get; set; }
        public List<TextCell> CellTemplates { get; private set; }
    }

    public class AdvancedComboBox : ComboBox
    {
        public AdvancedComboBox()
        {
            Templates = new List<ItemTemplate>();
            DropDownStyle = ComboBoxStyle.DropDownList;
            DrawMode = DrawMode.OwnerDrawVariable;
            SelectedTemplateIndex = -1;
            TextBoxFocusedTemplateIndex = -1;
        }

        public List<ItemTemplate> Templates { get; private set; }
        public int TemplateIndex { get; set; }
        public int SelectedTemplateIndex { get; set; }
        public int TextBoxFocusedTemplateIndex { get; set; }
        public bool AutoHideDropDownList { get; set; }
        public bool TouchScrolling { get; set; }
        public bool DelayLoad { get; set; }
        public int ArrowBoxWidth { get; set; }
        public IDataConnector DataConnector { get; set; }

        /// <summary>Replaces the items with those the data connector yields.</summary>
        public void LoadData()
        {
            BeginUpdate();
            try
            {
                Items.Clear();
                var connector = DataConnector;
                if (connector == null || !connector.Open())
                    return;
                try
                {
                    while (connector.MoveNext())
                        Items.Add(new ListItem(connector.Mapping, connector.Current));
                }
                finally
                {
                    connector.Close();
                }
            }
            finally
            {
                EndUpdate();
            }
        }

        public void Reload()
        {
            LoadData();
        }

        public int ListHeight
        {
            get { return DropDownHeight; }
            set { DropDownHeight = value; }
        }

        protected override void OnMeasureItem(MeasureItemEventArgs e)
        {
            base.OnMeasureItem(e);
            var template = Template(TemplateIndex);
            if (template != null && template.Height > 0)
                e.ItemHeight = template.Height;
        }

        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            if (e.Index < 0) return;
            bool selected = (e.State & DrawItemState.Selected) != 0;
            bool edit = (e.State & DrawItemState.ComboBoxEdit) != 0;
            var template = Template(edit && Focused ? TextBoxFocusedTemplateIndex : selected ? SelectedTemplateIndex : TemplateIndex)
                           ?? Template(TemplateIndex);
            var back = template != null ? template.BackColor : selected ? SystemColors.Highlight : BackColor;
            var fore = template != null ? template.ForeColor : selected ? SystemColors.HighlightText : ForeColor;
            using (var brush = new SolidBrush(back))
                e.Graphics.FillRectangle(brush, e.Bounds);
            var item = Items[e.Index] as ListItem;
            var columns = template == null ? new string[0]
                : template.CellTemplates.Where(c => !string.IsNullOrEmpty(c.CellSource.ColumnName)).Select(c => c.CellSource.ColumnName).ToArray();
            string text = item != null && columns.Length > 0
                ? string.Join(" ", columns.Select(c => Convert.ToString(item[c])))
                : GetItemText(Items[e.Index]);
            TextRenderer.DrawText(e.Graphics, text, Font, e.Bounds, fore, TextFormatFlags.Left | TextFormatFlags.VerticalCenter);
        }

        private ItemTemplate Template(int index)
        {
            return index >= 0 && index < Templates.Count ? Templates[index] : null;
        }
    }
}
