/*
 * Shows a grid with one row per bin from the supplied model, and writes the grid back into the
 * model on Save. Each row has a select flag, two copy flags that exclude each other, and a Load
 * button for that bin's settings. LoadData fills the rows, and the copy-flag handler locks the
 * other flag and the Load button whenever one flag is set. A header double-click sets or clears a
 * whole column through that same handler. Load edits the Settings of the matching ListRow entry in
 * a SettingsForm, and Save rebuilds modelForm.ListBinModel from the cells plus those settings.
 */
using CylaLia.Tools.BatchManager;
using CylaLia.Tools.BatchManager.Settings;
using CustomCofiguration.BatchManager.Forms.ModelForm;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace CustomCofiguration.BatchManager.Forms
{
    public class BinSelectionForm : Form
    {
        private System.ComponentModel.IContainer components = null;
        private DataGridView dataGridView;
        private DataGridViewTextBoxColumn colBinCode;
        private DataGridViewCheckBoxColumn colSelect;
        private DataGridViewCheckBoxColumn colCopyWhsSettings;
        private DataGridViewCheckBoxColumn colCopyDefaultSettings;
        private DataGridViewButtonColumn colSettingsLoad;
        private Button btnSave;
        private Button btnCancel;

        /// <summary>
        /// ListRow supplies the rows and keeps the Settings edited through Load; btnSave_click
        /// replaces ListBinModel with the rows as saved.
        /// </summary>
        public BinSelectionFormModel modelForm { get; private set; }

        /// <summary>
        /// InitializeComponent has to run first, because LoadData addresses cells by the column
        /// indexes it creates.
        /// </summary>
        public BinSelectionForm(BinSelectionFormModel binSelectionFormModel)
        {
            InitializeComponent();
            modelForm = binSelectionFormModel;
            LoadData();
        }

        /// <summary>
        /// Appends to the current title, so a name N gives "Bin Selection Manager Batch FIFO - N";
        /// a second call appends again.
        /// </summary>
        public void SetNameFormFromTransactionName(string nameTransactionTypeWMS)
        {
            Text += " - " + nameTransactionTypeWMS;
        }

        private void LoadData()
        {
            // The value-changed handler is attached only after the rows are filled, so loading the
            // stored flags does not raise it; rows with a set flag are locked explicitly instead.
            dataGridView.SuspendLayout();
            foreach (BinFormRowModel binRowModel in modelForm.ListRow)
            {
                int rowIndex = dataGridView.Rows.Add();
                // Alternate shading: row 0 DarkGray, row 1 Silver, row 2 DarkGray, and so on.
                if (rowIndex % 2 == 1)
                {
                    dataGridView.Rows[rowIndex].DefaultCellStyle.BackColor = System.Drawing.Color.Silver;
                }
                else
                {
                    dataGridView.Rows[rowIndex].DefaultCellStyle.BackColor = System.Drawing.Color.DarkGray;
                }
                dataGridView.Rows[rowIndex].Cells[colBinCode.Index].Value = binRowModel.BinCode;
                dataGridView.Rows[rowIndex].Cells[colSelect.Index].Value = binRowModel.Selected;
                dataGridView.Rows[rowIndex].Cells[colCopyWhsSettings.Index].Value = binRowModel.CopyWhsSettings;
                dataGridView.Rows[rowIndex].Cells[colCopyDefaultSettings.Index].Value = binRowModel.CopyDefaultSettings;
                // Equals against a boxed true means only a flag that is actually true locks the
                // row; false leaves the cells editable.
                if (Equals(binRowModel.CopyWhsSettings, true))
                    dataGridView_CellValueChanged(dataGridView, new DataGridViewCellEventArgs(colCopyWhsSettings.Index, rowIndex));
                if (Equals(binRowModel.CopyDefaultSettings, true))
                    dataGridView_CellValueChanged(dataGridView, new DataGridViewCellEventArgs(colCopyDefaultSettings.Index, rowIndex));
            }
            dataGridView.CellValueChanged += dataGridView_CellValueChanged;
            dataGridView.ResumeLayout();
        }

        /// <summary>
        /// Opens the settings dialog only for a button cell in a data row, and only when the cell
        /// to its left is not read-only and holds false. By the column order in
        /// InitializeComponent, that cell is colCopyDefaultSettings, and a set warehouse flag makes
        /// it read-only. So Load does nothing for a row with either copy flag checked.
        /// </summary>
        private void dataGridView_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            DataGridView grid = (DataGridView)sender;
            if (grid.Columns[e.ColumnIndex] is DataGridViewButtonColumn && e.RowIndex >= 0)
            {
                int rowIdx = grid.CurrentCell.RowIndex;
                string binCode = grid.Rows[rowIdx].Cells[colBinCode.Index].Value.ToString();
                if (!grid.Rows[rowIdx].Cells[e.ColumnIndex - 1].ReadOnly)
                {
                    if (!bool.Parse(grid.Rows[rowIdx].Cells[e.ColumnIndex - 1].Value?.ToString()))
                        if (e.ColumnIndex == colSettingsLoad.Index)
                        {
                            // The model row is matched by bin code ignoring case; if codes repeat,
                            // the first match wins.
                            var binRow = modelForm.ListRow?.FirstOrDefault(prp => prp.BinCode.Equals(binCode, StringComparison.InvariantCultureIgnoreCase));
                            SettingBatchManager setting = binRow.Settings ?? new SettingBatchManager();
                            SettingsForm frm = new SettingsForm(setting);
                            frm.ShowDialog();
                            // The result is stored whichever button closed the dialog.
                            // SettingsForm writes into the same object only on OK, so Cancel
                            // leaves an existing object unchanged but still attaches a fresh
                            // default one to a row that had none.
                            binRow.Settings = frm.GetDataForm();
                        }
                }
            }
        }

        /// <summary>
        /// A true value in either copy flag makes the other flag and that row's Load cell
        /// read-only, and false unlocks them. Null or empty values change nothing, and other
        /// columns are ignored.
        /// </summary>
        private void dataGridView_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            if (e.ColumnIndex == colCopyWhsSettings.Index)
            {
                object colData = dataGridView.Rows[e.RowIndex].Cells[e.ColumnIndex].Value;
                if (colData != null && colData.ToString() != string.Empty)
                {
                    if (bool.Parse(colData.ToString()))
                    {
                        dataGridView.Rows[e.RowIndex].Cells[colCopyDefaultSettings.Index].ReadOnly = true;
                        dataGridView.Rows[e.RowIndex].Cells[colSettingsLoad.Index].ReadOnly = true;
                    }
                    else
                    {
                        dataGridView.Rows[e.RowIndex].Cells[colCopyDefaultSettings.Index].ReadOnly = false;
                        dataGridView.Rows[e.RowIndex].Cells[colSettingsLoad.Index].ReadOnly = false;
                    }
                }
            }
            if (e.ColumnIndex == colCopyDefaultSettings.Index)
            {
                object colData = dataGridView.Rows[e.RowIndex].Cells[e.ColumnIndex].Value;
                if (colData != null && colData.ToString() != string.Empty)
                {
                    if (bool.Parse(colData.ToString()))
                    {
                        dataGridView.Rows[e.RowIndex].Cells[colCopyWhsSettings.Index].ReadOnly = true;
                        dataGridView.Rows[e.RowIndex].Cells[colSettingsLoad.Index].ReadOnly = true;
                    }
                    else
                    {
                        dataGridView.Rows[e.RowIndex].Cells[colCopyWhsSettings.Index].ReadOnly = false;
                        dataGridView.Rows[e.RowIndex].Cells[colSettingsLoad.Index].ReadOnly = false;
                    }
                }
            }
        }

        /// <summary>
        /// Left double-click on a checkbox header checks, and right double-click clears, every cell
        /// in that column that is not read-only. Each assignment raises
        /// dataGridView_CellValueChanged. For example, checking the warehouse column locks the
        /// default flag and Load in each changed row, while rows whose warehouse cell was already
        /// locked are skipped.
        /// </summary>
        private void dataGridView_ColumnHeaderMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            DataGridView grid = (DataGridView)sender;
            if (grid.Columns[e.ColumnIndex] is DataGridViewCheckBoxColumn && e.RowIndex == -1)
            {
                if (e.Button == MouseButtons.Left)
                {
                    foreach (DataGridViewRow row in dataGridView.Rows)
                    {
                        if (!row.Cells[e.ColumnIndex].ReadOnly)
                        {
                            row.Cells[e.ColumnIndex].Value = true;
                        }
                    }
                }
                else if (e.Button == MouseButtons.Right)
                {
                    foreach (DataGridViewRow row in dataGridView.Rows)
                    {
                        if (!row.Cells[e.ColumnIndex].ReadOnly)
                        {
                            row.Cells[e.ColumnIndex].Value = false;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Runs before the dialog closes with OK, the Save button's DialogResult. It builds a fresh
        /// ListBinModel with one entry per grid row, in grid order, parsing the flags from the cell
        /// text. Settings come from the ListRow entry with the same bin code, ignoring case, or are
        /// a new SettingBatchManager when none is stored. They are attached whatever the copy flags
        /// say.
        /// </summary>
        private void btnSave_click(object sender, EventArgs e)
        {
            modelForm.ListBinModel = new List<BatchManagerBinModel>();
            foreach (DataGridViewRow row in this.dataGridView.Rows)
            {
                var binModel = new BatchManagerBinModel();
                binModel.BinCode = row.Cells[colBinCode.Index].Value.ToString();
                binModel.Enabled = bool.Parse(row.Cells[colSelect.Index].Value.ToString());
                binModel.CopyWhsSettings = bool.Parse(row.Cells[colCopyWhsSettings.Index].Value.ToString());
                binModel.CopyDefaultSettings = bool.Parse(row.Cells[colCopyDefaultSettings.Index].Value.ToString());
                var bin = modelForm.ListRow?.FirstOrDefault(prp => prp.BinCode.Equals(binModel.BinCode, StringComparison.InvariantCultureIgnoreCase));
                SettingBatchManager settingBatchManager = bin?.Settings ?? new SettingBatchManager();
                binModel.Settings = settingBatchManager;
                modelForm.ListBinModel.Add(binModel);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out an 800x600 fixed window: the grid takes the top 550 pixels and Save and Cancel
        /// split the bottom 50. The column order matters, because dataGridView_CellContentClick
        /// reads the cell at the button column's index minus one as the default-settings flag.
        /// </summary>
        private void InitializeComponent()
        {
            this.dataGridView = new DataGridView();
            this.colBinCode = new DataGridViewTextBoxColumn();
            this.colSelect = new DataGridViewCheckBoxColumn();
            this.colCopyWhsSettings = new DataGridViewCheckBoxColumn();
            this.colCopyDefaultSettings = new DataGridViewCheckBoxColumn();
            this.colSettingsLoad = new DataGridViewButtonColumn();
            this.btnCancel = new Button();
            this.btnSave = new Button();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView)).BeginInit();
            this.SuspendLayout();

            DataGridViewCellStyle headerStyle = new DataGridViewCellStyle();
            headerStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            headerStyle.BackColor = Color.SlateGray;
            headerStyle.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(238)));
            headerStyle.ForeColor = SystemColors.WindowText;
            headerStyle.SelectionBackColor = SystemColors.Highlight;
            headerStyle.SelectionForeColor = SystemColors.HighlightText;
            headerStyle.WrapMode = DataGridViewTriState.True;

            this.dataGridView.AllowUserToAddRows = false;
            this.dataGridView.AllowUserToResizeColumns = false;
            this.dataGridView.AllowUserToResizeRows = false;
            this.dataGridView.BackgroundColor = Color.Gainsboro;
            this.dataGridView.ColumnHeadersDefaultCellStyle = headerStyle;
            this.dataGridView.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView.Columns.AddRange(new DataGridViewColumn[] {
                this.colBinCode,
                this.colSelect,
                this.colCopyWhsSettings,
                this.colCopyDefaultSettings,
                this.colSettingsLoad});
            this.dataGridView.EnableHeadersVisualStyles = false;
            this.dataGridView.Location = new Point(0, 0);
            this.dataGridView.Name = "dataGridView";
            this.dataGridView.RowHeadersVisible = false;
            this.dataGridView.Size = new Size(800, 550);
            this.dataGridView.TabIndex = 0;
            this.dataGridView.ScrollBars = ScrollBars.Vertical;
            this.dataGridView.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            this.dataGridView.ColumnHeaderMouseDoubleClick += new DataGridViewCellMouseEventHandler(this.dataGridView_ColumnHeaderMouseDoubleClick);
            this.dataGridView.CellContentClick += new DataGridViewCellEventHandler(this.dataGridView_CellContentClick);

            this.colBinCode.HeaderText = "Bin Code Location";
            this.colBinCode.Name = "colBinCode";
            this.colBinCode.ReadOnly = true;
            this.colBinCode.Width = 270;

            this.colSelect.HeaderText = "Select";
            this.colSelect.Name = "colSelect";

            this.colCopyWhsSettings.HeaderText = "Copy warehouse settings";
            this.colCopyWhsSettings.Name = "colCopyWhsSettings";

            this.colCopyDefaultSettings.HeaderText = "Copy default settings";
            this.colCopyDefaultSettings.Name = "colCopyDefaultSettings";

            this.colSettingsLoad.HeaderText = "Settings";
            this.colSettingsLoad.Name = "colSettingsLoad";
            this.colSettingsLoad.Text = "Load";
            this.colSettingsLoad.UseColumnTextForButtonValue = true;

            this.btnSave.DialogResult = DialogResult.OK;
            this.btnSave.BackColor = Color.SlateGray;
            this.btnSave.ForeColor = SystemColors.ControlText;
            this.btnSave.Location = new Point(0, 550);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new Size(400, 50);
            this.btnSave.TabIndex = 1;
            this.btnSave.Text = "Save";
            this.btnSave.UseVisualStyleBackColor = false;
            this.btnSave.Click += new EventHandler(this.btnSave_click);

            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.BackColor = Color.SlateGray;
            this.btnCancel.Location = new Point(400, 550);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(400, 50);
            this.btnCancel.TabIndex = 1;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = false;

            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(800, 600);
            this.Controls.Add(this.dataGridView);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnSave);
            this.Name = "BinSelectionForm";
            this.ShowIcon = false;
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Text = "Bin Selection Manager Batch FIFO";
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
