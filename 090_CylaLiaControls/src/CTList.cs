/*
 * Extends the Resco AdvancedList into a row list that reports picks through a SelectedValue event
 * and reads the picked value out of a configurable field. InitUI must run before data is shown,
 * after Columns or CTTeplates, RowHeight and the RootWorkItem item "App:description" are in place.
 * It builds the row templates either from the display columns or from the templated descriptions,
 * and both layouts are scaled by that item's width and height factors. While data loads, the
 * ValidateData handler picks a template for each row from special fields. The mouse handlers share
 * the mouse-down position, row and tick count to tell a short tap on one row from a scroll or
 * drag.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using CylaLia.WebAPI.Model;
using OpenNETCF.IoC;
using Resco.Controls.AdvancedList;
using System.Windows.Forms;
using System.Linq;
using CylaLia.WebAPI.Model.UI.AppDescription;

namespace CylaLia.Controls
{
    /// <summary>
    /// List control whose template slots 0 and 2 double as unmarked and marked states for rows;
    /// Value, GetValue and the selection events all read through ValueField.
    /// </summary>
    public class CTList : Resco.Controls.AdvancedList.AdvancedList
    {
        /// <summary>
        /// Holds the last result computed by the Value getter; it is overwritten on every read.
        /// </summary>
        private string _value;
        private string _valueField;
        private DisplayColumn[] _columns;

        /// <summary>
        /// Backing flag for UseMultiSelect, kept beside the base MultiSelect that the handlers
        /// actually test.
        /// </summary>
        private bool _useMultiSelect;

        /// <summary>
        /// Raised with Value non-null by OnSelectedValue after a tap in single-select mode or a row
        /// select in templated multi-select mode, and raised directly on the Return key.
        /// </summary>
        public event EventHandler SelectedValue;
        /// <summary>
        /// Raised from OnCellClick only when CTTeplates is set, a handler is attached and Value is
        /// non-null.
        /// </summary>
        public event EventHandler CellClickForTemplatedRow;

        /// <summary>
        /// Set to true by a recognised tap in CTList_MouseUp; nothing in this class sets it back to
        /// false.
        /// </summary>
        public bool StatusSelectedValue
        {
            get; set;
        }
        public int LastPositionScrollBar
        {
            get; set;
        }

        /// <summary>
        /// Starts at -1 and is updated together with ActiveRowIndex when a single-select tap is
        /// accepted.
        /// </summary>
        public int LastActiveRowIndex
        {
            get; set;
        }
        /// <summary>
        /// Press point from CTList_MouseDown; reset to Point.Empty on scroll, on release and when
        /// the press is not on a cell.
        /// </summary>
        Point _mouseDownPosition = Point.Empty;
        /// <summary>
        /// Row under the last press, or -1 when there is no press to match; CTList_MouseUp compares
        /// the release row with it.
        /// </summary>
        int _mouseDownRowIdx = -1;
        /// <summary>
        /// Environment.TickCount at the last press, used to measure how long the press lasted.
        /// </summary>
        int _mouseDownTickCount = -1;
        /// <summary>
        /// Unscaled row height used by both template builders; it is multiplied by HeightFactor, so
        /// 38 with a factor of 1.5 gives rows of 57 pixels.
        /// </summary>
        int _rowHeight = 38;

        /// <summary>
        /// Rows are not auto-selected on touch, so selection comes from the tap logic in
        /// CTList_MouseUp; handlers are wired here, once per instance.
        /// </summary>
        public CTList()
        {
            AutoSelectRow = false; //#24565

            Border = false;
            BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            ScrollbarOverlap = false;
            TouchScrolling = true; // allow touch scrolling!
            SelectionMode = Resco.Controls.AdvancedList.SelectionMode.One;

            LastActiveRowIndex = -1;

            DelayLoad = true;
            ToolTipType = ToolTipType.Row;

            // Doubles whatever scrollbar width the base control starts with, giving a wider target
            // for touch.
            ScrollbarWidth = ScrollbarWidth * 2;

            KeyNavigation = true;

            // ValidateData runs as each row is loaded and chooses its template before the row is
            // drawn.
            ValidateData += new ValidateDataEventHandler(CTList_ValidateData);

            KeyUp += new KeyEventHandler(CTList_KeyUp);
            MouseUp += new MouseEventHandler(CTList_MouseUp);
            MouseDown += new MouseEventHandler(CTList_MouseDown);
            Scroll += new EventHandler(CTList_Scroll);
            RowSelect += new RowEventHandler(CTList_RowSelect);
            CellClick += OnCellClick;
        }

        /// <summary>
        /// Any exception thrown by the base mouse-up handling is caught and dropped here, so it
        /// does not reach the caller's message loop.
        /// </summary>
        protected override void OnMouseUp(MouseEventArgs e)
        {
            try
            {
                base.OnMouseUp(e);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// A scroll clears the recorded press, so a release that ends a touch scroll no longer
        /// matches a row and is not treated as a tap.
        /// </summary>
        void CTList_Scroll(object sender, EventArgs e)
        {
            _mouseDownPosition = Point.Empty;
            _mouseDownRowIdx = -1;
        }

        /// <summary>
        /// Records where and when the press happened; a press off any cell (null result or
        /// CellIndex -1) clears the row so the release cannot count as a tap.
        /// </summary>
        void CTList_MouseDown(object sender, MouseEventArgs e)
        {
            _mouseDownPosition = new Point(e.X, e.Y);
            CellEventArgs cea = GetCellAtPoint(_mouseDownPosition);
            if (cea == null || cea.CellIndex == -1)
            {
                _mouseDownPosition = Point.Empty;
                _mouseDownRowIdx = -1;
            }
            else
            {
                _mouseDownRowIdx = cea.RowIndex;
            }
            // The tick count is stored even for a press off a cell; CTList_MouseUp only counts
            // taps when the row also matches.
            _mouseDownTickCount = Environment.TickCount;
        }

        /// <summary>
        /// In single-select mode, marks the clicked row by moving it to template 2 after resetting
        /// the first row already at template 2 back to 0; in multi-select mode it toggles the row
        /// between templates 0 and 2.
        /// </summary>
        void CTList_CellClick(object sender, CellEventArgs e)
        {
            Console.WriteLine("ct list, row clicked");

            // Raised before the template change, so handlers see the row that SelectedRow reports
            // at this moment.
            OnSelectedValue(this, EventArgs.Empty);
            // Only one row is reset, so the loop stops at the first template-2 row it finds;
            // exceptions from the row updates are dropped.
            if (!MultiSelect && SelectedValue != null)
            {
                try
                {
                    if (DataRows != null)
                    {
                        foreach (Resco.Controls.AdvancedList.Row r in DataRows)
                        {
                            if (r.TemplateIndex == 2)
                            {
                                r.TemplateIndex = 0;
                                break;
                            }
                        }
                    }
                    // The row is deselected so the selected template does not draw over template
                    // 2.
                    e.DataRow.Selected = false;
                    e.DataRow.TemplateIndex = 2;
                }
                catch (Exception)
                {
                }
            }
            // Any template other than 0 flips back to 0, so a row in template 3 through 6 also
            // ends up at 0 after a click.
            if (MultiSelect)
            {
                if (e.DataRow.TemplateIndex == 0)
                {
                    e.DataRow.TemplateIndex = 2;
                }
                else
                {
                    e.DataRow.TemplateIndex = 0;
                }
            }
        }

        /// <summary>
        /// Accepts a tap only when the release lands on the same row as the press and comes under
        /// 500 ms after it; for a press at tick 1000 and a release at 1400 on row 3, elapsedTicks
        /// is 400 and row 3 is taken.
        /// </summary>
        void CTList_MouseUp(object sender, MouseEventArgs e)
        {
            try
            {
                //try to invoke click event on list
                int elapsedTicks = Environment.TickCount - _mouseDownTickCount;
                // Hit-tests the release point; a null result or row -1 means the release was off
                // the rows.
                CellEventArgs cea = GetCellAtPoint(new Point(e.X, e.Y));
                if (cea != null && cea.RowIndex != -1 && cea.RowIndex == _mouseDownRowIdx && elapsedTicks < 500)
                {
                    StatusSelectedValue = true;

                    // In single-select mode with a listener, the tapped row becomes active,
                    // SelectedValue is raised and the first row left at template 2 goes back to 0.
                    if (!MultiSelect && SelectedValue != null)
                    {
                        // ActiveRowIndex is set before raising the event so Value and GetValue
                        // read the tapped row.
                        ActiveRowIndex = LastActiveRowIndex = cea.RowIndex;
                        OnSelectedValue(this, EventArgs.Empty);
                        try
                        {
                            if (DataRows != null)
                            {
                                foreach (Resco.Controls.AdvancedList.Row r in DataRows)
                                {
                                    if (r.TemplateIndex == 2)
                                    {
                                        r.TemplateIndex = 0;
                                        break;
                                    }
                                }
                            }
                        }
                        catch (Exception)
                        {
                        }
                    }
                }
            }
            finally
            {
                // Clearing in finally makes every release end the press, so a later release cannot
                // pair with an old press.
                _mouseDownPosition = Point.Empty;
                _mouseDownRowIdx = -1;
            }
        }

        /// <summary>
        /// Return confirms the current row in single-select mode; unlike the tap path this calls
        /// SelectedValue directly, without the check on Value.
        /// </summary>
        void CTList_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return && !MultiSelect && SelectedValue != null)
            {
                // The event is raised before the template-2 row is reset, the reverse of the order
                // in CTList_MouseUp.
                SelectedValue(this, EventArgs.Empty);
                try
                {
                    if (DataRows != null)
                    {
                        foreach (Resco.Controls.AdvancedList.Row r in DataRows)
                        {
                            if (r.TemplateIndex == 2)
                            {
                                r.TemplateIndex = 0;
                                break;
                            }
                        }
                    }
                }
                catch (Exception)
                {
                }
            }
        }

        /// <summary>
        /// Checks run in a fixed order and each can overwrite TemplateIndex, so CTListTemplate wins
        /// over Highlighted and Completed can win over both.
        /// </summary>
        void CTList_ValidateData(object sender, ValidateDataArgs e)
        {
            // Field presence is tested by name without regard to case; a row without the field
            // skips the whole check.
            if (e.DataRow.FieldNames.Names.Count(n => n.Equals("HiddenRow", StringComparison.InvariantCultureIgnoreCase)) > 0)
            {
                if (e.DataRow["HiddenRow"] != null && e.DataRow["HiddenRow"].ToString().Equals("true", StringComparison.InvariantCultureIgnoreCase))
                {
                    // A HiddenRow value of "true" in any case keeps the row from being shown, but
                    // the checks below still run on it.
                    e.Skip = true;
                }
            }

            // The fixed names map to slots built by PrepareTemplates: "true" to 3, "NoStock" to 4,
            // "LowStock" to 5; any other value is looked up as a template name.
            if (e.DataRow.FieldNames.Names.Count(n => n.Equals("Highlighted", StringComparison.InvariantCultureIgnoreCase)) > 0)
            {
                if (e.DataRow["Highlighted"] != null)
                {
                    string templateName = e.DataRow["Highlighted"].ToString();
                    if (templateName.Equals("true", StringComparison.InvariantCultureIgnoreCase))
                    {
                        e.DataRow.TemplateIndex = 3;
                    }
                    else if (templateName.Equals("NoStock", StringComparison.InvariantCultureIgnoreCase))
                    {
                        e.DataRow.TemplateIndex = 4;
                    }
                    else if (templateName.Equals("LowStock", StringComparison.InvariantCultureIgnoreCase))
                    {
                        e.DataRow.TemplateIndex = 5;
                    }
                    else
                    {
                        // The name lookup sets both the normal and the selected template of the
                        // row, so it keeps that look when selected; with no matching name the row
                        // is left unchanged.
                        for (int i = 0; i < Templates.Count; i++)
                        {
                            if (Templates[i].Name.Equals(templateName, StringComparison.InvariantCultureIgnoreCase))
                            {
                                e.DataRow.TemplateIndex = i;
                                e.DataRow.SelectedTemplateIndex = i;
                                break;
                            }
                        }
                    }
                }
            }

            // Names a template directly, matched without regard to case against the Name given in
            // PrepareTemplatesUsingTamplates.
            if (e.DataRow.FieldNames.Names.Count(n => n.Equals("CTListTemplate", StringComparison.InvariantCultureIgnoreCase)) > 0)
            {
                if (e.DataRow["CTListTemplate"] != null)
                {
                    string templateName = e.DataRow["CTListTemplate"].ToString();
                    for (int i = 0; i < Templates.Count; i++)
                    {
                        if (Templates[i].Name.Equals(templateName, StringComparison.InvariantCultureIgnoreCase))
                        {
                            e.DataRow.TemplateIndex = i;
                            e.DataRow.SelectedTemplateIndex = i;
                            break;
                        }
                    }
                }
            }

            // A row with Completed "1" gets slot 6 only when templates come from PrepareTemplates;
            // a UoM of "STU" in any case ends validation for that row first.
            if (e.DataRow.FieldNames.Names.Count(n => n.Equals("Completed", StringComparison.InvariantCultureIgnoreCase)) > 0)
            {
                if (e.DataRow.FieldNames.Names.Count(n => n.Equals("UoM", StringComparison.InvariantCultureIgnoreCase)) > 0)
                {
                    object o = e.DataRow["UoM"];
                    string UoM = o != null ? o.ToString() : null;
                    if (UoM != null && UoM.Equals("STU", StringComparison.InvariantCultureIgnoreCase))
                    {
                        return;
                    }
                }

                if (e.DataRow["Completed"] != null)
                {
                    string c = e.DataRow["Completed"].ToString();
                    if (c != null && c.Equals("1", StringComparison.InvariantCultureIgnoreCase))
                    {
                        // With CTTeplates set, slot 6 may not exist, so this branch is limited to
                        // the built-in layout.
                        if (CTTeplates == null)
                        {
                            e.DataRow.TemplateIndex = 6;
                        }
                    }
                }
            }
        }

        /// <summary>
        ///handler to force changing to templates for rows, when multiselect feature is on
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void CTList_RowSelect(object sender, RowEventArgs e)
        {
            // In single-select mode the selected row becomes the press row, so a following release
            // on that row counts as a tap.
            if (!MultiSelect && e != null)
            {
                _mouseDownRowIdx = e.RowIndex;
            }

            // In templated multi-select mode every row select is passed on as SelectedValue, with
            // the RowEventArgs as the event data.
            if (MultiSelect && CTTeplates != null)
            {
                OnSelectedValue(this, e);
            }
        }


        /// <summary>
        /// Forwards CellClick to CellClickForTemplatedRow; with templated rows a button cell
        /// carries its command id or alias as its name.
        /// </summary>
        protected void OnCellClick(object sender, EventArgs args)
        {
            if (CTTeplates != null && CellClickForTemplatedRow != null && Value != null)
            {
                CellClickForTemplatedRow(sender, args);
            }
        }

        /// <summary>
        /// The single path for raising SelectedValue after a tap or select; it does nothing while
        /// no listener is attached or Value is null.
        /// </summary>
        protected void OnSelectedValue(object sender, EventArgs args)
        {
            if (SelectedValue != null && Value != null)
            {
                SelectedValue(sender, args);
            }
        }

        /// <summary>
        /// Returns the field's text for the selected row, or the values of all selected rows joined
        /// with ";", and an empty string when the field name is empty or nothing is selected.
        /// </summary>
        public string GetValue(string field)
        {
            string x = String.Empty;

            if (!String.IsNullOrEmpty(field))
            {
                if (!MultiSelect)
                {
                    if (SelectedRow != null)
                    {
                        if (SelectedRow[field] != null)
                        {
                            // Doubles and decimals are formatted with the invariant culture, so
                            // 1.5 gives "1.5" and never "1,5", whatever the device locale.
                            if (SelectedRow[field].GetType() == typeof(double) || SelectedRow[field].GetType() == typeof(decimal))
                            {
                                // Surrounding double quotes are removed in single-select mode
                                // only; a value of "\"A1\"" is returned as A1.
                                x = Convert.ToDouble(SelectedRow[field], CultureInfo.InvariantCulture).ToString(CultureInfo.InvariantCulture).Trim('"');
                            }
                            else
                            {
                                x = (SelectedRow[field]).ToString().Trim('"');
                            }
                        }
                        else
                        {
                            x = String.Empty;
                        }
                    }
                }
                else
                {
                    // Rows whose field is null are left out, so selected values 2.5 (double), null
                    // and "B" give "2.5;B".
                    if (SelectedRows != null)
                    {
                        x = String.Empty;

                        for (int i = 0; i < SelectedRows.Length; i++)
                        {
                            if (SelectedRows[i][field] != null)
                            {
                                Resco.Controls.AdvancedList.Row r = SelectedRows[i];
                                // The separator is added only after a non-empty part, so an empty
                                // first value also gets no separator before it.
                                if (!String.IsNullOrEmpty(x))
                                {
                                    x += ";";
                                }
                                if (r[field].GetType() == typeof(double) || r[field].GetType() == typeof(decimal))
                                {
                                    x += Convert.ToDouble(r[field], CultureInfo.InvariantCulture).ToString(CultureInfo.InvariantCulture);
                                }
                                else
                                {
                                    x += (r[field]).ToString();
                                }
                            }
                        }
                    }
                }
            }

            return x;
        }

        public string ValueField
        {
            get
            {
                return _valueField;
            }
            set
            {
                _valueField = value;
            }
        }

        /// <summary>
        /// Computed afresh from ValueField on every read, so it tracks the current selection; a
        /// null ValueField gives an empty string.
        /// </summary>
        public string Value
        {
            get
            {
                _value = GetValue(_valueField);
                return _value;
            }
        }

        public DisplayColumn[] Columns
        {
            get
            {
                return _columns;
            }
            set
            {
                _columns = value;
            }
        }

        /// <summary>
        /// Keeps MultiSelect and SelectionMode in step with the flag; the handlers test
        /// MultiSelect, not this property.
        /// </summary>
        public bool UseMultiSelect
        {
            get
            {
                return _useMultiSelect;
            }
            set
            {
                _useMultiSelect = value;
                MultiSelect = value;
                SelectionMode = value ? Resco.Controls.AdvancedList.SelectionMode.One : Resco.Controls.AdvancedList.SelectionMode.Single;
            }
        }

        /// <summary>
        /// When set before InitUI, the templated layout is built instead of the built-in one, and
        /// ValidateData's Completed rule and OnCellClick's forwarding change with it.
        /// </summary>
        public CylaLia.WebAPI.Model.UI.ApplicationDescription.Template[] CTTeplates { get; set; }
        /// <summary>
        /// Read by both template builders, so changes take effect only after InitUI runs again.
        /// </summary>
        public int RowHeight
        {
            get
            {
                return _rowHeight;
            }
            set
            {
                _rowHeight = value;
            }
        }

        /// <summary>
        /// Builds seven templates from the visible Columns and adds them in a fixed order: 0
        /// generic, 1 selected, 2 disabled, 3 highlighted, 4 completed, 5 no stock, 6 low stock;
        /// ValidateData and the tap handlers depend on these slot numbers.
        /// </summary>
        void PrepareTemplates()
        {
            // The application description from the IoC container supplies WidthFactor and
            // HeightFactor for every bound, height and font size here.
            CT_Application appSett = RootWorkItem.Items.Get<CT_Application>("App:description");
            // Clearing first lets InitUI be called again without piling up templates.
            Templates.Clear();

            RowTemplate generic = new RowTemplate();
            RowTemplate selected = new RowTemplate();
            RowTemplate disabled = new RowTemplate();
            RowTemplate highlighted = new RowTemplate();
            RowTemplate noStockHighlighted = new RowTemplate();
            RowTemplate lowStockHighlighted = new RowTemplate();
            RowTemplate completedHighlighted = new RowTemplate();

            // Only selected, highlighted and the later three get their own back colours; disabled
            // keeps the template default.
            selected.BackColor = Color.FromArgb(66, 151, 231);
            highlighted.BackColor = Color.LightYellow;

            if (_columns != null)
            {
                for (int i = 0; i < _columns.Length; i++)
                {
                    if (_columns[i].Visible)
                    {
                        // Each visible column adds one cell to every one of the seven templates,
                        // so cell positions line up across templates.
                        Cell geniricColumn = null; Cell selectedColumn = null; Cell disabledColumn = null; Cell hightlightedColumn = null; Cell noStockColumn = null; Cell lowStockColumn = null; Cell completedColumn = null;

                        // Type 0 is a text cell whose font is scaled by HeightFactor, so a size of
                        // 8 with a factor of 1.5 becomes 12; ContentAlignment 1 aligns left, other
                        // values keep it centred.
                        if (_columns[i].ColumnType == 0) // text
                        {
                            geniricColumn = new TextCell();
                            (geniricColumn as TextCell).Alignment = Alignment.CenterVCenter;
                            (geniricColumn as TextCell).TextFont = new Font((geniricColumn as TextCell).TextFont.Name, (geniricColumn as TextCell).TextFont.Size * (float)appSett.HeightFactor, (geniricColumn as TextCell).TextFont.Style);

                            if (_columns[i].ContentAlignment != 0)
                            {
                                if (_columns[i].ContentAlignment == 1)
                                {
                                    (geniricColumn as TextCell).Alignment = Alignment.LeftCenter;
                                }
                            }
                        }
                        else if (_columns[i].ColumnType == 1) // image
                        {
                            geniricColumn = new ImageCell();
                            (geniricColumn as ImageCell).ImageListIndex = 0;
                            (geniricColumn as ImageCell).AutoResize = false;
                            (geniricColumn as ImageCell).AutoHeight = false;
                            (geniricColumn as ImageCell).AutoTransparent = false;
                            (geniricColumn as ImageCell).Alignment = Alignment.LeftTop;
                        }

                        // Any ColumnType other than 0 or 1 leaves the cell null, and setting its
                        // source then throws.
                        geniricColumn.CellSource.SourceType = CellSourceType.Column;
                        geniricColumn.CellSource.ColumnName = _columns[i].Alias;
                        // Bounds come from the column description scaled by both factors.
                        geniricColumn.Bounds = _columns[i].Bounds.GetRectangle(appSett.WidthFactor, appSett.HeightFactor);
                        generic.CellTemplates.Add(geniricColumn);

                        // Each further template gets its own copy of the generic cell, made with
                        // the copy constructor, so later changes to one template do not touch the
                        // others.
                        if (_columns[i].ColumnType == 0) // text
                        {
                            disabledColumn = new TextCell(geniricColumn as TextCell);
                            selectedColumn = new TextCell(geniricColumn as TextCell);
                            hightlightedColumn = new TextCell(geniricColumn as TextCell);

                            noStockColumn = new TextCell(geniricColumn as TextCell);
                            lowStockColumn = new TextCell(geniricColumn as TextCell);
                            completedColumn = new TextCell(geniricColumn as TextCell);
                        }
                        else if (_columns[i].ColumnType == 1) // image
                        {
                            disabledColumn = new ImageCell(geniricColumn as ImageCell);
                            selectedColumn = new ImageCell(geniricColumn as ImageCell);
                            hightlightedColumn = new ImageCell(geniricColumn as ImageCell);

                            noStockColumn = new ImageCell(geniricColumn as ImageCell);
                            lowStockColumn = new ImageCell(geniricColumn as ImageCell);
                            completedColumn = new ImageCell(geniricColumn as ImageCell);
                        }

                        // Copies are added in the order selected, disabled, highlighted,
                        // completed, no stock, low stock, matching their columns.
                        selected.CellTemplates.Add(selectedColumn);
                        disabled.CellTemplates.Add(disabledColumn);
                        highlighted.CellTemplates.Add(hightlightedColumn);
                        completedHighlighted.CellTemplates.Add(completedColumn);
                        noStockHighlighted.CellTemplates.Add(noStockColumn);
                        lowStockHighlighted.CellTemplates.Add(lowStockColumn);
                    }
                }
            }

            ImageCell multiSel = new ImageCell();
            // With RowHeight 38 and both factors 1, this gives x 200, y 19 - 14 = 5 and a 34 by 34
            // box.
            multiSel.Bounds = new Rectangle((int)(200 * appSett.WidthFactor), (int)(RowHeight * appSett.HeightFactor) / 2 - (int)(14 * appSett.HeightFactor), (int)(34 * appSett.WidthFactor), (int)(34 * appSett.HeightFactor));
            multiSel.CellSource.SourceType = CellSourceType.Constant;
            // A constant source makes every row show the same value, "2" here and "3" for the copy
            // below.
            multiSel.CellSource.ConstantData = "2";
            multiSel.ImageListIndex = 0;
            multiSel.AutoResize = false;
            multiSel.AutoHeight = false;
            multiSel.Alignment = Alignment.LeftTop;

            ImageCell multiSelHightlighted = new ImageCell(multiSel);
            multiSelHightlighted.CellSource.ConstantData = "3";

            ImageCell multiSelDisabled = new ImageCell(multiSel);
            multiSelDisabled.AutoTransparent = true;

            // The image cell goes only into selected (slot 1) and the "3" copy only into disabled
            // (slot 2), so rows marked with template 2 show that image.
            selected.CellTemplates.Add(multiSel);
            disabled.CellTemplates.Add(multiSelHightlighted);

            generic.BackColor = Color.WhiteSmoke;
            completedHighlighted.BackColor = Color.IndianRed;
            noStockHighlighted.BackColor = Color.FromArgb(255, 255, 0);
            lowStockHighlighted.BackColor = Color.LimeGreen;
            // A hidden cell with an empty constant and bounds of -1 by -1; generic gets this
            // instance and the other templates get copies.
            TextCell controlLine = new TextCell();
            controlLine.CellSource.SourceType = CellSourceType.Constant;
            controlLine.CellSource.ConstantData = "";
            controlLine.Visible = false;
            controlLine.Bounds = new Rectangle(0, 0, -1, -1);

            // Copies are made with the base Cell copy constructor, not as TextCell.
            Cell genericCLine = new Cell(controlLine);
            Cell noStockCLine = new Cell(controlLine);
            Cell lowStockCLine = new Cell(controlLine);
            Cell completedCLine = new Cell(controlLine);
            generic.CellTemplates.Add(controlLine);
            selected.CellTemplates.Add(genericCLine);
            completedHighlighted.CellTemplates.Add(noStockCLine);
            noStockHighlighted.CellTemplates.Add(lowStockCLine);
            lowStockHighlighted.CellTemplates.Add(completedCLine);

            // All seven templates share one scaled height, so rows keep their size when switching
            // template.
            generic.Height = (int)(RowHeight * appSett.HeightFactor);
            selected.Height = (int)(RowHeight * appSett.HeightFactor);
            disabled.Height = (int)(RowHeight * appSett.HeightFactor);
            highlighted.Height = (int)(RowHeight * appSett.HeightFactor);
            completedHighlighted.Height = (int)(RowHeight * appSett.HeightFactor);
            noStockHighlighted.Height = (int)(RowHeight * appSett.HeightFactor);
            lowStockHighlighted.Height = (int)(RowHeight * appSett.HeightFactor);

            // Add returns the new slot, so generic becomes the default template and selected the
            // selected template.
            TemplateIndex = Templates.Add(generic); //generic is template at index 0
            SelectedTemplateIndex = Templates.Add(selected);

            //templates for validation
            Templates.Add(disabled);
            // These adds must keep this order, since ValidateData and the click handlers refer to
            // them by slot numbers 2 to 6.
            Templates.Add(highlighted);
            Templates.Add(completedHighlighted);
            Templates.Add(noStockHighlighted);
            Templates.Add(lowStockHighlighted);
        }

        /// <summary>
        /// Builds one template per CTTeplates entry in array order and names it by TemplateType so
        /// ValidateData can look it up; the "standard" and "selected" entries become the default
        /// and selected templates.
        /// </summary>
        void PrepareTemplatesUsingTamplates()
        {
            CT_Application appSett = RootWorkItem.Items.Get<CT_Application>("App:description");
            Templates.Clear();

            // CTTeplates must be non-null here; InitUI only calls this method when it is.
            foreach (var template in CTTeplates)
            {
                RowTemplate tmp = new RowTemplate();
                tmp.Name = template.TemplateType;

                if (template.DisplayColumns != null)
                {
                    for (int i = 0; i < template.DisplayColumns.Length; i++)
                    {
                        // Columns that are not Visible or are marked HideOnOldClient are left out
                        // of this template.
                        if (template.DisplayColumns[i].Visible && template.DisplayColumns[i].HideOnOldClient == false)
                        {
                            Cell templateColumn = null;

                            if (template.DisplayColumns[i].ColumnType == 0) // text
                            {
                                templateColumn = new TextCell();
                                (templateColumn as TextCell).Alignment = Alignment.CenterVCenter;
                                (templateColumn as TextCell).TextFont = new Font((templateColumn as TextCell).TextFont.Name, (templateColumn as TextCell).TextFont.Size * (float)appSett.HeightFactor, (templateColumn as TextCell).TextFont.Style);

                                if (template.DisplayColumns[i].ContentAlignment != 0)
                                {
                                    if (template.DisplayColumns[i].ContentAlignment == 1)
                                    {
                                        (templateColumn as TextCell).Alignment = Alignment.LeftCenter;
                                    }
                                }
                            }
                            else if (template.DisplayColumns[i].ColumnType == 1) // image
                            {
                                templateColumn = new ImageCell();
                                (templateColumn as ImageCell).ImageListIndex = 0;
                                (templateColumn as ImageCell).AutoResize = false;
                                (templateColumn as ImageCell).AutoHeight = false;
                                (templateColumn as ImageCell).AutoTransparent = false;
                                (templateColumn as ImageCell).Alignment = Alignment.LeftTop;
                            }
                            else if (template.DisplayColumns[i].ColumnType == 2) //button
                            {
                                // Type 2 is a button labelled with the column header; its name is
                                // the CommandId when present, else the Alias, so a click handler
                                // can tell buttons apart.
                                templateColumn = new ButtonCell();
                                (templateColumn as ButtonCell).Text = template.DisplayColumns[i].Header;
                                (templateColumn as ButtonCell).AutoTransparent = false;
                                templateColumn.BackColor = Color.Gray;
                                (templateColumn as ButtonCell).PressedBackColor = Color.DarkGray;
                                // An empty CommandId counts as missing here, just like null.
                                if (!String.IsNullOrEmpty(template.DisplayColumns[i].CommandId))
                                {
                                    templateColumn.Name = template.DisplayColumns[i].CommandId;
                                }
                                else
                                {
                                    templateColumn.Name = template.DisplayColumns[i].Alias;
                                }
                            }

                            // Any other ColumnType leaves the cell null, and this line then
                            // throws.
                            templateColumn.CellSource.SourceType = CellSourceType.Column;
                            templateColumn.CellSource.ColumnName = template.DisplayColumns[i].Alias;
                            templateColumn.Bounds = template.DisplayColumns[i].Bounds.GetRectangle(appSett.WidthFactor, appSett.HeightFactor);
                            tmp.CellTemplates.Add(templateColumn);
                        }
                    }
                }

                ImageCell multiSel = new ImageCell()
                {
                    Bounds = new Rectangle((int)(200 * appSett.WidthFactor), (int)(RowHeight * appSett.HeightFactor) / 2 - (int)(14 * appSett.HeightFactor), (int)(34 * appSett.WidthFactor), (int)(34 * appSett.HeightFactor)),
                    CellSource = { SourceType = CellSourceType.Constant, ConstantData = "2" },
                    ImageListIndex = 0,
                    AutoResize = false,
                    AutoHeight = false,

                    Alignment = Alignment.LeftTop
                };



                ImageCell multiSelHightlighted = new ImageCell(multiSel) { CellSource = { ConstantData = "3" } };
                ImageCell multiSelDisabled = new ImageCell(multiSel) { AutoTransparent = true };

                tmp.BackColor = Color.WhiteSmoke;

                TextCell controlLine = new TextCell();
                controlLine.CellSource.SourceType = CellSourceType.Constant;
                controlLine.CellSource.ConstantData = "";
                controlLine.Visible = false;
                controlLine.Bounds = new Rectangle(0, 0, -1, -1);

                Cell genericCLine = new Cell(controlLine);
                Cell selectedCLine = new Cell(controlLine);
                Cell highlightedCLine = new Cell(controlLine);
                Cell noStockCLine = new Cell(controlLine);
                tmp.CellTemplates.Add(controlLine);

                // Each template uses its own height scaled by HeightFactor, not RowHeight.
                tmp.Height = (int)(template.Height * appSett.HeightFactor);

                // BackgroundColor holds red, green and blue parts separated by ";", so "255;0;0"
                // gives red; fewer than three parts or non-numeric text throws.
                if (!String.IsNullOrEmpty(template.BackgroundColor))
                {
                    // Without a BackgroundColor the template keeps the WhiteSmoke set above.
                    string[] clr = template.BackgroundColor.Split(';');
                    tmp.BackColor = Color.FromArgb(Int32.Parse(clr[0]), Int32.Parse(clr[1]), Int32.Parse(clr[2]));
                }
                // TemplateType is matched without regard to case; if two entries share a type, the
                // later one sets the index.
                var idx = Templates.Add(tmp);
                if (template.TemplateType.Equals("standard", StringComparison.InvariantCultureIgnoreCase))
                {
                    TemplateIndex = idx;
                }
                else if (template.TemplateType.Equals("selected", StringComparison.InvariantCultureIgnoreCase))
                {
                    SelectedTemplateIndex = idx;
                }
            }
        }

        /// <summary>
        /// Must be called before the list shows data so ValidateData and the click handlers find
        /// their template slots; CTTeplates decides which builder runs.
        /// </summary>
        public void InitUI()
        {
            if (CTTeplates != null)
            {
                PrepareTemplatesUsingTamplates();
            }
            else
            {
                PrepareTemplates();
            }
        }

        /// <summary>
        /// Selects every row whose ValueField text equals rowId exactly, using ordinal string
        /// comparison; rows already selected are left selected.
        /// </summary>
        public void SetSelectionForRow(string rowId)
        {
            foreach (Resco.Controls.AdvancedList.Row r in this.DataRows)
            {
                // Rows with a null value in the field are skipped rather than matched.
                if (r[this.ValueField] != null && r[this.ValueField].ToString() == rowId)
                {
                    r.Selected = true;
                }
            }
        }

        /// <summary>
        /// Counts all data rows, including those that ValidateData skipped.
        /// </summary>
        public int CTRowCount {
            get {
                return base.DataRows.Count;
            }
        }

        /// <summary>
        /// Builds a new list on every read, with one StringData array per data row in row order.
        /// </summary>
        public List<string[]> CTRowData
        {
            get
            {
                List<string[]> retVal = new List<string[]>();

                foreach (Resco.Controls.AdvancedList.Row r in base.DataRows)
                {
                    retVal.Add(r.StringData);
                }
                return retVal;
            }
        }
    }
}
