// Stand-in for Resco.Controls.AdvancedList.AdvancedList: an owner-drawn WinForms ListBox whose
// rows come from an IDataConnector (LoadData/Reload) or a DataSource (DataTable, array or list of
// objects), pass through ValidateData (which may skip them or pick their template), and are drawn
// with the row templates' cells. A click makes the row active, selects it (toggles it with
// MultiSelect) and raises RowSelect, CellClick and, on a ButtonCell, ButtonClick.
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Xml;

namespace Resco.Controls.AdvancedList
{
    public enum ToolTipType
    {
        None,
        Row
    }

    public class AdvancedList : ListBox
    {
        private const int WM_VSCROLL = 0x115;
        private readonly RowCollection _rows = new RowCollection();
        private readonly TemplateCollection<RowTemplate> _templates = new TemplateCollection<RowTemplate>();
        private object _dataSource;
        private int _lastTopIndex;

        public event RowEventHandler RowSelect;
        public event CellEventHandler CellClick;
        public event ButtonEventHandler ButtonClick;
        public event ValidateDataEventHandler ValidateData;
        public event EventHandler Scroll;

        public AdvancedList()
        {
            DrawMode = DrawMode.OwnerDrawVariable;
            IntegralHeight = false;
            base.SelectionMode = System.Windows.Forms.SelectionMode.One;
            SelectionMode = SelectionMode.Single;
            AutoSelectRow = true;
            ScrollbarWidth = SystemInformation.VerticalScrollBarWidth;
            ShowScrollbar = true;
        }

        public TemplateCollection<RowTemplate> Templates { get { return _templates; } }
        public int TemplateIndex { get; set; }
        public int SelectedTemplateIndex { get; set; }
        public RowCollection DataRows { get { return _rows; } }
        public IDataConnector DataConnector { get; set; }
        public new SelectionMode SelectionMode { get; set; }
        public bool MultiSelect { get; set; }
        public bool AutoSelectRow { get; set; }
        public bool DelayLoad { get; set; }
        public int ExpectedRows { get; set; }
        public bool TouchScrolling { get; set; }
        public bool KeyNavigation { get; set; }
        public bool Border { get; set; }
        public bool ShowScrollbar { get; set; }
        public bool ScrollbarOverlap { get; set; }
        public int ScrollbarWidth { get; set; }
        public ToolTipType ToolTipType { get; set; }
        public ImageList ImageList { get; set; }

        /// <summary>A DataTable, an array or a list whose items' properties are the fields.</summary>
        public new object DataSource
        {
            get { return _dataSource; }
            set
            {
                _dataSource = value;
                LoadFromDataSource();
            }
        }

        public int ActiveRowIndex
        {
            get { return SelectedIndex; }
            set { SelectedIndex = value >= 0 && value < Items.Count ? value : -1; }
        }

        public Row SelectedRow
        {
            get { return ActiveRowIndex >= 0 ? _rows[ActiveRowIndex] : null; }
            set { ActiveRowIndex = value == null ? -1 : _rows.IndexOf(value); }
        }

        public Row[] SelectedRows
        {
            get { return _rows.Where(r => r.Selected).ToArray(); }
        }

        public int ScrollPos
        {
            get { return TopIndex; }
            set { if (Items.Count > 0) TopIndex = Math.Max(0, Math.Min(value, Items.Count - 1)); }
        }

        public void LoadData()
        {
            if (DataConnector == null)
            {
                LoadFromDataSource();
                return;
            }
            var rows = new RowCollection();
            var connector = DataConnector;
            if (connector.Open())
            {
                try
                {
                    while (connector.MoveNext())
                        rows.Add(new Row(connector.Mapping, connector.Current));
                }
                finally
                {
                    connector.Close();
                }
            }
            SetRows(rows);
        }

        public void Reload()
        {
            LoadData();
        }

        public void SuspendRedraw()
        {
            BeginUpdate();
        }

        public void ResumeRedraw()
        {
            EndUpdate();
        }

        /// <summary>
        /// The row and cell under the point; null off the rows, CellIndex -1 on a row but off its cells.
        /// </summary>
        public CellEventArgs GetCellAtPoint(Point point)
        {
            int rowIndex = IndexFromPoint(point);
            if (rowIndex < 0 || rowIndex >= _rows.Count || !GetItemRectangle(rowIndex).Contains(point))
                return null;
            var row = _rows[rowIndex];
            var rowBounds = GetItemRectangle(rowIndex);
            var template = TemplateFor(row, rowIndex);
            if (template != null)
            {
                for (int i = 0; i < template.CellTemplates.Count; i++)
                {
                    var cell = template.CellTemplates[i];
                    if (cell.Visible && cell.GetBounds(rowBounds).Contains(point))
                        return new CellEventArgs(row, cell, rowIndex, i);
                }
            }
            return new CellEventArgs(row, null, rowIndex, -1);
        }

        /// <summary>Writes the row templates to an XML file.</summary>
        public void SaveXml(string fileName)
        {
            using (var writer = XmlWriter.Create(fileName, new XmlWriterSettings { Indent = true }))
            {
                writer.WriteStartElement("AdvancedList");
                foreach (var template in _templates)
                {
                    writer.WriteStartElement("RowTemplate");
                    writer.WriteAttributeString("Name", template.Name ?? "");
                    writer.WriteAttributeString("Height", template.Height.ToString());
                    foreach (var cell in template.CellTemplates)
                    {
                        writer.WriteStartElement(cell.GetType().Name);
                        writer.WriteAttributeString("Name", cell.Name ?? "");
                        writer.WriteAttributeString("Bounds", string.Format("{0},{1},{2},{3}", cell.Bounds.X, cell.Bounds.Y, cell.Bounds.Width, cell.Bounds.Height));
                        writer.WriteAttributeString("Source", cell.CellSource.SourceType == CellSourceType.Column ? cell.CellSource.ColumnName ?? "" : cell.CellSource.ConstantData ?? "");
                        writer.WriteEndElement();
                    }
                    writer.WriteEndElement();
                }
                writer.WriteEndElement();
            }
        }

        protected override void OnMeasureItem(MeasureItemEventArgs e)
        {
            base.OnMeasureItem(e);
            if (e.Index >= 0 && e.Index < _rows.Count)
            {
                var template = TemplateFor(_rows[e.Index], -1);
                if (template != null && template.Height > 0)
                    e.ItemHeight = Math.Min(255, template.Height);
            }
        }

        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            if (e.Index < 0 || e.Index >= _rows.Count)
                return;
            var row = _rows[e.Index];
            var template = TemplateFor(row, e.Index);
            if (template == null)
            {
                e.DrawBackground();
                TextRenderer.DrawText(e.Graphics, string.Join(" ", row.StringData), Font, e.Bounds, ForeColor, TextFormatFlags.Left);
                return;
            }
            if (template.GradientBackColor != null)
                template.GradientBackColor.DrawGradient(e.Graphics, e.Bounds);
            else
                using (var brush = new SolidBrush(template.BackColor))
                    e.Graphics.FillRectangle(brush, e.Bounds);
            foreach (var cell in template.CellTemplates.Where(c => c != null && c.Visible))
                cell.Draw(e.Graphics, cell.GetBounds(e.Bounds), row, template, this);
            CheckScroll();
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            var hit = GetCellAtPoint(e.Location);
            if (hit != null)
            {
                ActiveRowIndex = hit.RowIndex;
                if (MultiSelect)
                {
                    hit.DataRow.Selected = !hit.DataRow.Selected;
                }
                else if (AutoSelectRow)
                {
                    foreach (var r in _rows.Where(r => r.Selected && r != hit.DataRow)) r.Selected = false;
                    hit.DataRow.Selected = true;
                }
                RowSelect?.Invoke(this, new RowEventArgs(hit.DataRow, hit.RowIndex));
                if (hit.CellIndex >= 0)
                {
                    CellClick?.Invoke(this, hit);
                    if (hit.Cell is ButtonCell)
                        ButtonClick?.Invoke(this, hit);
                }
                Invalidate();
            }
            base.OnMouseUp(e);
        }

        protected override void OnMouseWheel(MouseEventArgs e)
        {
            base.OnMouseWheel(e);
            CheckScroll();
        }

        protected override void WndProc(ref Message m)
        {
            base.WndProc(ref m);
            if (m.Msg == WM_VSCROLL)
                CheckScroll();
        }

        private void CheckScroll()
        {
            if (TopIndex != _lastTopIndex)
            {
                _lastTopIndex = TopIndex;
                Scroll?.Invoke(this, EventArgs.Empty);
            }
        }

        private RowTemplate TemplateFor(Row row, int rowIndex)
        {
            int index = row.TemplateIndex;
            bool selected = row.Selected || (rowIndex >= 0 && rowIndex == SelectedIndex && !MultiSelect);
            if (selected)
            {
                int selectedIndex = row.SelectedTemplateIndex >= 0 ? row.SelectedTemplateIndex : SelectedTemplateIndex;
                if (selectedIndex >= 0) index = selectedIndex;
            }
            return index >= 0 && index < _templates.Count ? _templates[index] : null;
        }

        private void LoadFromDataSource()
        {
            var rows = new RowCollection();
            IEnumerable items = null;
            Mapping mapping = null;
            var source = _dataSource is IListSource ? ((IListSource)_dataSource).GetList() : _dataSource;
            if (_dataSource is DataTable)
                mapping = new Mapping(((DataTable)_dataSource).Columns.Cast<DataColumn>().Select(c => c.ColumnName).ToArray());
            items = source as IEnumerable;
            if (items != null && !(items is string))
            {
                foreach (var item in items)
                {
                    var properties = TypeDescriptor.GetProperties(item);
                    if (mapping == null)
                        mapping = new Mapping(properties.Cast<PropertyDescriptor>().Select(p => p.Name).ToArray());
                    rows.Add(new Row(mapping, mapping.Names.Select(n => properties.Find(n, true)?.GetValue(item)).ToList()));
                }
            }
            SetRows(rows);
        }

        private void SetRows(RowCollection rows)
        {
            BeginUpdate();
            try
            {
                _rows.Clear();
                Items.Clear();
                foreach (var row in rows)
                {
                    row.TemplateIndex = TemplateIndex;
                    var args = new ValidateDataArgs(row);
                    ValidateData?.Invoke(this, args);
                    if (args.Skip) continue;
                    row.Owner = this;
                    _rows.Add(row);
                    Items.Add(row);
                }
            }
            finally
            {
                EndUpdate();
            }
        }
    }
}
