using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using CylaLia.Connection;
using CustomCofiguration.Forms.DataStructures;

namespace CustomCofiguration.Forms
{
    /// <summary>
    /// Picks one code (or, with Multiline, several) from code/name pairs; Result holds the chosen
    /// codes joined with ';'.
    /// </summary>
    public class ListSelectionForm : Form
    {
        private readonly ListView _list = new ListView();
        private readonly Button _btnOk = new Button();
        private readonly Button _btnCancel = new Button();

        public bool Multiline { get; set; }
        public IEnumerable<KeyValuePair<string, string>> Datasource { get; set; }
        public string Result { get; private set; }

        public ListSelectionForm()
        {
            Text = "Select";
            Size = new Size(480, 520);
            StartPosition = FormStartPosition.CenterParent;
            _list.View = View.Details;
            _list.FullRowSelect = true;
            _list.Columns.Add("Code", 150);
            _list.Columns.Add("Name", 280);
            _list.Location = new Point(8, 8);
            _list.Size = new Size(448, 430);
            _list.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            // In Multiline mode the choice comes from the check boxes, so a double-click does not
            // accept; OK must be used.
            _list.DoubleClick += (s, e) => { if (!Multiline) Accept(); };
            _btnOk.Text = "OK";
            _btnOk.Location = new Point(8, 448);
            _btnOk.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            _btnOk.Click += (s, e) => Accept();
            _btnCancel.Text = "Cancel";
            _btnCancel.Location = new Point(96, 448);
            _btnCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            _btnCancel.DialogResult = DialogResult.Cancel;
            CancelButton = _btnCancel;
            Controls.Add(_list);
            Controls.Add(_btnOk);
            Controls.Add(_btnCancel);
            // Loading waits for Load so that Multiline and Datasource, set after construction and
            // before the form is shown, take effect.
            Load += (s, e) => LoadData();
        }

        private void LoadData()
        {
            // Check boxes and multi-select follow Multiline here rather than in the constructor,
            // for the same reason.
            _list.CheckBoxes = Multiline;
            _list.MultiSelect = Multiline;
            _list.Items.Clear();
            // A null Datasource gives an empty list instead of an exception.
            foreach (var pair in Datasource ?? Enumerable.Empty<KeyValuePair<string, string>>())
                _list.Items.Add(new ListViewItem(new[] { pair.Key, pair.Value }));
        }

        private void Accept()
        {
            // Take(1) keeps single mode to one code. With nothing chosen, Result becomes "" and
            // DialogResult is still OK.
            var chosen = Multiline
                ? _list.CheckedItems.Cast<ListViewItem>()
                : _list.SelectedItems.Cast<ListViewItem>().Take(1);
            // For example, checked codes A and C give "A;C".
            Result = string.Join(";", chosen.Select(i => i.Text));
            DialogResult = DialogResult.OK;
        }
    }

    /// <summary>
    /// Grid of columns with Display and Search check boxes; the defaults, the table's user fields
    /// (less the hidden ones) and the columns given by the caller are listed.
    /// </summary>
    public class ColumnSelectionForm : Form
    {
        private readonly DataGridView _grid = new DataGridView();
        private readonly Button _btnOk = new Button();
        private readonly Button _btnCancel = new Button();

        public bool ShowSearch { get; set; } = true;
        public bool ShowDisplay { get; set; } = true;
        public bool ShowNameColumn { get; set; } = true;
        public bool ShowDescColumn { get; set; } = true;
        /// <summary>Header of the second check box column (Search unless set).</summary>
        public string SearchColumnHeader { get; set; } = "Search";
        public WMSConnection Connection { get; set; }
        public string TableName { get; set; }
        public string OverwriteSearchNameCol { get; set; }
        public List<ColumnSelectionData> DefaultColumns { get; } = new List<ColumnSelectionData>();
        public List<ColumnSelectionData> ColumnsUDFNoShow { get; } = new List<ColumnSelectionData>();
        public List<ColumnSelectionData> DataColumns { get; } = new List<ColumnSelectionData>();

        /// <summary>
        /// These read DataColumns, which the grid edits, so they reflect the user's ticks once OK
        /// has run EndEdit.
        /// </summary>
        public IEnumerable<string> DisplayFields => DataColumns.Where(c => c.Display).Select(c => c.Name);
        public IEnumerable<string> SearchFields => DataColumns.Where(c => c.Search).Select(c => c.Name);

        public ColumnSelectionForm()
        {
            Size = new Size(560, 520);
            _grid.Location = new Point(8, 8);
            _grid.Size = new Size(528, 430);
            _grid.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            // Only the four columns built in LoadDataForm are shown; no columns are generated from
            // ColumnSelectionData.
            _grid.AutoGenerateColumns = false;
            _grid.AllowUserToAddRows = false;
            _grid.RowHeadersVisible = false;
            _btnOk.Text = "OK";
            _btnOk.Location = new Point(8, 448);
            _btnOk.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            // EndEdit commits a check box cell still in edit mode. Without it, the last click
            // could be missing from DisplayFields and SearchFields.
            _btnOk.Click += (s, e) => { _grid.EndEdit(); DialogResult = DialogResult.OK; };
            _btnCancel.Text = "Cancel";
            _btnCancel.Location = new Point(96, 448);
            _btnCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            _btnCancel.DialogResult = DialogResult.Cancel;
            CancelButton = _btnCancel;
            Controls.Add(_grid);
            Controls.Add(_btnOk);
            Controls.Add(_btnCancel);
        }

        /// <summary>
        /// Fills DataColumns: the defaults, then the user fields of TableName from CUFD that are
        /// not hidden and not listed yet.
        /// </summary>
        public void LoadDataForm()
        {
            // Cleared first so that calling LoadDataForm again does not duplicate rows. A repeated
            // default name keeps only its first entry.
            DataColumns.Clear();
            foreach (var column in DefaultColumns)
                if (!DataColumns.Any(c => c.Name == column.Name))
                    DataColumns.Add(column);

            // Without a connection or a table name, only the defaults are listed.
            if (Connection != null && !string.IsNullOrEmpty(TableName))
            {
                int count;
                // Single quotes are doubled to keep the table name inside the SQL literal.
                var fields = Connection.ExecuteList($@"SELECT ""AliasID"", ""Descr"" FROM ""CUFD"" WHERE ""TableID"" = '{TableName.Replace("'", "''")}'", out count);
                foreach (var field in fields)
                {
                    // User fields are listed with the U_ prefix; for example, AliasID "Color"
                    // becomes "U_Color".
                    string name = "U_" + field.Header["AliasID"];
                    // A hidden entry matches with or without the U_ prefix. A field already listed
                    // as a default is skipped as well.
                    if (ColumnsUDFNoShow.Any(c => c.Name == name || c.Name == field.Header["AliasID"]) || DataColumns.Any(c => c.Name == name))
                        continue;
                    // User fields added here start with both flags false.
                    DataColumns.Add(new ColumnSelectionData(name, field.Header["Descr"], false, false));
                }
            }

            // Columns are rebuilt on every call, so the Show* and header properties must be set
            // before it.
            _grid.Columns.Clear();
            _grid.Columns.Add(new DataGridViewTextBoxColumn { DataPropertyName = "Name", HeaderText = "Name", ReadOnly = true, Visible = ShowNameColumn, Width = 180 });
            _grid.Columns.Add(new DataGridViewTextBoxColumn { DataPropertyName = "Description", HeaderText = "Description", ReadOnly = true, Visible = ShowDescColumn, Width = 200 });
            _grid.Columns.Add(new DataGridViewCheckBoxColumn { DataPropertyName = "Display", HeaderText = "Display", Visible = ShowDisplay, Width = 60 });
            // A non-empty OverwriteSearchNameCol takes precedence over SearchColumnHeader.
            _grid.Columns.Add(new DataGridViewCheckBoxColumn { DataPropertyName = "Search", HeaderText = string.IsNullOrEmpty(OverwriteSearchNameCol) ? SearchColumnHeader : OverwriteSearchNameCol, Visible = ShowSearch, Width = 60 });
            _grid.DataSource = new BindingSource(DataColumns, null);
        }
    }

    /// <summary>
    /// Picks a user table and one of its fields; ValueToSave holds (table, field).
    /// </summary>
    public class ComboBoxSelectionForm : Form
    {
        private readonly ComboBox _cmbTable = new ComboBox();
        private readonly ComboBox _cmbField = new ComboBox();
        private readonly Button _btnOk = new Button();
        private readonly Button _btnCancel = new Button();

        public WMSConnection Connection { get; set; }
        public Tuple<string, string> ValueToSave { get; private set; }

        public ComboBoxSelectionForm()
        {
            Text = "Select field";
            Size = new Size(360, 170);
            StartPosition = FormStartPosition.CenterParent;
            // DropDownList keeps SelectedItem to one of the loaded strings, which the casts below
            // rely on.
            _cmbTable.DropDownStyle = ComboBoxStyle.DropDownList;
            _cmbTable.Location = new Point(8, 8);
            _cmbTable.Width = 320;
            // The field list is rebuilt each time the table changes.
            _cmbTable.SelectedIndexChanged += (s, e) => LoadFields();
            _cmbField.DropDownStyle = ComboBoxStyle.DropDownList;
            _cmbField.Location = new Point(8, 40);
            _cmbField.Width = 320;
            _btnOk.Text = "OK";
            _btnOk.Location = new Point(8, 80);
            _btnOk.Click += (s, e) =>
            {
                // OK does nothing until both a table and a field are chosen, so ValueToSave stays
                // null on cancel.
                if (_cmbTable.SelectedItem == null || _cmbField.SelectedItem == null) return;
                ValueToSave = new Tuple<string, string>((string)_cmbTable.SelectedItem, (string)_cmbField.SelectedItem);
                DialogResult = DialogResult.OK;
            };
            _btnCancel.Text = "Cancel";
            _btnCancel.Location = new Point(96, 80);
            _btnCancel.DialogResult = DialogResult.Cancel;
            CancelButton = _btnCancel;
            Controls.AddRange(new Control[] { _cmbTable, _cmbField, _btnOk, _btnCancel });
            // Tables load on Load so that Connection, assigned after construction, is available.
            Load += (s, e) => LoadTables();
        }

        private void LoadTables()
        {
            int count;
            foreach (var table in Connection.ExecuteList(@"SELECT DISTINCT ""TableID"" FROM ""CUFD"" ORDER BY ""TableID""", out count))
                _cmbTable.Items.Add(table.Header["TableID"]);
        }

        private void LoadFields()
        {
            _cmbField.Items.Clear();
            int count;
            // Single quotes are doubled to keep the table name inside the SQL literal.
            string table = ((string)_cmbTable.SelectedItem).Replace("'", "''");
            foreach (var field in Connection.ExecuteList($@"SELECT ""AliasID"" FROM ""CUFD"" WHERE ""TableID"" = '{table}'", out count))
                _cmbField.Items.Add("U_" + field.Header["AliasID"]);
        }
    }

    /// <summary>
    /// A marquee bar shown while the settings are written.
    /// </summary>
    public class ProgressBarForm : Form
    {
        private readonly ProgressBar _bar = new ProgressBar();

        public ProgressBarForm()
        {
            Text = "Saving...";
            Size = new Size(320, 90);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            // With no control box the user cannot close the form; the code that shows it must
            // close it.
            ControlBox = false;
            StartPosition = FormStartPosition.CenterParent;
            _bar.Style = ProgressBarStyle.Marquee;
            _bar.Dock = DockStyle.Fill;
            Controls.Add(_bar);
        }
    }

    /// <summary>
    /// Check list of the new-SU attributes; Result() gives the checked ones joined with ';'.
    /// </summary>
    public class NewSUAttForm : Form
    {
        private readonly CheckedListBox _list = new CheckedListBox();
        private readonly Button _btnOk = new Button();
        private readonly Button _btnCancel = new Button();

        public NewSUAttForm(List<string> attributes, List<string> selected, bool selectAll)
        {
            Text = "New SU attributes";
            Size = new Size(320, 400);
            StartPosition = FormStartPosition.CenterParent;
            _list.Location = new Point(8, 8);
            _list.Size = new Size(288, 310);
            _list.CheckOnClick = true;
            foreach (var attribute in attributes)
                _list.Items.Add(attribute, selectAll || selected.Contains(attribute));
            _btnOk.Text = "OK";
            _btnOk.Location = new Point(8, 328);
            // OK closes the dialog through DialogResult; Result() is read afterwards.
            _btnOk.DialogResult = DialogResult.OK;
            _btnCancel.Text = "Cancel";
            _btnCancel.Location = new Point(96, 328);
            _btnCancel.DialogResult = DialogResult.Cancel;
            AcceptButton = _btnOk;
            CancelButton = _btnCancel;
            Controls.AddRange(new Control[] { _list, _btnOk, _btnCancel });
        }

        public string Result()
        {
            // Checked attributes are joined in list order; for example, A and C give "A;C".
            return string.Join(";", _list.CheckedItems.Cast<string>());
        }
    }
}
