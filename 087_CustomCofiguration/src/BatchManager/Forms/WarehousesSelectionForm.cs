/*
 * Lets the user choose, per warehouse, whether a transaction type uses it and how its bins and
 * settings are handled, and writes those choices into the shared batch manager model. LoadData
 * copies modelForm.ListRow into the grid, and the grid's button columns open the bin or settings
 * dialogs. UpdateModelForm rebuilds the transaction's warehouse list from the grid, both before
 * the bin dialog opens and before saving. Grid columns are positional: 0 code, 1 name, 2 select, 3
 * all bin, 4 bin button, 5 copy default settings, 6 settings button.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using CylaLia.Tools.BatchManager;
using CylaLia.Tools.BatchManager.Settings;
using CustomCofiguration.BatchManager.Forms.ModelForm;

namespace CustomCofiguration.BatchManager.Forms
{
    public partial class WarehousesSelectionForm : Form
    {
        private WarehouseSelectionFormModel modelForm;
        /// <summary>
        /// Used in the bin dialog's title; stays null until SetNameFormFromTransactionName is
        /// called.
        /// </summary>
        private string nameTransactionTypeWMS;

        public WarehousesSelectionForm(WarehouseSelectionFormModel modelForm)
        {
            InitializeComponent();
            this.modelForm = modelForm;
            LoadData();
        }

        /// <summary>
        /// Appends the name to the title, so each call adds another suffix.
        /// </summary>
        public void SetNameFormFromTransactionName(string nameTransactionTypeWMS)
        {
            this.nameTransactionTypeWMS = nameTransactionTypeWMS;
            Text = Text + " - " + nameTransactionTypeWMS;
        }

        private void LoadData()
        {
            dataGridView.SuspendLayout();
            foreach (WarehouseFormRowModel irow in modelForm.ListRow)
            {
                var rowIndex = dataGridView.Rows.Add();
                // Rows alternate colours by index: row 0 is DarkGray, row 1 Silver, row 2
                // DarkGray.
                if (rowIndex % 2 == 1)
                    dataGridView.Rows[rowIndex].DefaultCellStyle.BackColor = System.Drawing.Color.Silver;
                else
                    dataGridView.Rows[rowIndex].DefaultCellStyle.BackColor = System.Drawing.Color.DarkGray;

                dataGridView.Rows[rowIndex].Cells[0].Value = irow.WhsCode;
                dataGridView.Rows[rowIndex].Cells[1].Value = irow.WhsName;
                dataGridView.Rows[rowIndex].Cells[2].Value = irow.Selected;
                dataGridView.Rows[rowIndex].Cells[3].Value = irow.AllBin;
                dataGridView.Rows[rowIndex].Cells[5].Value = irow.CopyDefaultSettings;
                // Warehouses without bins lock the All Bin check and the bin button.
                // UpdateModelForm later reads BinEnabled back from the All Bin cell's read-only
                // state.
                if (!irow.BinEnabled)
                {
                    dataGridView.Rows[rowIndex].Cells[3].ReadOnly = true;
                    dataGridView.Rows[rowIndex].Cells[4].ReadOnly = true;
                }
            }
            // The handler is attached only after the rows are filled, so the initial values do not
            // toggle the button cells' read-only state.
            dataGridView.CellValueChanged += dataGridView_CellValueChanged;
            dataGridView.ResumeLayout();
        }

        /// <summary>
        /// Finds the transaction model for modelForm.TransactionType, creating and adding one if it
        /// is absent. It then replaces that model's warehouse list with one entry per grid row.
        /// </summary>
        private void UpdateModelForm()
        {
            BatchManagerTransactionModel bmTransactionModel = modelForm.BatchManagerModel.ListTransactionModel
                .FirstOrDefault(prp =>
                    prp.TransactionType == modelForm.TransactionType);

            if (bmTransactionModel == null)
            {
                bmTransactionModel = new BatchManagerTransactionModel();
                modelForm.BatchManagerModel.ListTransactionModel.Add(bmTransactionModel);
            }

            bmTransactionModel.TransactionType = modelForm.TransactionType;

            // The new list replaces the old one wholesale, so a warehouse is kept only if it has a
            // grid row. Bin lists carry over through the lookup by code below.
            var listWhsModel = new System.Collections.Generic.List<BatchManagerWhsModel>();
            
            foreach(DataGridViewRow row in dataGridView.Rows)
            {
                var whsModel = new BatchManagerWhsModel();
                whsModel.WhsCode = row.Cells[0].Value.ToString();
                whsModel.Enabled = bool.Parse(row.Cells[2].Value.ToString());
                whsModel.BinEnabled = !row.Cells[3].ReadOnly;
                whsModel.AllBin = bool.Parse(row.Cells[3].Value.ToString());
                whsModel.CopyDefaultSettings = bool.Parse(row.Cells[5].Value.ToString());
                
                var whsModelInRow = modelForm.ListRow?.FirstOrDefault(prp =>
                    prp.WhsCode.Equals(whsModel.WhsCode, StringComparison.InvariantCultureIgnoreCase));
                
                // Settings come from the form's row model for this code, or from a fresh
                // SettingBatchManager when none is set.
                SettingBatchManager settings = whsModelInRow?.Settings == null 
                                                   ? new SettingBatchManager() 
                                                   : whsModelInRow.Settings;

                // Matched against the previous warehouse list, which is replaced only after the
                // loop, so bins chosen earlier carry over.
                var bmModelWhs = bmTransactionModel.ListWhsModel?.FirstOrDefault(prp =>
                    prp.WhsCode.Equals(whsModel.WhsCode, StringComparison.InvariantCultureIgnoreCase));
                
                whsModel.Settings = settings;
                whsModel.ListBinModel = bmModelWhs?.ListBinModel;
                
                listWhsModel.Add(whsModel);
            }

            bmTransactionModel.ListWhsModel = listWhsModel;

        }

        /// <summary>
        /// Handles both button columns, each tied to the checkbox just left of it: Select Bin (4)
        /// to All Bin (3), and Settings (6) to Copy default settings (5). A dialog opens only when
        /// that checkbox cell is editable and unchecked. For example, with All Bin checked,
        /// clicking Load in column 4 does nothing.
        /// </summary>
        private void dataGridView_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            DataGridView dg = (DataGridView) sender;
            if (dg.Columns[e.ColumnIndex] is DataGridViewButtonColumn && e.RowIndex >= 0)
            {
                var rowIndex = dg.CurrentCell.RowIndex;
                var whsCode = dg.Rows[rowIndex].Cells[0].Value.ToString();
                if (dg.Rows[rowIndex].Cells[e.ColumnIndex - 1].ReadOnly == false)
                {
                    if (bool.Parse(dg.Rows[rowIndex].Cells[e.ColumnIndex - 1].Value?.ToString()) == false)
                    {
                        if (e.ColumnIndex == 6)
                        {
                            var whsModelInRow = modelForm.ListRow?.FirstOrDefault(prp =>
                                prp.WhsCode.Equals(whsCode, StringComparison.InvariantCultureIgnoreCase));

                            SettingBatchManager settings = whsModelInRow.Settings == null
                                                               ? new SettingBatchManager()
                                                               : whsModelInRow.Settings;

                            // The settings returned by GetDataForm are written back to the row
                            // model after the dialog closes.
                            var settingsForm = new SettingsForm(settings, false, false);
                            settingsForm.ShowDialog();
                            whsModelInRow.Settings = settingsForm.GetDataForm();
                        }
                        if (e.ColumnIndex == 4)
                        {
                            // Syncs the grid into the transaction model first, so an entry for
                            // this warehouse exists to receive the chosen bins.
                            UpdateModelForm();
                            
                            var bmModelWhs = modelForm.BatchManagerModel.ListTransactionModel.FirstOrDefault(prp =>
                                    prp.TransactionType == modelForm.TransactionType)
                                .ListWhsModel?.FirstOrDefault(prp => prp.WhsCode.Equals(whsCode, StringComparison.InvariantCultureIgnoreCase));

                            var binSelectionForm = new BinSelectionForm(new BinSelectionFormModel(modelForm._connection, whsCode, bmModelWhs?.ListBinModel));
                            binSelectionForm.SetNameFormFromTransactionName(string.Format(whsCode + " - " + nameTransactionTypeWMS));
                            binSelectionForm.ShowDialog();
                            if (binSelectionForm.DialogResult == DialogResult.OK)
                            {
                                // Only an OK result replaces the warehouse's bin list; cancelling
                                // keeps the previous one.
                                bmModelWhs.ListBinModel = binSelectionForm.modelForm.ListBinModel;
                            }
                        }
                    }    
                }
            }
        }

        /// <summary>
        /// Keeps each button cell's lock in step with its checkbox. A checked All Bin locks the bin
        /// button, a checked Copy default settings locks the settings button, and unchecking
        /// unlocks them. Null or empty values leave the lock as it is.
        /// </summary>
        private void dataGridView_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            if (e.ColumnIndex == 3 )
            {
                var allBin = dataGridView.Rows[e.RowIndex].Cells[e.ColumnIndex].Value;
                if (allBin != null && allBin.ToString() != string.Empty)
                {
                    if (bool.Parse(allBin.ToString()))
                    {
                        dataGridView.Rows[e.RowIndex].Cells[4].ReadOnly = true;
                    }
                    else
                    {
                        dataGridView.Rows[e.RowIndex].Cells[4].ReadOnly = false;
                    }
                }
            }
            
            if (e.ColumnIndex == 5)
            {
                var copyDefaultSettings = dataGridView.Rows[e.RowIndex].Cells[e.ColumnIndex].Value;
                if (copyDefaultSettings != null && copyDefaultSettings.ToString() != string.Empty)
                {
                    if (bool.Parse(copyDefaultSettings.ToString()))
                    {
                        dataGridView.Rows[e.RowIndex].Cells[6].ReadOnly = true;
                    }
                    else
                    {
                        dataGridView.Rows[e.RowIndex].Cells[6].ReadOnly = false;
                    }
                }
            }
        }

        /// <summary>
        /// Double-clicking a checkbox column header sets every editable cell in that column: the
        /// left button checks and the right button unchecks. Read-only cells, such as All Bin for
        /// warehouses without bins, are skipped. Each change raises CellValueChanged, so the button
        /// locks follow.
        /// </summary>
        private void dataGridView_ColumnHeaderMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            var dg = (DataGridView)sender;
            if (dg.Columns[e.ColumnIndex] is DataGridViewCheckBoxColumn && e.RowIndex == -1)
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
        /// Writes the grid into the model and saves it. The designer gives this button
        /// DialogResult.OK, so the form closes after the click.
        /// </summary>
        private void btnSave_click(object sender, EventArgs e)
        {
            UpdateModelForm();
            modelForm.BatchManagerModel.Save();
        }
    }
}
