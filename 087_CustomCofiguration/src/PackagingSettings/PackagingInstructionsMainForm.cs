/*
 * Edits one packaging instruction in a dialog and saves it through a WMSConnection. Header fields
 * are bound to text boxes. The rows of the model's first child collection are shown in a grid
 * through a BindingList wrapped in a BindingSource. Add and remove change both that list and the
 * model's rows at the same position. Pack rule handlers reset a row's or the header's rule to "N"
 * when "SB" is already set elsewhere. Saving first checks the row count, zero counts and the
 * header max pack size, then persists the model and closes the dialog with OK.
 */
using CustomCofiguration.Forms;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using CylaLia.Base.Packaging;
using System.Drawing;

namespace CustomCofiguration.PackagingSettings
{
    using CylaLia.Base.CustomConfig;
    using CylaLia.Connection;
    using CylaLia.Tools;

    using CustomCofiguration.PackagingSettings.Model;

    public class PackagingInstructionsMainForm : Form
    {
        /// <summary>
        /// Holds the same row objects as _model.Children[0].Rows, cast to the row type, so both
        /// lists must be changed together and at the same index.
        /// </summary>
        private BindingList<PacakgingInstructionRowModel> _bindingList;
        private BindingSource _ds;
        private WMSConnection _connection;
        private PackagingInstructionModel _model;
        private bool _newEntry;
        private IContainer components;
        private Label lblCode;
        private TextBox tbxCode;
        private TextBox tbxName;
        private Label lblName;
        private Label lblIsSU;
        private CheckBox chbIsSU;
        private Label lblContainerType;
        private Button btnSave;
        private Button btnCancel;
        protected DataGridView dgvRows;
        private ContextMenuStrip contextMenuStrip1;
        private ToolStripMenuItem addRowToolStripMenuItem;
        private ToolStripSeparator toolStripMenuItem1;
        private ToolStripMenuItem removeRowToolStripMenuItem;
        private TextBox tbxContainerId;
        private Button btnSelectItem;
        private DataGridViewTextBoxColumn LayerId;
        private DataGridViewTextBoxColumn Code;
        private DataGridViewTextBoxColumn LineNum;
        private DataGridViewTextBoxColumn Count;
        private DataGridViewCheckBoxColumn IsSU;
        private DataGridViewTextBoxColumn ContainerId;
        private DataGridViewCheckBoxColumn OnDocument;
        private DataGridViewComboBoxColumn PackRule;
        private Label lblMaxPackSize;
        private NumericUpDown numericMaxPackSize;
        private Label lblPackRule;
        private ComboBox cmbPackRule;
        private Label lblDescription;
        private TextBox tbxDescription;
        private DataGridViewTextBoxColumn Description;

        /// <summary>
        /// InitializeComponent has to run first, because LoadData uses the controls and grid
        /// columns it creates.
        /// </summary>
        public PackagingInstructionsMainForm(PackagingInstructionModel model, WMSConnection connection, bool newEntry)
        {
            this.InitializeComponent();
            this._connection = connection;
            this._model = model;
            this._newEntry = newEntry;

            this.LoadData();
        }

        private void LoadData()
        {
            this.dgvRows.AutoGenerateColumns = false;
            // Both the header combo and the grid column get description/string-value pairs, and
            // InitializeComponent sets DisplayMember "Key" and ValueMember "Value". The stored
            // values are therefore strings such as "N" and "SB", which the handlers compare
            // against.
            this.cmbPackRule.DataSource = CylaLia.Tools.EnumUtils<CustomCofiguration.PackagingSettings.Model.PackRule>.GetDescriptionsWithStringValues<CustomCofiguration.PackagingSettings.Model.PackRule>();
            this.PackRule.DataSource = CylaLia.Tools.EnumUtils<CustomCofiguration.PackagingSettings.Model.PackRule>.GetDescriptionsWithStringValues<CustomCofiguration.PackagingSettings.Model.PackRule>();

            this.tbxCode.DataBindings.Add("Text", this._model, nameof(PackagingInstructionModel.Code));
            this.tbxName.DataBindings.Add("Text", this._model, nameof(PackagingInstructionModel.Name));
            this.tbxDescription.DataBindings.Add("Text", this._model, nameof(PackagingInstructionModel.Description));
            this.numericMaxPackSize.DataBindings.Add("Value", this._model, nameof(PackagingInstructionModel.MaxPackSize));
            // Only this binding uses OnPropertyChanged, so a code written into the text box by
            // btnSelectItem_Click reaches the model at once. The other bindings use the default
            // update-on-validation mode.
            this.tbxContainerId.DataBindings.Add("Text", this._model, nameof(PackagingInstructionModel.ContainerId), true, DataSourceUpdateMode.OnPropertyChanged);

            // The check box is not data-bound: it is set here from "Y" and written back as "Y" or
            // "N" in btnSave_Click.
            if (_model.IsSU == "Y")
            {
                this.chbIsSU.Checked = true;
            }

            // Requires Children to have at least one entry. Any row that is not a
            // PacakgingInstructionRowModel becomes null through the `as` cast.
            this._bindingList = new BindingList<PacakgingInstructionRowModel>(this._model.Children[0].Rows
                .Select(u => u as PacakgingInstructionRowModel).ToList());

            this._ds = new BindingSource(this._bindingList, null);
            this.dgvRows.DataSource = this._ds;

            // The PackRule column starts read-only. Once the form is shown and the grid has its
            // rows, the rule is unlocked only in rows whose IsSU is "Y".
            this.Shown += (a, e) =>
                {
                    foreach (DataGridViewRow r in this.dgvRows.Rows)
                    {
                        if (r.Cells["IsSU"].Value.Equals("Y"))
                        {
                            r.Cells["PackRule"].ReadOnly = false;
                        }
                        else
                        {
                            r.Cells["PackRule"].ReadOnly = true;
                        }
                    } 
                };
         }

        private void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                if (this.chbIsSU.Checked)
                {
                    this._model.IsSU = "Y";
                }
                else
                {
                    this._model.IsSU = "N";
                }

                // Commits a pending cell edit to the row model, so the checks below read the
                // current values.
                this.dgvRows.EndEdit();

                // The row-count rule applies only when the configuration flag is set. If the count
                // value does not parse, countLayer stays 0, and any grid with rows fails. With a
                // value of "3" and two rows, the user sees "Must be 3 rows in grid" and nothing is
                // saved.
                if (CustomConfigurationManager.GetReader(this._connection).ReadBoolValue("ManagerPackageInstructionConstantCountLayerChecked"))
                {
                    int countLayer;
                    int.TryParse(CustomConfigurationManager.GetReader(this._connection)
                        .ReadValue("ManagerPackageInstructionContantCountLayerValue"), out countLayer);
                    if (this.Model.Children[0].Rows.Count != countLayer)
                    {
                        MessageBox.Show($"Must be {countLayer} rows in grid");
                        return;
                    }
                }

                if (this.Model.Children[0].Rows.Any(row => (row as PacakgingInstructionRowModel).Count == 0))
                {
                    MessageBox.Show("Count cannot be equal zero");
                    return;
                }

                // A header max pack size is required only when the first row's IsSU is not "Y".
                if (this.Model.Children[0].Rows.Count > 0
                    && Model.Children[0].Rows[0].Properties["IsSU"] != "Y"
                    && this.Model.MaxPackSize == 0)
                {
                     System.Windows.Forms.MessageBox.Show("Must set Pack Max Size for header");
                    return;
                }

                try
                {
                    // On success, DialogResult OK closes the modal form. On failure, the message
                    // is shown and the form stays open for correction.
                    this._connection.SaveMasterDataUdo(this._model);
                    this.DialogResult = DialogResult.OK;
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Returns the same instance passed to the constructor, which the bindings and row edits
        /// change in place.
        /// </summary>
        public PackagingInstructionModel Model => this._model;

        /// <summary>
        /// Appends a row that takes its Code from the header. Layer and LineNum are set to the
        /// current row count plus one, so with 3 rows the new row gets 4. Count starts at 0, so
        /// saving is refused until the user enters a count.
        /// </summary>
        private void addRowToolStripMenuItem_Click(object sender, EventArgs e)
        {
            var packagingInstructionRowModel = new PacakgingInstructionRowModel()
                {
                    Code = this._model.Code,
                    IsSU = "N",
                    OnDocument = "N"
                };
            packagingInstructionRowModel.Layer = packagingInstructionRowModel.LineNum = this._model.Children[0].Rows.Count + 1;
            packagingInstructionRowModel.Count = 0;

            this._bindingList.Add(packagingInstructionRowModel);
            this._model.Children[0].Rows.Add(packagingInstructionRowModel);

            // Refreshes the grid so the new row appears.
            this._ds.ResetBindings(false);
        }

        private void btnSelectItem_Click(object sender, EventArgs e)
        {
            var sel = this.SelectItemCode(this.tbxContainerId.Text);
            this.tbxContainerId.Text = sel;
        }

        /// <summary>
        /// Lists every item code and name from OITM in a ListSelectionForm. Returns the chosen
        /// result, or oldValue when there is no connection or the dialog is not confirmed with OK.
        /// </summary>
        private string SelectItemCode(string oldValue)
        {
            if (this._connection != null)
            {
                const string queryString = "SELECT \"ItemCode\" , \"ItemName\" FROM \"OITM\"";
                int RecordCount;
                var result = this._connection.ExecuteList(queryString, out RecordCount);

                ListSelectionForm lst = new ListSelectionForm() { Multiline = true };
                lst.Datasource = result.Select(bi => new KeyValuePair<string, string>(
                    bi.Header["ItemCode"],
                    bi.Header["ItemName"]));

                if (lst.ShowDialog() == DialogResult.OK)
                {
                    return lst.Result;
                }
            }

            return oldValue;
        }

        /// <summary>
        /// When a ContainerId cell is entered, a small square "..." button is placed on the grid at
        /// that cell's right edge. Its width equals the cell height. Its Tag carries the column
        /// name so btn_Click knows which property to fill.
        /// </summary>
        private void dgvRows_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            var colName = this.dgvRows.Columns[e.ColumnIndex].DataPropertyName;
            if (colName == nameof(PacakgingInstructionRowModel.ContainerId))
            {
                var btnCell = new Button();
                btnCell.Text = "...";
                btnCell.Font = new Font("Arial", 7);
                btnCell.Visible = true;
                btnCell.Width = this.dgvRows.GetCellDisplayRectangle(e.ColumnIndex, e.RowIndex, true).Height;
                btnCell.Height = this.dgvRows.GetCellDisplayRectangle(e.ColumnIndex, e.RowIndex, true).Height;
                btnCell.Click += this.btn_Click;

                this.dgvRows.Controls.Add(btnCell);
                btnCell.Location = new Point(this.dgvRows.GetCellDisplayRectangle(e.ColumnIndex, e.RowIndex, true).Right - btnCell.Width,
                    this.dgvRows.GetCellDisplayRectangle(e.ColumnIndex, e.RowIndex, true).Y);

                btnCell.Tag = colName;
            }
        }

        private void dgvRows_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // Toggling IsSU locks or unlocks the same row's PackRule cell, matching the rule
            // applied when the form is shown.
            if (e.ColumnIndex == this.IsSU.Index && e.RowIndex != -1)
            {
                var row = this.dgvRows.Rows[e.RowIndex];

                if (row.Cells["IsSU"].Value.ToString().Equals("Y"))
                {
                    row.Cells["PackRule"].ReadOnly = false;
                }
                else
                {
                    row.Cells["PackRule"].ReadOnly = true;
                }

            }

            if (e.ColumnIndex == this.PackRule.Index && e.RowIndex != -1)
            {
                // Checks whether "SB" is already set in another row or in the header.
                var isOtherBatchRow = this.CheckIfBatchPackRuleRowSelected(e.RowIndex) || this.CheckIfBatchPackRuleHeaderSelected();
                var row = this.dgvRows.Rows[e.RowIndex];

                var value = row.Cells["PackRule"].Value.ToString();

                // A second non-"N" rule is reset to "N". That assignment raises this handler
                // again, but "N" passes the check.
                if (isOtherBatchRow && !row.Cells["PackRule"].Value.ToString().Equals("N"))
                {
                    row.Cells["PackRule"].Value = "N";
                    MessageBox.Show("You already selected minimum Pack Rule");
                    return;
                }

                // Choosing "SB" sets every row above it to "N". For example, picking "SB" in row 2
                // sets rows 0 and 1 to "N", while rows below keep their rule.
                if (value.Equals("SB"))
                {
                    foreach (var r in this.dgvRows.Rows)
                    {
                        var row2 = r as DataGridViewRow;
                        if (row2.Index < e.RowIndex)
                        {
                            row2.Cells["PackRule"].Value = "N";
                        }
                    }
                }
            }
        }

        private void btn_Click(object sender, EventArgs e)
        {
            var col = (sender as Button).Tag as string;

            var btnCell = sender as Button;
            // The button is a child of the grid, so hit-testing its centre in grid coordinates
            // finds the row it sits on.
            var hit = this.dgvRows.HitTest(btnCell.Left + btnCell.Width / 2, btnCell.Top + btnCell.Height / 2);
            if (hit.RowIndex < 0)
            {
                return;
            }

            // Uses the grid row index as the binding source index, which relies on the grid
            // showing the list in its own order.
            var row = this._ds.List[hit.RowIndex] as PacakgingInstructionRowModel;

            if (col == nameof(PacakgingInstructionRowModel.ContainerId))
            {
                var nCode = this.SelectItemCode(row.ContainerId);
                row.ContainerId = nCode;
            }

            this._ds.ResetBindings(false);
        }

        /// <summary>
        /// If "SB" is found in any row other than the first, the header rule is forced back to "N".
        /// Choosing "SB" on the header sets every row's rule to "N".
        /// </summary>
        private void cmbPackRule_SelectedIndexChanged(object sender, EventArgs e)
        {
            var isOtherBatchRow = this.CheckIfBatchPackRuleRowSelected();

            if (isOtherBatchRow)
            {
                this.cmbPackRule.SelectedValue = "N";
                MessageBox.Show("You already selected minimum Pack Rule");
                return;
            }

            if (((string)this.cmbPackRule.SelectedValue).Equals("SB", StringComparison.InvariantCultureIgnoreCase))
            {
                foreach (var r in this.dgvRows.Rows)
                {
                    var row = r as DataGridViewRow;
                    row.Cells["PackRule"].Value = "N";
                }
            }
        }

        /// <summary>
        /// Returns true at the first row whose index differs from rowIndex and whose PackRule value
        /// is "SB". With the default of 0, the first row is never examined.
        /// </summary>
        private bool CheckIfBatchPackRuleRowSelected(int rowIndex = 0)
        {
            bool result = false;
            foreach (var r in this.dgvRows.Rows)
            {
                var row = r as DataGridViewRow;
                
               if (rowIndex != row.Index)
                {
                    if (row.Cells["PackRule"].Value.ToString().Equals("SB"))
                    {
                        result = true;
                        break;
                    }

                }
            }                

            return result;
        }

        private bool CheckIfBatchPackRuleHeaderSelected()
        {
            return this.cmbPackRule.SelectedValue.ToString().Equals("SB");
        }

        private void dgvRows_RowContextMenuStripNeeded(object sender, DataGridViewRowContextMenuStripNeededEventArgs e)
        {
        }

        /// <summary>
        /// Removes the first selected row from the model and from the binding source at the same
        /// index. With no selection, nothing happens.
        /// </summary>
        private void removeRowToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (this.dgvRows.SelectedRows == null || this.dgvRows.SelectedRows.Count == 0)
            {
                return;
            }

            var toRemove = this.dgvRows.SelectedRows[0].Index;
            this._model.Children[0].Rows.RemoveAt(toRemove);
            this._ds.RemoveAt(toRemove);
            this._ds.ResetBindings(false);
        }

        /// <summary>
        /// Grid layout is read on Load and written on closing, under a key built from the form name
        /// plus the grid name.
        /// </summary>
        private void Form1_Load(object sender, EventArgs e)
        {
            GridSettingsTool.ReadDataGridViewSetting(this.dgvRows, this.Name + this.dgvRows.Name);
        }

        private void Form1_FormClosing(object sender, FormClosingEventArgs e)
        {
            GridSettingsTool.WriteGrideViewSetting(this.dgvRows, this.Name + this.dgvRows.Name);
        }

        /// <summary>
        /// A right-click selects the row under the pointer, so "Remove row" in the context menu
        /// acts on that row. A right-click outside any row clears the selection, so removal then
        /// does nothing.
        /// </summary>
        private void dgvRows_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                var hitTestInfo = this.dgvRows.HitTest(e.X, e.Y);
                this.dgvRows.ClearSelection();
                if (hitTestInfo.RowIndex > -1)
                {
                    this.dgvRows.Rows[hitTestInfo.RowIndex].Selected = true;
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// The IsSU and OnDocument check-box columns map to "Y"/"N" through TrueValue and
        /// FalseValue, which is why the handlers compare those strings. The Cancel button closes
        /// the dialog through its DialogResult.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 =
                new System.Windows.Forms.DataGridViewCellStyle();
            this.lblCode = new System.Windows.Forms.Label();
            this.tbxCode = new System.Windows.Forms.TextBox();
            this.tbxName = new System.Windows.Forms.TextBox();
            this.lblName = new System.Windows.Forms.Label();
            this.lblIsSU = new System.Windows.Forms.Label();
            this.chbIsSU = new System.Windows.Forms.CheckBox();
            this.lblContainerType = new System.Windows.Forms.Label();
            this.lblMaxPackSize = new System.Windows.Forms.Label();
            this.numericMaxPackSize = new System.Windows.Forms.NumericUpDown();
            this.lblPackRule = new System.Windows.Forms.Label();
            this.cmbPackRule = new System.Windows.Forms.ComboBox();
            this.dgvRows = new System.Windows.Forms.DataGridView();
            this.PackRule = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.Description = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.addRowToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.removeRowToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.lblDescription = new System.Windows.Forms.Label();
            this.tbxDescription = new System.Windows.Forms.TextBox();
            this.btnSave = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.tbxContainerId = new System.Windows.Forms.TextBox();
            this.btnSelectItem = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.numericMaxPackSize)).BeginInit();
            this.LayerId = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Code = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.LineNum = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Count = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.IsSU = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.ContainerId = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.OnDocument = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.dgvRows)).BeginInit();
            this.contextMenuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblCode
            // 
            this.lblCode.AutoSize = true;
            this.lblCode.Location = new System.Drawing.Point(12, 9);
            this.lblCode.Name = "lblCode";
            this.lblCode.Size = new System.Drawing.Size(32, 13);
            this.lblCode.TabIndex = 0;
            this.lblCode.Text = "Code";
            // 
            // tbxCode
            // 
            this.tbxCode.Enabled = false;
            this.tbxCode.Location = new System.Drawing.Point(139, 6);
            this.tbxCode.Name = "tbxCode";
            this.tbxCode.Size = new System.Drawing.Size(253, 20);
            this.tbxCode.TabIndex = 1;
            // 
            // tbxName
            // 
            this.tbxName.Location = new System.Drawing.Point(139, 28);
            this.tbxName.MaxLength = 100;
            this.tbxName.Name = "tbxName";
            this.tbxName.Size = new System.Drawing.Size(253, 20);
            this.tbxName.TabIndex = 3;
            // 
            // lblName
            // 
            this.lblName.AutoSize = true;
            this.lblName.Location = new System.Drawing.Point(12, 31);
            this.lblName.Name = "lblName";
            this.lblName.Size = new System.Drawing.Size(35, 13);
            this.lblName.TabIndex = 2;
            this.lblName.Text = "Name";
            // 
            // lblIsSU
            // 
            this.lblIsSU.AutoSize = true;
            this.lblIsSU.Location = new System.Drawing.Point(12, 98);
            this.lblIsSU.Name = "lblIsSU";
            this.lblIsSU.Size = new System.Drawing.Size(33, 13);
            this.lblIsSU.TabIndex = 4;
            this.lblIsSU.Text = "Is SU";
            // 
            // chbIsSU
            // 
            this.chbIsSU.AutoSize = true;
            this.chbIsSU.Location = new System.Drawing.Point(139, 98);
            this.chbIsSU.Name = "chbIsSU";
            this.chbIsSU.Size = new System.Drawing.Size(15, 14);
            this.chbIsSU.TabIndex = 5;
            this.chbIsSU.UseVisualStyleBackColor = true;
            // 
            // lblContainerType
            // 
            this.lblContainerType.AutoSize = true;
            this.lblContainerType.Location = new System.Drawing.Point(12, 76);
            this.lblContainerType.Name = "lblContainerType";
            this.lblContainerType.Size = new System.Drawing.Size(79, 13);
            this.lblContainerType.TabIndex = 6;
            this.lblContainerType.Text = "Container Type";
            // 
            // lblMaxPackSize
            // 
            this.lblMaxPackSize.AutoSize = true;
            this.lblMaxPackSize.Location = new System.Drawing.Point(525, 9);
            this.lblMaxPackSize.Name = "lblMaxPackSize";
            this.lblMaxPackSize.Size = new System.Drawing.Size(78, 13);
            this.lblMaxPackSize.TabIndex = 0;
            this.lblMaxPackSize.Text = "Max Pack Size";
            // 
            // numericMaxPackSize
            // 
            this.numericMaxPackSize.AutoSize = true;
            this.numericMaxPackSize.DecimalPlaces = 6;
            this.numericMaxPackSize.Location = new System.Drawing.Point(638, 6);
            this.numericMaxPackSize.Name = "numericMaxPackSize";
            this.numericMaxPackSize.Size = new System.Drawing.Size(150, 20);
            this.numericMaxPackSize.TabIndex = 0;
            // 
            // lblPackRule
            // 
            this.lblPackRule.AutoSize = true;
            this.lblPackRule.Location = new System.Drawing.Point(525, 35);
            this.lblPackRule.Name = "lblPackRule";
            this.lblPackRule.Size = new System.Drawing.Size(57, 13);
            this.lblPackRule.TabIndex = 0;
            this.lblPackRule.Text = "Pack Rule";
            // 
            // cmbPackRule
            // 
            this.cmbPackRule.DisplayMember = "Key";
            this.cmbPackRule.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbPackRule.FormattingEnabled = true;
            this.cmbPackRule.Location = new System.Drawing.Point(638, 31);
            this.cmbPackRule.Name = "cmbPackRule";
            this.cmbPackRule.Size = new System.Drawing.Size(150, 21);
            this.cmbPackRule.TabIndex = 26;
            this.cmbPackRule.ValueMember = "Value";
            this.cmbPackRule.SelectedIndexChanged += this.cmbPackRule_SelectedIndexChanged;
            // 
            // dgvRows
            // 
            this.dgvRows.AllowUserToAddRows = false;
            this.dgvRows.AllowUserToDeleteRows = false;
            this.dgvRows.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                                                                          | System.Windows.Forms.AnchorStyles.Left)
                                                                         | System.Windows.Forms.AnchorStyles.Right)));
            this.dgvRows.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvRows.ColumnHeadersHeightSizeMode =
                System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvRows.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[]
                {
                    this.LayerId,
                    this.Code,
                    this.LineNum,
                    this.Count,
                    this.IsSU,
                    this.ContainerId,
                    this.OnDocument,
                    this.PackRule,
                    this.Description
                });
            this.dgvRows.ContextMenuStrip = this.contextMenuStrip1;
            this.dgvRows.Location = new System.Drawing.Point(15, 126);
            this.dgvRows.Name = "dgvRows";
            this.dgvRows.Size = new System.Drawing.Size(773, 274);
            this.dgvRows.TabIndex = 8;
            this.dgvRows.CellEnter += this.dgvRows_CellEnter;
            this.dgvRows.CellValueChanged += this.dgvRows_CellValueChanged;
            this.dgvRows.RowContextMenuStripNeeded += this.dgvRows_RowContextMenuStripNeeded;
            this.dgvRows.MouseDown += this.dgvRows_MouseDown;
            // 
            // PackRule
            // 
            this.PackRule.DisplayMember = "Key";
            this.PackRule.ValueMember = "Value";
            this.PackRule.DataPropertyName = "PackRule";
            this.PackRule.HeaderText = "Pack Rule";
            this.PackRule.Name = "PackRule";
            this.PackRule.ReadOnly = true;
            // 
            // Description
            // 
            this.Description.DataPropertyName = "Description";
            this.Description.HeaderText = "Description";
            this.Description.Name = "Description";
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[]
                {
                    this.addRowToolStripMenuItem,
                    this.toolStripMenuItem1,
                    this.removeRowToolStripMenuItem
                });
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(141, 54);
            // 
            // addRowToolStripMenuItem
            // 
            this.addRowToolStripMenuItem.Name = "addRowToolStripMenuItem";
            this.addRowToolStripMenuItem.Size = new System.Drawing.Size(140, 22);
            this.addRowToolStripMenuItem.Text = "Add row";
            this.addRowToolStripMenuItem.Click += this.addRowToolStripMenuItem_Click;
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(137, 6);
            // 
            // removeRowToolStripMenuItem
            // 
            this.removeRowToolStripMenuItem.Name = "removeRowToolStripMenuItem";
            this.removeRowToolStripMenuItem.Size = new System.Drawing.Size(140, 22);
            this.removeRowToolStripMenuItem.Text = "Remove row";
            this.removeRowToolStripMenuItem.Click += this.removeRowToolStripMenuItem_Click;
            // 
            // lblDescription
            // 
            this.lblDescription.AutoSize = true;
            this.lblDescription.Location = new System.Drawing.Point(12, 53);
            this.lblDescription.Name = "lblDescription";
            this.lblDescription.Size = new System.Drawing.Size(60, 13);
            this.lblDescription.TabIndex = 2;
            this.lblDescription.Text = "Description";
            // 
            // tbxDescription
            // 
            this.tbxDescription.Location = new System.Drawing.Point(139, 50);
            this.tbxDescription.MaxLength = 100;
            this.tbxDescription.Name = "tbxDescription";
            this.tbxDescription.Size = new System.Drawing.Size(253, 20);
            this.tbxDescription.TabIndex = 3;
            // 
            // btnSave
            // 
            this.btnSave.Anchor =
                ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom
                                                      | System.Windows.Forms.AnchorStyles.Left)));
            this.btnSave.Location = new System.Drawing.Point(14, 415);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(75, 23);
            this.btnSave.TabIndex = 9;
            this.btnSave.Text = "Save";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += this.btnSave_Click;
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor =
                ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom
                                                      | System.Windows.Forms.AnchorStyles.Left)));
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(95, 415);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 10;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // tbxContainerId
            // 
            this.tbxContainerId.Location = new System.Drawing.Point(139, 72);
            this.tbxContainerId.MaxLength = 100;
            this.tbxContainerId.Name = "tbxContainerId";
            this.tbxContainerId.Size = new System.Drawing.Size(253, 20);
            this.tbxContainerId.TabIndex = 11;
            // 
            // btnSelectItem
            // 
            this.btnSelectItem.Location = new System.Drawing.Point(398, 72);
            this.btnSelectItem.Name = "btnSelectItem";
            this.btnSelectItem.Size = new System.Drawing.Size(24, 20);
            this.btnSelectItem.TabIndex = 12;
            this.btnSelectItem.Text = "...";
            this.btnSelectItem.UseVisualStyleBackColor = true;
            this.btnSelectItem.Click += this.btnSelectItem_Click;
            // 
            // LayerId
            // 
            this.LayerId.DataPropertyName = "Layer";
            this.LayerId.HeaderText = "Level";
            this.LayerId.Name = "LayerId";
            // 
            // Code
            // 
            this.Code.DataPropertyName = "Code";
            this.Code.HeaderText = "Code";
            this.Code.Name = "Code";
            this.Code.Visible = false;
            // 
            // LineNum
            // 
            this.LineNum.DataPropertyName = "LineNum";
            this.LineNum.HeaderText = "LineNum";
            this.LineNum.Name = "LineNum";
            this.LineNum.Visible = false;
            // 
            // Count
            // 
            this.Count.DataPropertyName = "Count";
            this.Count.HeaderText = "Count";
            this.Count.Name = "Count";
            // 
            // IsSU
            // 
            this.IsSU.DataPropertyName = "IsSU";
            this.IsSU.FalseValue = "N";
            this.IsSU.HeaderText = "Is SU";
            this.IsSU.Name = "IsSU";
            this.IsSU.TrueValue = "Y";
            // 
            // ContainerId
            // 
            this.ContainerId.DataPropertyName = "ContainerId";
            dataGridViewCellStyle3.NullValue = " ";
            this.ContainerId.DefaultCellStyle = dataGridViewCellStyle3;
            this.ContainerId.HeaderText = "Container Id";
            this.ContainerId.Name = "ContainerId";
            // 
            // OnDocument
            // 
            this.OnDocument.DataPropertyName = "OnDocument";
            this.OnDocument.FalseValue = "N";
            this.OnDocument.HeaderText = "On document";
            this.OnDocument.Name = "OnDocument";
            this.OnDocument.TrueValue = "Y";
            // 
            // PackagingInstructionsMainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(800, 450);
            this.Controls.Add(this.btnSelectItem);
            this.Controls.Add(this.tbxContainerId);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.dgvRows);
            this.Controls.Add(this.lblContainerType);
            this.Controls.Add(this.chbIsSU);
            this.Controls.Add(this.lblIsSU);
            this.Controls.Add(this.tbxName);
            this.Controls.Add(this.lblName);
            this.Controls.Add(this.tbxCode);
            this.Controls.Add(this.lblCode);
            this.Controls.Add(this.lblMaxPackSize);
            this.Controls.Add(this.numericMaxPackSize);
            this.Controls.Add(this.lblPackRule);
            this.Controls.Add(this.cmbPackRule);
            this.Controls.Add(this.lblDescription);
            this.Controls.Add(this.tbxDescription);
            this.Name = "PackagingInstructionsMainForm";
            this.Text = "Packaging Instruction definition";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Form1_FormClosing);
            this.Load += new System.EventHandler(this.Form1_Load);
            ((System.ComponentModel.ISupportInitialize)(this.numericMaxPackSize)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvRows)).EndInit();
            this.contextMenuStrip1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
