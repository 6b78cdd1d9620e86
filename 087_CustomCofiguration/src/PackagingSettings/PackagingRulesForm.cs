/*
 * Shows the stored packaging rules in an editable grid, lets the user fill lookup fields from
 * pop-up lists, and writes rows that pass validation back through the connection. The constructor
 * loads every row of the rules table into a BindingList of PackagingRulesModel, wrapped in a
 * BindingSource that the grid binds to. Later edits, additions and removals all go through that
 * same list. Entering a lookup cell places a small "..." button over it; clicking the button opens
 * a ListSelectionForm filled by a query and writes the chosen value into the bound record. Save
 * validates and saves row by row, while Remove row deletes from the database at once.
 */
using CustomCofiguration.Forms;
using System;
using System.Windows.Forms;
using CylaLia.Connection;
using System.ComponentModel;
using CustomCofiguration.PackagingSettings.Model;
using System.Linq;
using CylaLia.WebAPI.Model.BusinessItem;
using CylaLia.Base.Packaging;
using System.Collections.Generic;

namespace CustomCofiguration.PackagingSettings
{
    public partial class PackagingRulesForm : Form
    {
        /// <summary>
        /// Shared by every query, save and delete in the form.
        /// </summary>
        private WMSConnection _connection;
        /// <summary>
        /// Save and remove reach the list through the grid's DataSource, so the grid must stay
        /// bound to this same BindingSource and _data.
        /// </summary>
        private BindingSource _ds;
        private BindingList<PackagingRulesModel> _data;
        public PackagingRulesForm(WMSConnection connection)
        {
            InitializeComponent();
            this._connection = connection;

            // The columns come from the designer with a DataPropertyName each; turning
            // auto-generation off stops the grid from adding a second column for every model
            // property.
            this.dataGridView1.AutoGenerateColumns = false;
            if (!_connection.IsPFInstalled)
            {
                ColRevision.Visible = false;
            }
            // LooadData creates _data and _ds and binds the grid, so it must run after
            // InitializeComponent has created the grid.
            LooadData();

        }

        /// <summary>
        /// Maps each returned row's Header values into a model, reading user fields from their "U_"
        /// prefixed keys. Each call builds a new list and BindingSource and attaches its handlers
        /// to them.
        /// </summary>
        public void LooadData()
        {
            string sql = @"SELECT * FROM ""@CT_WMS_OPCR""";
            int result;
            var data = this._connection.ExecuteList(sql, out result);
            this._data  = new BindingList<PackagingRulesModel>();
            foreach (var item in data)
            {
                _data.Add(new PackagingRulesModel
                {
                    Code = item.Header["Code"],
                    Name = item.Header["Name"],
                    BinCode = item.Header["U_BinCode"],
                    CardCode = item.Header["U_CardCode"],
                    WhsCode = item.Header["U_WhsCode"],
                    CardLocation = item.Header["U_CardLocation"],
                    ItemCode = item.Header["U_ItemCode"],
                    Revision = item.Header["U_Revision"],
                    PackId = item.Header["U_PackId"],
                    Rank = item.Header["U_Rank"],
                    Type = item.Header["U_Type"],
                    LogBoxes = item.Header["U_LogBoxes"]
                });
            }

            // A null data member binds the list itself rather than a property of it.
            this._ds = new BindingSource(_data, null);
            // AddingNew fires only from AddNew, so this supplies the generated code for rows
            // created that way; the menu's Add row builds its record itself.
            this._data.AddingNew += _data_AddingNew;
            this.dataGridView1.DataSource = this._ds;
            this._ds.CurrentChanged += _ds_CurrentChanged;


        }

        /// <summary>
        /// The Code comes from a CodeGenerator keyed on the model's UdoKey with 20 as its second
        /// argument. Name gets the same value, so a new row starts with both filled.
        /// </summary>
        private void _data_AddingNew(object sender, AddingNewEventArgs e)
        {
            var newRecord = new PackagingRulesModel();
            var codeGenertor = new CylaLia.WebAPI.Tools.CodeGenerator(newRecord.UdoKey, 20);
            newRecord.Code = codeGenertor.GenerateCode((this._connection));
            newRecord.Name = newRecord.Code;
            e.NewObject = newRecord;
        }

        private void _ds_CurrentChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Clearing the grid's hosted controls on every cell entry removes the button left by the
        /// previous cell, so at most one "..." button shows. A button is added only for the seven
        /// lookup columns, compared case-insensitively on DataPropertyName.
        /// </summary>
        private void dataGridView1_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            string columnToCreateList = this.dataGridView1.Columns[e.ColumnIndex].DataPropertyName;
            dataGridView1.Controls.Clear();

            if (columnToCreateList.Equals("CardCode", StringComparison.InvariantCultureIgnoreCase) || columnToCreateList.Equals("WhsCode", StringComparison.InvariantCultureIgnoreCase) || columnToCreateList.Equals("ItemCode", StringComparison.InvariantCultureIgnoreCase) || columnToCreateList.Equals("BinCode", StringComparison.InvariantCultureIgnoreCase) || columnToCreateList.Equals("PackId", StringComparison.InvariantCultureIgnoreCase) || columnToCreateList.Equals("CardLocation", StringComparison.InvariantCultureIgnoreCase) || columnToCreateList.Equals("Revision", StringComparison.InvariantCultureIgnoreCase))
            {
                System.Windows.Forms.Button btn = new System.Windows.Forms.Button();
                btn.Text = "...";
                btn.Font = new System.Drawing.Font("Arial", 7);
                btn.Visible = true;
                // Both sides take the cell's displayed height, giving a square button; a
                // 22-pixel-high cell gets a 22×22 button.
                btn.Width = dataGridView1.GetCellDisplayRectangle(e.ColumnIndex, e.RowIndex, true).Height;
                btn.Height = dataGridView1.GetCellDisplayRectangle(e.ColumnIndex, e.RowIndex, true).Height;
                btn.Click += btn_Click;
                dataGridView1.Controls.Add(btn);
                // Right edge minus button width puts the button flush against the cell's right
                // side, level with its top.
                btn.Location =
                    new System.Drawing.Point(
                        dataGridView1.GetCellDisplayRectangle(e.ColumnIndex, e.RowIndex, true).Right - btn.Width,
                        dataGridView1.GetCellDisplayRectangle(e.ColumnIndex, e.RowIndex, true).Y);
                // The DataPropertyName stored here tells btn_Click which lookup to open.
                btn.Tag = columnToCreateList;
            }

        }

        /// <summary>
        /// The row comes from the first selected cell, and the record from _ds.List at that index.
        /// Each lookup receives the current value as its fallback, so cancelling the dialog leaves
        /// the field unchanged. The Revision and CardLocation lookups also get the row's ItemCode
        /// or CardCode to narrow their query.
        /// </summary>
        private void btn_Click(object sender, EventArgs e)
        {
            string column = ((sender as Button).Tag as string);
            DataGridViewCell cell = dataGridView1.SelectedCells[0];
            PackagingRulesModel value = this._ds.List[cell.RowIndex] as PackagingRulesModel;

            if (column.Equals("CardCode", StringComparison.InvariantCultureIgnoreCase))
            {
                var cardCode = SelectCardCode(value.CardCode);
                value.CardCode = cardCode;
            }

            if (column.Equals("WhsCode", StringComparison.InvariantCultureIgnoreCase))
            {
                var whsCode = SelectWhsCode(value.WhsCode);
                value.WhsCode = whsCode;
            }

            if (column.Equals("ItemCode", StringComparison.InvariantCultureIgnoreCase))
            {
                var itemCode = SelectItemCode(value.ItemCode);
                value.ItemCode = itemCode;
            }

            if (column.Equals("Revision", StringComparison.InvariantCultureIgnoreCase))
            {
                var itemCode = SelectRevision(value.Revision,value.ItemCode);
                value.Revision = itemCode;
            }

            if (column.Equals("BinCode", StringComparison.InvariantCultureIgnoreCase))
            {
                var binCode = SelectBinCode(value.BinCode);
                value.BinCode = binCode;
            }
            if (column.Equals("PackId", StringComparison.InvariantCultureIgnoreCase))
            {
                var packId = SelectPackageInstructions(value.PackId);
                value.PackId = packId;
            }
            if (column.Equals("CardLocation", StringComparison.InvariantCultureIgnoreCase))
            {
                var cardLocationName = SelectCardLocation(value.CardLocation,value.CardCode);
                value.CardLocation = cardLocationName;
            }

            // The model properties are set directly rather than through grid cells, so
            // ResetBindings(false) is what makes the grid show the new values.
            this._ds.ResetBindings(false);
        }


        /// <summary>
        /// Every Select helper follows the same pattern. It runs a query, offers key/description
        /// pairs in a ListSelectionForm, and returns its Result on OK. On any other dialog result
        /// it returns oldValue, and it also returns oldValue when there is no connection. This one
        /// lists only rows with validFor = 'Y'.
        /// </summary>
        private string SelectCardCode(string oldValue)
        {
            if (this._connection != null)
            {
                var sql = @"SELECT ""CardCode"", ""CardName"" FROM ""OCRD"" WHERE ""validFor"" = 'Y'";
                int result;
                var data = this._connection.ExecuteList(sql, out result);
                var selectionForm = new ListSelectionForm();
                selectionForm.Multiline = false;
                selectionForm.Datasource = data.Select(bi => new KeyValuePair<string, string>(bi.Header["CardCode"], bi.Header["CardName"]));
                if (selectionForm.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    return selectionForm.Result;
                }
            }
            return oldValue;
        }


        /// <summary>
        /// Pairs each WhsCode with its WhsName; the chosen WhsCode is returned.
        /// </summary>
        private string SelectWhsCode(string oldValue)
        {
            if (this._connection != null)
            {
                var sql = @"SELECT ""WhsCode"" , ""WhsName"" FROM ""OWHS""";
                int result;
                var data = this._connection.ExecuteList(sql, out result);
                var selectionForm = new ListSelectionForm();
                selectionForm.Multiline = false;
                selectionForm.Datasource = data.Select(bi => new KeyValuePair<string, string>(bi.Header["WhsCode"], bi.Header["WhsName"]));
                if (selectionForm.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    return selectionForm.Result;
                }
            }
            return oldValue;
        }
        private string SelectItemCode(string oldValue)
        {
            if (this._connection != null)
            {
                var sql = @"SELECT ""ItemCode"" , ""ItemName"" FROM ""OITM""";
                int result;
                var data = this._connection.ExecuteList(sql, out result);
                var selectionForm = new ListSelectionForm();
                selectionForm.Multiline = false;
                selectionForm.Datasource = data.Select(bi => new KeyValuePair<string, string>(bi.Header["ItemCode"], bi.Header["ItemName"]));
                if (selectionForm.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    return selectionForm.Result;
                }
            }
            return oldValue;
        }
        /// <summary>
        /// Without an item code, every revision row is listed. With one, rows are filtered on
        /// U_ParentItemCode through an N-prefixed literal. This is the only lookup that sets
        /// Multiline to true; what that changes in Result is decided by ListSelectionForm.
        /// </summary>
        private string SelectRevision(string oldValue,string itemCode)
        {
            if (this._connection != null)
            {
                var sql = @"
SELECT 
    ""U_Code"" AS ""RevisionCode"", 
    ""U_Description"" AS ""RevisionDesc""
FROM ""@CT_PF_IDT1""";
                if (!string.IsNullOrEmpty(itemCode))
                    {
                    sql += @" WHERE ""U_ParentItemCode"" = N'" + EscapeSql(itemCode) + @"'";
            }
                int result;
                var data = this._connection.ExecuteList(sql, out result);
                var selectionForm = new ListSelectionForm();
                selectionForm.Multiline = true;
                selectionForm.Datasource = data.Select(bi => new KeyValuePair<string, string>(bi.Header["RevisionCode"], bi.Header["RevisionDesc"]));
                if (selectionForm.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    return selectionForm.Result;
                }
            }
            return oldValue;
        }
        /// <summary>
        /// The description shown beside each BinCode is the bin's WhsCode. Picking a bin does not
        /// change the row's WhsCode field.
        /// </summary>
        private string SelectBinCode(string oldValue)
        {
            if (this._connection != null)
            {
                var sql = @"SELECT ""BinCode"", ""WhsCode"" FROM ""OBIN""";
                int result;
                var data = this._connection.ExecuteList(sql, out result);
                var selectionForm = new ListSelectionForm();
                selectionForm.Multiline = false;
                selectionForm.Datasource = data.Select(bi => new KeyValuePair<string, string>(bi.Header["BinCode"], bi.Header["WhsCode"]));
                if (selectionForm.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    return selectionForm.Result;
                }
            }
            return oldValue;
        }
        /// <summary>
        /// The chosen Code becomes the rule's PackId.
        /// </summary>
        private string SelectPackageInstructions(string oldValue)
        {
            if (this._connection != null)
            {
                var sql = @"SELECT ""Code"", ""Name"" FROM ""@CT_WMS_OPKI""";
                int result;
                var data = this._connection.ExecuteList(sql, out result);
                var selectionForm = new ListSelectionForm();
                selectionForm.Multiline = false;
                selectionForm.Datasource = data.Select(bi => new KeyValuePair<string, string>(bi.Header["Code"], bi.Header["Name"]));
                if (selectionForm.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    return selectionForm.Result;
                }
            }
            return oldValue;
        }

        /// <summary>
        /// Lists only addresses with AdresType 'S' for the given cardCode. When the row has no
        /// CardCode, EscapeSql turns null into an empty string, so the query compares CardCode with
        /// ''. The returned value is the Address, not a code.
        /// </summary>
        private string SelectCardLocation(string oldValue,string cardCode)
        {
            if (this._connection != null)
            {
                var sql = @"SELECT ""Address"", ""CardCode"" FROM ""CRD1"" WHERE ""CardCode"" = '"+EscapeSql(cardCode)+"' AND \"AdresType\" = 'S'";
                int result;
                var data = this._connection.ExecuteList(sql, out result);
                var selectionForm = new ListSelectionForm();
                selectionForm.Multiline = false;
                selectionForm.Datasource = data.Select(bi => new KeyValuePair<string, string>(bi.Header["Address"], bi.Header["CardCode"]));
                if (selectionForm.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    return selectionForm.Result;
                }
            }
            return oldValue;
        }

        /// <summary>
        /// Doubles each single quote so the value stays inside one quoted literal: O'Neil becomes
        /// O''Neil. Null becomes an empty string.
        /// </summary>
        private static string EscapeSql(string value)
        {
            return (value ?? string.Empty).Replace("'", "''");
        }


        /// <summary>
        /// EndEdit first commits any cell still being edited into its model, so validation sees it.
        /// Each row stops at its first failing check, which writes that row's ErrorText and skips
        /// it, so a row shows at most one message. Rows with an empty Code are skipped with no
        /// message. Rows that pass have their error cleared and are saved one at a time.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            var bindingSource = (this.dataGridView1.DataSource as BindingSource);
            bindingSource.EndEdit();
            var itemRecords = (bindingSource.DataSource as BindingList<PackagingRulesModel>);

            // The same index i reads both the list and the grid rows, relying on the grid showing
            // the list in its own order.
            for (int i = 0; i < itemRecords.Count; i++)
            {
                var record = itemRecords[i];
                if (!string.IsNullOrEmpty(record.Code))
                {
                    // At least one of these five fields must be set; Revision, Rank and LogBoxes
                    // are never checked.
                    if (string.IsNullOrEmpty(record.BinCode) && string.IsNullOrEmpty(record.CardCode) && string.IsNullOrEmpty(record.CardLocation) && string.IsNullOrEmpty(record.ItemCode) && string.IsNullOrEmpty(record.WhsCode) )
                    {
                        dataGridView1.Rows[i].ErrorText = "One of 'BinCode', 'CardCode', 'Card location', 'item code', 'warehouse code' must be filled";
                        continue;
                    }



                    if (string.IsNullOrEmpty(record.PackId))
                    {
                        dataGridView1.Rows[i].ErrorText = "Packaging instruction must be set";
                        continue;
                    }

                    if (string.IsNullOrEmpty(record.Type))
                    {
                        dataGridView1.Rows[i].ErrorText = "Type must be selected";
                        continue;
                    }

                    // A false result means the rule conflicts with stored data.
                    if (!this.DuplicateValidation(record))
                    {
                        dataGridView1.Rows[i].ErrorText = "Rule contains data which is already in database";
                        continue;
                    }

                    dataGridView1.Rows[i].ErrorText = string.Empty;
                    _connection.SaveMasterDataUdo(record);
                }
            }
        }



        /// <summary>
        /// If a row with this Code already exists, the record counts as an update and passes with
        /// no further checks. Otherwise the method counts stored rows whose CardCode, ItemCode and
        /// PackId all match, with empty values compared as ''. WhsCode, BinCode and CardLocation
        /// conditions are added only when those fields are filled, and any match makes the rule
        /// invalid. Example: a new rule C1 / empty item / P1 / W1 conflicts with a stored C1 / '' /
        /// P1 row in warehouse W1, whatever that row's bin.
        /// </summary>
        private bool DuplicateValidation(PackagingRulesModel _data)
        {
            bool isValid = true;
            if (_connection.ExecuteScalar<int>(@"SELECT COUNT(*) FROM ""@CT_WMS_OPCR"" WHERE ""Code"" = '" + EscapeSql(_data.Code) + "'") == 0)
            {
                string sql = @"SELECT COUNT(*) FROM ""@CT_WMS_OPCR"" WHERE ""U_CardCode"" = '" + EscapeSql(_data.CardCode) + @"' AND ""U_ItemCode"" = '" + EscapeSql(_data.ItemCode) + @"' AND ""U_PackId"" = '" + EscapeSql(_data.PackId) + "'";
                if (!string.IsNullOrEmpty(_data.WhsCode))
                {
                    sql += @" AND ""U_WhsCode"" = '" + EscapeSql(_data.WhsCode) + "'";
                }
                if (!string.IsNullOrEmpty(_data.BinCode))
                {
                    sql += @" AND ""U_BinCode"" = '" + EscapeSql(_data.BinCode) + "'";
                }
                if (!string.IsNullOrEmpty(_data.CardLocation))
                {
                    sql += @" AND ""U_CardLocation"" = '" + EscapeSql(_data.CardLocation) + "'";
                }
                isValid = _connection.ExecuteScalar<int>(sql) == 0;
            }

            return isValid;
         }

        /// <summary>
        /// Opens the packaging instructions form modally on the same connection.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            var form = new PackagingInstructionsForm(_connection);
            form.ShowDialog();
        }

        private void contextMenuStrip1_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {

        }

        /// <summary>
        /// Removes the first selected row; the context-menu handlers select the clicked row before
        /// the menu opens. The record is deleted through the connection first, and only then taken
        /// out of the binding source, so a throwing delete leaves the grid unchanged.
        /// </summary>
        private void toolStripMenuItem2_Click(object sender, EventArgs ex)
        {
            var rowIndex = dataGridView1.SelectedRows[0].Index;
            var bindingSource = (this.dataGridView1.DataSource as BindingSource);
            bindingSource.EndEdit();
            var itemRecords = (bindingSource.DataSource as BindingList<PackagingRulesModel>);
            var record = itemRecords[rowIndex];
            _connection.DeleteMasterDataUdo(record);
            bindingSource.RemoveAt(rowIndex);
            _ds.ResetBindings(false);
        }
      
        /// <summary>
        /// BindingList.Add does not raise AddingNew, so the code and name are generated here
        /// exactly as in _data_AddingNew. The new record reaches the database only when Save is
        /// pressed.
        /// </summary>
        private void toolStripMenuItem1_Click(object sender, EventArgs e)
        {
            var newRecord = new PackagingRulesModel();
            var codeGenertor = new CylaLia.WebAPI.Tools.CodeGenerator(newRecord.UdoKey, 20);
            newRecord.Code = codeGenertor.GenerateCode((this._connection));
            newRecord.Name = newRecord.Code;
            this._data.Add(newRecord);
            _ds.ResetBindings(false);
        }

        /// <summary>
        /// Header cells report -1 and keep the grid's default menu, the one without Remove row. For
        /// data cells the row is selected first, so Remove row acts on the row that was
        /// right-clicked.
        /// </summary>
        private void dataGridView1_CellContextMenuStripNeeded(object sender, DataGridViewCellContextMenuStripNeededEventArgs e)
        {
            if (e.RowIndex == -1 || e.ColumnIndex == -1)
            {
                return;
            }

            dataGridView1.ClearSelection();
            dataGridView1.Rows[e.RowIndex].Selected = true;
            e.ContextMenuStrip = this.contextMenuStrip1;
        }

        /// <summary>
        /// Right-clicking a row header selects that row in the same way before showing the
        /// remove-capable menu.
        /// </summary>
        private void dataGridView1_RowContextMenuStripNeeded(object sender, DataGridViewRowContextMenuStripNeededEventArgs e)
        {
            if (e.RowIndex == -1)
            {
                return;
            }

            dataGridView1.ClearSelection();
            dataGridView1.Rows[e.RowIndex].Selected = true;
            e.ContextMenuStrip = contextMenuStrip1;

        }

        /// <summary>
        /// Layout is stored under the form name joined to the grid name,
        /// "PackagingRulesFormdataGridView1". It is read on load and written on closing.
        /// </summary>
        private void Form1_Load(object sender, EventArgs e)
        {
            GridSettingsTool.ReadDataGridViewSetting(dataGridView1, this.Name + dataGridView1.Name);
        }

        private void Form1_FormClosing(object sender, FormClosingEventArgs e)
        {
            GridSettingsTool.WriteGrideViewSetting(dataGridView1, this.Name + dataGridView1.Name);
        }

        /// <summary>
        /// Fits every column to its current contents once; the user can still drag widths
        /// afterwards.
        /// </summary>
        private void resizeColumnsToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            this.dataGridView1.AutoResizeColumns(DataGridViewAutoSizeColumnsMode.AllCells);

        }

        /// <summary>
        /// Only the PackId column is checked, with a case-sensitive name comparison. An empty value
        /// cancels validation, which keeps the user in the cell until it is filled.
        /// </summary>
        private void dataGridView1_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            if (!this.dataGridView1.Columns[e.ColumnIndex].DataPropertyName.Equals("PackId")) return;
            if (string.IsNullOrEmpty(e.FormattedValue.ToString()))
            {
                dataGridView1.Rows[e.RowIndex].ErrorText = "Packaging instruction must be set";
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Clears the row's message whenever an edit ends, including messages set by Save.
        /// </summary>
        private void dataGridView1_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            dataGridView1.Rows[e.RowIndex].ErrorText = string.Empty;
        }

    }
}
