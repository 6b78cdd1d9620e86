/*
 * Lets a user choose, for each field of one table listed in CUFD, whether it is displayed,
 * required, shown in main or auto-selected, reorder the fields by dragging, and attach an SQL
 * query to each one, then saves these choices as configuration. The constructor builds
 * UDFManagerFormModel and the header row, and LoadData then adds one row per field, ticking its
 * boxes from the model's saved lists. Every control in a row is named with the field's AliasID, so
 * the four getters turn checked boxes back into alias lists just by reading Name, scanning rows
 * from top to bottom. A drag swaps whole rows, which changes that scan order, and btnSave_Click
 * joins each list with semicolons and writes it through Model.ConfigWriter.
 */
using CylaLia.Base.CustomConfig;
using CylaLia.Connection;
using CylaLia.WebAPI.Model.BusinessItem;
using CustomCofiguration.UDFManager;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace CustomCofiguration.Forms
{
    public class UDFManagerForm : Form
    {
        private System.ComponentModel.IContainer components = null;

        private TableLayoutPanel tableLayoutPanel;

        /// <summary>
        /// Supplies the table name, the saved selection lists, the config keys and the writer. It
        /// is built before InitializeComponent and LoadData because LoadData reads from it.
        /// </summary>
        private UDFManagerFormModel Model { get; set; }
        private WMSConnection Connection { get; set; }
        private Button btnSave = new Button();
        private Button btnCancel = new Button();
        private Panel panel;
        /// <summary>
        /// LoadData keeps column 4 (Show in Main) visible only for these table names. For any other
        /// table that column is squeezed to zero width, but its check boxes still exist and
        /// btnSave_Click still saves their state.
        /// </summary>
        private List<string> TablesWithShowInMainEnabled = new List<string>() { "PDN1", "@CT_PF_PRE1", "@CT_WMS_OSTU" };

        /// <summary>
        /// LoadData needs both Model and the header row that InitializeComponent creates, so those
        /// two steps must come first.
        /// </summary>
        public UDFManagerForm(string table, string objectCode, WMSConnection connection)
        {
            this.Connection = connection;
            Model = new UDFManagerFormModel(connection, table, objectCode);
            InitializeComponent();
            LoadData();

            tableLayoutPanel.AllowDrop = true;
            tableLayoutPanel.DragEnter += new DragEventHandler(this.Event_DragEnter);
            tableLayoutPanel.DragDrop += new DragEventHandler(this.Event_DragDrop);

            ResizeTableLayoutPanel();
        }

        /// <summary>
        /// Collects the aliases of the checked boxes in column 2 (Display). The scan starts at row
        /// 1 to skip the header, whose column 2 holds a Label that the CheckBox cast would turn
        /// into null. Rows are read top to bottom, so the array follows the on-screen order. The
        /// trailing empty row gives null and is skipped.
        /// </summary>
        public string[] DisplayFields
        {
            get
            {
                List<string> resultList = new List<string>();

                for (int i = 1; i <= tableLayoutPanel.RowCount; i++)
                {
                    var checkBox = tableLayoutPanel.GetControlFromPosition(2, i);
                    if (checkBox != null && (checkBox as CheckBox).Checked)
                    {
                        resultList.Add((checkBox as CheckBox).Name);
                    }
                }
                return resultList.ToArray();
            }
        }

        /// <summary>
        /// Runs the same scan over column 3 (Required). Unchecking a row's Display box clears this
        /// box through chbDisplay_CheckedChange.
        /// </summary>
        public string[] RequiredFields
        {
            get
            {
                List<string> resultList = new List<string>();

                for (int i = 1; i <= tableLayoutPanel.RowCount; i++)
                {
                    var checkBox = tableLayoutPanel.GetControlFromPosition(3, i);
                    if (checkBox != null && (checkBox as CheckBox).Checked)
                    {
                        resultList.Add((checkBox as CheckBox).Name);
                    }
                }
                return resultList.ToArray();
            }
        }

        /// <summary>
        /// Runs the same scan over column 4. btnSave_Click refuses to save when this returns more
        /// than 7 names.
        /// </summary>
        public string[] ShowInMain
        {
            get
            {
                List<string> resultList = new List<string>();

                for (int i = 1; i <= tableLayoutPanel.RowCount; i++)
                {
                    var checkBox = tableLayoutPanel.GetControlFromPosition(4, i);
                    if (checkBox != null && (checkBox as CheckBox).Checked)
                    {
                        resultList.Add((checkBox as CheckBox).Name);
                    }
                }
                return resultList.ToArray();
            }
        }

        /// <summary>
        /// Runs the same scan over column 5, whose header reads "Automatic".
        /// </summary>
        public string[] AutoSelectFields
        {
            get
            {
                List<string> resultList = new List<string>();

                for (int i = 1; i <= tableLayoutPanel.RowCount; i++)
                {
                    var checkBox = tableLayoutPanel.GetControlFromPosition(5, i);
                    if (checkBox != null && (checkBox as CheckBox).Checked)
                    {
                        resultList.Add((checkBox as CheckBox).Name);
                    }
                }
                return resultList.ToArray();
            }
        }

        /// <summary>
        /// Fills the table with one row per field of Model.TableName. Layout is suspended while the
        /// rows are added and resumed once at the end.
        /// </summary>
        private void LoadData()
        {
            tableLayoutPanel.SuspendLayout();

            int r = 0;
            List<CylaLia.WebAPI.Model.BusinessItem.SimpleBusinessItem> businessItems = new List<CylaLia.WebAPI.Model.BusinessItem.SimpleBusinessItem>();
            // The table name goes into the SQL literal with every single quote doubled, so O'X is
            // sent as 'O''X'.
            businessItems = Connection.ExecuteList($@"SELECT ""AliasID"", ""Descr"" FROM  ""CUFD"" WHERE ""TableID"" = '{Model.TableName?.Replace("'", "''")}'", out r);
            // Fields listed in SelectedColumnDisplay sort by their index in that list, and all
            // others get businessItems.Count so they follow after. OrderBy is stable, so the
            // others keep their query order. Example: saved [B, A] with rows A, B, C gives keys 1,
            // 0, 3 and the order B, A, C.
            businessItems = businessItems.OrderBy(prp => !Model.SelectedColumnDisplay.ToList().IndexOf(prp.Header["AliasID"]).Equals(-1) ? Model.SelectedColumnDisplay.ToList().IndexOf(prp.Header["AliasID"]) : businessItems.Count).ToList();

            foreach (var businessItem in businessItems)
            {
                // Aliases in ColumnsUDFNoShow get no row, so no getter can return them.
                if (!Model.ColumnsUDFNoShow.Contains(businessItem.Header["AliasID"]))
                    LoadNewRowToForm(businessItem.Header["AliasID"], businessItem.Header["Descr"]);
            }

            if (!TablesWithShowInMainEnabled.Contains(Model.TableName))
            {
                tableLayoutPanel.ColumnStyles[4].SizeType = SizeType.Absolute;
                tableLayoutPanel.ColumnStyles[4].Width = 0;
            }
            // Adds one empty row after the fields. It holds no controls, and DoDrop refuses any
            // drag from or drop onto the last row.
            tableLayoutPanel.RowCount += 1;
            tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.AutoSize, 0f));

            tableLayoutPanel.ResumeLayout();
        }

        /// <summary>
        /// Adds one field row across columns 0 to 6. The two labels can be dragged, four check
        /// boxes are preset from the model, and a Load button edits the field's SQL.
        /// </summary>
        private void LoadNewRowToForm(string name, string description)
        {
            tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.AutoSize, 25f));

            // The new row's index is RowCount before the increment. Because the header sits in row
            // 0, the first field lands in row 1.
            int rowNumber = tableLayoutPanel.RowCount;
            tableLayoutPanel.RowCount += 1;

            Label lblName = new Label();
            lblName.BackColor = Color.Transparent;
            lblName.Anchor = AnchorStyles.Left;
            lblName.AutoSize = true;
            lblName.Font = new Font(lblName.Font, FontStyle.Bold);
            lblName.Name = name;
            lblName.Text = name;
            // Only the two labels start a drag, so a row can be grabbed by its name or its
            // description.
            lblName.MouseDown += this.Button_MouseDownLeft_Move;

            Label lblDescription = new Label();
            lblDescription.BackColor = Color.Transparent;
            lblDescription.Anchor = AnchorStyles.Left;
            lblDescription.AutoSize = true;
            lblDescription.Font = new Font(lblName.Font, FontStyle.Bold);
            lblDescription.Name = name;
            lblDescription.Text = description;
            lblDescription.MouseDown += this.Button_MouseDownLeft_Move;

            CheckBox chbDisplay = new CheckBox();
            chbDisplay.BackColor = Color.Transparent;
            chbDisplay.Anchor = AnchorStyles.None;
            chbDisplay.AutoSize = true;
            // Every control in the row carries the alias as its Name. The getters and
            // btnLoad_Click read the field back from that.
            chbDisplay.Name = name;
            chbDisplay.CheckedChanged += this.chbDisplay_CheckedChange;

            CheckBox chbRequired = new CheckBox();
            // Required stays disabled until the row's Display box is checked.
            chbRequired.Enabled = false;
            chbRequired.BackColor = Color.Transparent;
            chbRequired.Anchor = AnchorStyles.None;
            chbRequired.AutoSize = true;
            chbRequired.Name = name;
            chbRequired.Checked = Model.SelectedColumnsRequired.Contains(name);

            CheckBox chbAutofill = new CheckBox();
            chbAutofill.BackColor = Color.Transparent;
            chbAutofill.Anchor = AnchorStyles.None;
            chbAutofill.AutoSize = true;
            chbAutofill.Name = name;

            CheckBox chbShowInMain = new CheckBox();
            chbShowInMain.BackColor = Color.Transparent;
            chbShowInMain.Anchor = AnchorStyles.None;
            chbShowInMain.AutoSize = true;
            chbShowInMain.Name = name;
            chbShowInMain.Checked = Model.SelectedColumnsShowInMain.Contains(name);

            Button btnLoad = new Button();
            btnLoad.Text = "Load";
            btnLoad.Anchor = this.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            btnLoad.Click += new EventHandler(this.btnLoad_Click);
            btnLoad.Name = name;

            // The controls are placed before their Checked values are set below.
            // chbDisplay_CheckedChange finds the Required box through the table position, so the
            // row must already be in the table when checking Display fires that handler.
            tableLayoutPanel.Controls.Add(lblName, 0, rowNumber);
            tableLayoutPanel.Controls.Add(lblDescription, 1, rowNumber);
            tableLayoutPanel.Controls.Add(chbDisplay, 2, rowNumber);
            tableLayoutPanel.Controls.Add(chbRequired, 3, rowNumber);
            tableLayoutPanel.Controls.Add(chbShowInMain, 4, rowNumber);
            tableLayoutPanel.Controls.Add(chbAutofill, 5, rowNumber);
            tableLayoutPanel.Controls.Add(btnLoad, 6, rowNumber);

            (chbDisplay as CheckBox).Checked = Model.SelectedColumnDisplay.Contains(name);
            (chbAutofill as CheckBox).Checked = Model.SelectedColumnsAutoSelect.Contains(name);
            (chbRequired as CheckBox).Checked = Model.SelectedColumnsRequired.Contains(name);
            (chbShowInMain as CheckBox).Checked = Model.SelectedColumnsShowInMain.Contains(name);
        }

        /// <summary>
        /// Ties Required to Display in the same row. Checking Display enables Required; unchecking
        /// it disables Required and clears it.
        /// </summary>
        private void chbDisplay_CheckedChange(object sender, EventArgs e)
        {
            var checkBox = sender as CheckBox;

            var position = tableLayoutPanel.GetPositionFromControl(checkBox);
            var chbRequired = (tableLayoutPanel.GetControlFromPosition(3, position.Row)) as CheckBox;

            if (checkBox.Checked)
            {
                chbRequired.Enabled = true;
            }
            else
            {
                chbRequired.Enabled = false;
                chbRequired.Checked = false;
            }
        }

        /// <summary>
        /// Paints the header slate gray and the field rows silver and dark gray in turn. Colours
        /// follow the row index, so after a swap a field takes the colour of its new row.
        /// </summary>
        private void tableLayoutPanel_CellPaint(object sender, TableLayoutCellPaintEventArgs e)
        {
            if (e.Row == 0)
            {
                e.Graphics.FillRectangle(Brushes.SlateGray, e.CellBounds);
            }
            else if (e.Row % 2 == 1)
            {
                e.Graphics.FillRectangle(Brushes.Silver, e.CellBounds);
            }
            else
            {
                e.Graphics.FillRectangle(Brushes.DarkGray, e.CellBounds);
            }
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
        }

        /// <summary>
        /// Sets the table's padding to zero whenever its vertical scroll bar is showing.
        /// </summary>
        private void ResizeTableLayoutPanel()
        {
            if (tableLayoutPanel.VerticalScroll.Visible)
            {
                tableLayoutPanel.Padding = new System.Windows.Forms.Padding(0, 0, 0, 0);
            }
        }

        /// <summary>
        /// Starts a Move drag with the label itself as the data, but only for a left press on a
        /// Label.
        /// </summary>
        private void Button_MouseDownLeft_Move(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left && (sender as Control) is Label)
            {
                (sender as Label).DoDragDrop(sender, DragDropEffects.Move);
            }
        }

        /// <summary>
        /// Accepts every drag over the table as a Move.
        /// </summary>
        private void Event_DragEnter(object sender, DragEventArgs e)
        {
            e.Effect = DragDropEffects.Move;
        }

        /// <summary>
        /// Takes the dragged Label back out of the drag data and passes it to DoDrop, which finds
        /// the target row.
        /// </summary>
        private void Event_DragDrop(object sender, DragEventArgs e)
        {
            if (sender is TableLayoutPanel)
            {
                var panel = sender as TableLayoutPanel;
                var databaseButton = (Label)e.Data.GetData(typeof(Label));

                this.DoDrop(panel, databaseButton, e);
            }
        }

        /// <summary>
        /// Finds the cell under the drop point by adding up row heights and column widths from the
        /// table's top left. It then swaps the dragged row with the row of that cell. Only the row
        /// matters; the column found only ends the search.
        /// </summary>
        private void DoDrop(TableLayoutPanel panel, Label buttonToDrop, DragEventArgs e)
        {
            // e.Y is a screen coordinate. Adding the scroll offset moves the point into content
            // space, where row tops are summed from zero. With the table scrolled by 100 px, a
            // pointer 30 px below the visible top maps to 130 px, which is the third row when rows
            // are 50 px tall.
            var pointbase = e.Y + tableLayoutPanel.VerticalScroll.Value;

            int rowCount = 0;
            int rowTops = 0;
            foreach (var rowHeight in panel.GetRowHeights())
            {
                int columnCount = 0;
                int columnLeft = 0;
                foreach (var columnWidth in panel.GetColumnWidths())
                {
                    Rectangle r = new Rectangle(columnLeft, rowTops, columnWidth, rowHeight);
                    if (r.Contains(panel.PointToClient(new Point(e.X, pointbase))))
                    {
                        // pos1.Row is the dragged field's current row, and rowCount is the target
                        // row.
                        var pos1 = tableLayoutPanel.GetPositionFromControl(buttonToDrop);

                        // A drag from the last row, or a drop onto the header or last row, swaps nothing.
                        if (pos1.Row == tableLayoutPanel.RowCount - 1 || rowCount == 0 || rowCount == tableLayoutPanel.RowCount - 1)
                        {
                            return;
                        }

                        var col0pos1 = tableLayoutPanel.GetControlFromPosition(0, pos1.Row);
                        var col1pos1 = tableLayoutPanel.GetControlFromPosition(1, pos1.Row);
                        var col2pos1 = tableLayoutPanel.GetControlFromPosition(2, pos1.Row);
                        var col3pos1 = tableLayoutPanel.GetControlFromPosition(3, pos1.Row);
                        var col4pos1 = tableLayoutPanel.GetControlFromPosition(4, pos1.Row);
                        var col5pos1 = tableLayoutPanel.GetControlFromPosition(5, pos1.Row);
                        var col6pos1 = tableLayoutPanel.GetControlFromPosition(6, pos1.Row);
                        var col0pos2 = tableLayoutPanel.GetControlFromPosition(0, rowCount);
                        var col1pos2 = tableLayoutPanel.GetControlFromPosition(1, rowCount);
                        var col2pos2 = tableLayoutPanel.GetControlFromPosition(2, rowCount);
                        var col3pos2 = tableLayoutPanel.GetControlFromPosition(3, rowCount);
                        var col4pos2 = tableLayoutPanel.GetControlFromPosition(4, rowCount);
                        var col5pos2 = tableLayoutPanel.GetControlFromPosition(5, rowCount);
                        var col6pos2 = tableLayoutPanel.GetControlFromPosition(6, rowCount);

                        // Layout is suspended on the table, the host panel and the form so the
                        // fourteen SetRow calls lay out once.
                        panel.SuspendLayout();
                        this.panel.SuspendLayout();
                        this.SuspendLayout();

                        // Columns 0 to 6 of the dragged row and the target row swap places; the
                        // Load button in column 6 moves with its row. Because the getters scan rows top to
                        // bottom, this new order becomes the saved display order.
                        panel.SetRow(col0pos1, rowCount);
                        panel.SetRow(col0pos2, pos1.Row);
                        panel.SetRow(col1pos1, rowCount);
                        panel.SetRow(col1pos2, pos1.Row);
                        panel.SetRow(col2pos1, rowCount);
                        panel.SetRow(col2pos2, pos1.Row);
                        panel.SetRow(col3pos1, rowCount);
                        panel.SetRow(col3pos2, pos1.Row);
                        panel.SetRow(col4pos1, rowCount);
                        panel.SetRow(col4pos2, pos1.Row);
                        panel.SetRow(col5pos1, rowCount);
                        panel.SetRow(col5pos2, pos1.Row);
                        panel.SetRow(col6pos1, rowCount);
                        panel.SetRow(col6pos2, pos1.Row);

                        panel.ResumeLayout();
                        this.panel.ResumeLayout();
                        this.ResumeLayout();

                        return;
                    }
                    columnLeft += columnWidth;
                    columnCount++;
                }

                rowTops += rowHeight;
                rowCount++;
            }
        }

        /// <summary>
        /// The button's Name is the field alias. Together with TransactionConfigType it picks the
        /// configuration key that holds the field's SQL. The current query is loaded into
        /// QuerySQLForm along with the parameter list the query may use.
        /// </summary>
        private void btnLoad_Click(object sender, EventArgs e)
        {
            var control = sender as Control;
            var pos = tableLayoutPanel.GetRow(control);
            string udf = Model.UDFConfigReader.GetConfigUDFTypeSQL(Model.TransactionConfigType, control.Name);
            var queryForm = new QuerySQLForm();
            queryForm.SqlQueryText = CustomConfigurationManager.GetReader(Connection).ReadValue(udf);
            queryForm.ParametersAndDescription.AddRange(Model.UDFConfigReader.PrepareListParametersToUseInSQLQuery(Model.TransactionConfigType));
            queryForm.Description = "SQL must return: " + Environment.NewLine
                + Environment.NewLine
                + "'FldValue' - Value" + Environment.NewLine
                + "'Desc' - Description";
            // Whatever SqlQueryText holds after this call returns is written to the key and
            // committed by Update.
            queryForm.LoadDataForm();

            CustomConfigurationManager.GetWriter(Connection).SetValue(udf, queryForm.SqlQueryText);
            CustomConfigurationManager.GetWriter(Connection).Update();
        }

        /// <summary>
        /// Reads the four check-box columns in row order and stores each as one configuration
        /// value. Update commits all four together.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            var displayFields = DisplayFields;
            var requiredFields = RequiredFields;
            var autoSelectFields = AutoSelectFields;
            var showInMain = ShowInMain;

            // With more than 7 Show in Main fields, a message appears and nothing is written; the
            // form stays open.
            if (ShowInMain.Length > 7)
            {
                MessageBox.Show("Cannot select more than 7 fields");
                return;
            }

            // Values are joined with ";" in on-screen order, so checked U_A then U_B is stored as
            // "U_A;U_B". An empty selection stores an empty string.
            Model.ConfigWriter.SetValue(Model.TransactionConfigType, string.Join(";", displayFields));
            Model.ConfigWriter.SetValue(Model.TransactionConfigTypeRequired, string.Join(";", requiredFields));
            Model.ConfigWriter.SetValue(Model.TransactionConfigTypeAutoSelect, string.Join(";", autoSelectFields));
            Model.ConfigWriter.SetValue(Model.TransactionConfigTypeShowInMain, string.Join(";", showInMain));
            Model.ConfigWriter.Update();

            // Setting DialogResult closes a form shown with ShowDialog and lets the caller see
            // that the save succeeded.
            this.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Closes a modal form without writing anything. With ControlBox off, this button and Save
        /// are the form's own ways to close.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }
        /// <summary>
        /// Disposes the designer container when there is one; child controls are released by the
        /// base Form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds seven columns: Name at 25%, Description at 35%, four auto-sized check-box
        /// columns, and SQL at 10%. It adds a bold header row at row 0 whose "Show in Main" and
        /// "Automatic" labels sit in columns 4 and 5, matching LoadNewRowToForm. The table fills a
        /// 900×550 panel, Save and Cancel share the strip below it, and MaximumSize is pinned to
        /// the initial size.
        /// </summary>
        private void InitializeComponent()
        {
            tableLayoutPanel = new TableLayoutPanel();
            panel = new Panel();
            btnSave = new Button();
            btnCancel = new Button();

            this.SuspendLayout();
            // 
            // TableLayoutPanel
            // 
            tableLayoutPanel.ColumnCount = 7;
            tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 25F));
            tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 35F));
            tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
            tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
            tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
            tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
            tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 10F));
            tableLayoutPanel.Location = new System.Drawing.Point(12, 12);
            tableLayoutPanel.Name = "tableLayoutPanel";
            tableLayoutPanel.RowCount = 1;
            tableLayoutPanel.Dock = DockStyle.Fill;
            tableLayoutPanel.Margin = new Padding(0, 0, 0, 0);
            tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.AutoSize, 25F));
            tableLayoutPanel.Size = new System.Drawing.Size(900, 500);
            tableLayoutPanel.TabIndex = 0;
            tableLayoutPanel.CellBorderStyle = TableLayoutPanelCellBorderStyle.Single;
            tableLayoutPanel.CellPaint += new TableLayoutCellPaintEventHandler(this.tableLayoutPanel_CellPaint);
            tableLayoutPanel.AutoScroll = true;
            tableLayoutPanel.AutoSize = false;
            tableLayoutPanel.Padding = new System.Windows.Forms.Padding(0, 0, 0, 0);
            tableLayoutPanel.Controls.Add(
                new Label()
                {
                    BackColor = Color.Transparent,
                    Text = "Name",
                    Anchor = AnchorStyles.Left,
                    AutoSize = true,
                    Font = new Font(Font, FontStyle.Bold)
                }, 0, 0);
            tableLayoutPanel.Controls.Add(
                new Label()
                {
                    BackColor = Color.Transparent,
                    Text = "Description",
                    Anchor = AnchorStyles.Left,
                    AutoSize = true,
                    Font = new Font(Font, FontStyle.Bold)
                }, 1, 0);
            tableLayoutPanel.Controls.Add(
                new Label()
                {
                    BackColor = Color.Transparent,
                    Text = "Display",
                    Anchor = AnchorStyles.Left,
                    AutoSize = true,
                    Font = new Font(Font, FontStyle.Bold)
                }, 2, 0);
            tableLayoutPanel.Controls.Add(
                new Label()
                {
                    BackColor = Color.Transparent,
                    Text = "Required",
                    Anchor = AnchorStyles.Left,
                    AutoSize = true,
                    Font = new Font(Font, FontStyle.Bold)
                }, 3, 0);
            tableLayoutPanel.Controls.Add(
                new Label()
                {
                    BackColor = Color.Transparent,
                    Text = "Automatic",
                    Anchor = AnchorStyles.Left,
                    AutoSize = true,
                    Font = new Font(Font, FontStyle.Bold)
                }, 5, 0);
            tableLayoutPanel.Controls.Add(
                new Label()
                {
                    BackColor = Color.Transparent,
                    Text = "Show in Main",
                    Anchor = AnchorStyles.Left,
                    AutoSize = true,
                    Font = new Font(Font, FontStyle.Bold)
                }, 4, 0);
            tableLayoutPanel.Controls.Add(
                new Label()
                {
                    BackColor = Color.Transparent,
                    Text = "SQL",
                    Anchor = AnchorStyles.None,
                    AutoSize = true,
                    Font = new Font(Font, FontStyle.Bold)
                }, 6, 0);
            // 
            // Panel
            // 
            panel.Controls.Add(tableLayoutPanel);
            panel.Location = new System.Drawing.Point(0, 0);
            panel.Name = "panel";
            panel.Size = new System.Drawing.Size(900, 550);
            panel.TabIndex = 1;
            panel.AllowDrop = true;
            // 
            // btnSave
            // 
            btnSave.Location = new System.Drawing.Point(0, 550);
            btnSave.Name = "btnSave";
            btnSave.Size = new System.Drawing.Size(450, 50);
            btnSave.TabIndex = 1;
            btnSave.Text = "Save";
            btnSave.UseVisualStyleBackColor = true;
            btnSave.Click += new EventHandler(this.btnSave_Click);
            // 
            // btnCancel
            // 
            btnCancel.Location = new System.Drawing.Point(450, 550);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new System.Drawing.Size(450, 50);
            btnCancel.TabIndex = 1;
            btnCancel.Text = "Cancel";
            btnCancel.UseVisualStyleBackColor = true;
            btnCancel.Click += new EventHandler(this.btnCancel_Click);
            // 
            // UDFManagerForm
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(900, 600);
            Controls.Add(panel);
            Controls.Add(btnSave);
            Controls.Add(btnCancel);
            Name = "UDFManagerForm";
            Text = "UDF Manager";
            MaximizeBox = false;
            ControlBox = false;
            this.MaximumSize = Size;
            this.ResumeLayout(false);
        }
    }
}
