using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using CustomCofiguration.PackagingSettings.Model;
using CylaLia.Base.Packaging;
using CylaLia.Connection;

namespace CustomCofiguration.PackagingSettings
{
    /// <summary>
    /// The list of packaging instructions (@CT_WMS_OPKI); New and Edit open
    /// PackagingInstructionsMainForm for one instruction with its rows (@CT_WMS_PKI1).
    /// </summary>
    public class PackagingInstructionsForm : Form
    {
        private readonly WMSConnection _connection;
        private readonly ListView _list = new ListView();
        private readonly Button _btnNew = new Button();
        private readonly Button _btnEdit = new Button();
        private readonly Button _btnClose = new Button();

        public PackagingInstructionsForm(WMSConnection connection)
        {
            _connection = connection;
            Text = "Packaging Instructions";
            Size = new Size(520, 480);
            StartPosition = FormStartPosition.CenterParent;
            _list.View = View.Details;
            _list.FullRowSelect = true;
            _list.MultiSelect = false;
            _list.Columns.Add("Code", 140);
            _list.Columns.Add("Name", 200);
            _list.Columns.Add("Description", 140);
            _list.Location = new Point(8, 8);
            _list.Size = new Size(488, 390);
            _list.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            _list.DoubleClick += (s, e) => Edit();
            _btnNew.Text = "New";
            _btnNew.Location = new Point(8, 408);
            _btnNew.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            // A new instruction gets its generated code before the editor opens, and the code is
            // reused as its Name.
            _btnNew.Click += (s, e) => Open(NewModel(), true);
            _btnEdit.Text = "Edit";
            _btnEdit.Location = new Point(96, 408);
            _btnEdit.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            _btnEdit.Click += (s, e) => Edit();
            _btnClose.Text = "Close";
            _btnClose.Location = new Point(184, 408);
            _btnClose.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            _btnClose.DialogResult = DialogResult.Cancel;
            CancelButton = _btnClose;
            Controls.AddRange(new Control[] { _list, _btnNew, _btnEdit, _btnClose });
            // The list is filled in the constructor, so the connection must already be usable
            // here.
            LoadData();
        }

        private void LoadData()
        {
            _list.Items.Clear();
            int count;
            foreach (var row in _connection.ExecuteList(@"SELECT ""Code"", ""Name"", ""U_Description"" FROM ""@CT_WMS_OPKI"" ORDER BY ""Code""", out count))
                _list.Items.Add(new ListViewItem(new[] { (string)row.Header["Code"], (string)row.Header["Name"], (string)row.Header["U_Description"] }));
        }

        private PackagingInstructionModel NewModel()
        {
            var model = new PackagingInstructionModel();
            model.Code = new CylaLia.WebAPI.Tools.CodeGenerator(model.UdoKey, 20).GenerateCode(_connection);
            model.Name = model.Code;
            return model;
        }

        private void Edit()
        {
            if (_list.SelectedItems.Count == 0) return;
            // Text is the first column, the Code.
            Open(LoadModel(_list.SelectedItems[0].Text), false);
        }

        /// <summary>
        /// Reads the header and its rows by the fields the models name (U_ + property).
        /// </summary>
        private PackagingInstructionModel LoadModel(string code)
        {
            // Single quotes are doubled; the same literal serves both the header query and the
            // rows query.
            string codeLiteral = code.Replace("'", "''");
            int count;
            // First() throws if the code is no longer in the table, for example after a removal
            // since the list was loaded.
            var header = _connection.ExecuteList($@"SELECT * FROM ""@CT_WMS_OPKI"" WHERE ""Code"" = '{codeLiteral}'", out count).First();
            var model = new PackagingInstructionModel();
            model.Code = header.Header["Code"];
            model.Name = header.Header["Name"];
            model.IsSU = header.Header["U_IsSU"];
            model.ContainerId = header.Header["U_ContainerId"];
            // A null value reads as 0.
            model.MaxPackSize = Convert.ToDouble(header.Header["U_MaxPackSize"] ?? 0);
            model.PackRule = header.Header["U_PackRule"];
            model.Description = header.Header["U_Description"];
            // Rows are read in LineId order, so they keep their stored sequence.
            foreach (var line in _connection.ExecuteList($@"SELECT * FROM ""@CT_WMS_PKI1"" WHERE ""Code"" = '{codeLiteral}' ORDER BY ""LineId""", out count))
            {
                var row = new PacakgingInstructionRowModel();
                row.LineNum = Convert.ToInt32(line.Header["LineId"]);
                row.Layer = Convert.ToInt32(line.Header["U_Layer"] ?? 0);
                row.Count = Convert.ToDouble(line.Header["U_Count"] ?? 0);
                row.IsSU = line.Header["U_IsSU"];
                row.ContainerId = line.Header["U_ContainerId"];
                row.OnDocument = line.Header["U_OnDocument"];
                row.PackRule = line.Header["U_PackRule"];
                row.Description = line.Header["U_Description"];
                // Rows go into the first child, so a new PackagingInstructionModel must already
                // hold at least one child.
                model.Children[0].Rows.Add(row);
            }
            return model;
        }

        private void Open(PackagingInstructionModel model, bool newEntry)
        {
            new PackagingInstructionsMainForm(model, _connection, newEntry).ShowDialog(this);
            // The list reloads whatever the dialog returned, so saved or new instructions appear.
            LoadData();
        }
    }
}
