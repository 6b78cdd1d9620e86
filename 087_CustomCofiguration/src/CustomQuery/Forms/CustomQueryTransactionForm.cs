/*
 * Shows a grid of a transaction's custom query types, one row each with a caption, a checkbox for
 * the stored default-query-type status and a Load button. The rows sit in a double-buffered table
 * under a header row. A row's checkbox and button share the query type's name, which btnLoad_Click
 * and btnSave_Click parse back into a QueryTypeEnum. Load opens the query editor for that type;
 * Save writes every checkbox to CustomQueryConfigReader.Manager and persists them in one call.
 */
using CylaLia.Base.CustomQuery;
using CylaLia.Base.CustomQuery.Configuration;

using CylaLia.Tools.CustomQuery.Configuration;

using CylaLia.Tools.Documents;

using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace CustomCofiguration.CustomQuery.Forms {
    public partial class CustomQueryTransactionForm : Form {
        #region Properties

        private TransactionWMS _transaction { get; set; }
        private CylaLia.Connection.WMSConnection _conn { get; set; }

        #endregion Properties

        #region Constructor

        public CustomQueryTransactionForm(TransactionWMS transaction, List<KeyValuePair<QueryTypeEnum, string>> queryListType, CylaLia.Connection.WMSConnection conn) {
            _transaction = transaction;
            _conn = conn;

            InitializeComponent();

            InitControl(queryListType);
            this.Text = this.Text + transaction.ToString();
            // Layout is suspended while the user drags the window edge and redone once when the
            // drag ends, rather than at every intermediate size.
            this.ResizeBegin += (s, e) => {
                this.SuspendLayout();
            };
            this.ResizeEnd += (s, e) => {
                this.ResumeLayout(true);
            };
        }

        /// <summary>
        /// Row 0 holds the designer's header labels and RowCount starts at 1, so each entry first
        /// raises RowCount and is placed at RowCount - 1: the first entry lands in row 1 and the
        /// second in row 2.
        /// </summary>
        private void InitControl(List<KeyValuePair<QueryTypeEnum, string>> queryListType) {
            foreach (KeyValuePair<QueryTypeEnum, string> queryType in queryListType) {
                var row = new RowStyle(SizeType.AutoSize, 25);
                tableLayoutPanel.RowStyles.Add(row);
                tableLayoutPanel.RowCount++;

                var lblQueryType = new Label();
                lblQueryType.BackColor = Color.Transparent;
                lblQueryType.Anchor = AnchorStyles.Left;
                lblQueryType.AutoSize = true;
                lblQueryType.Margin = new Padding(4);
                lblQueryType.Font = new Font(lblQueryType.Font, FontStyle.Bold);
                lblQueryType.Text = queryType.Value;

                var chbxStatus = new CheckBox();
                chbxStatus.Name = queryType.Key.ToString();
                chbxStatus.BackColor = Color.Transparent;
                chbxStatus.Anchor = AnchorStyles.None;
                chbxStatus.AutoSize = true;
                // The initial checkbox state comes from the stored status for this transaction and
                // query type.
                chbxStatus.Checked = CustomQueryConfigReader.Manager.ReadStatusUseDefaultQueryType(_conn, _transaction, queryType.Key);

                var btnLoad = new Button();
                btnLoad.Name = queryType.Key.ToString();
                btnLoad.Text = "Load";
                btnLoad.Anchor = this.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
                btnLoad.Click += btnLoad_Click;

                tableLayoutPanel.Controls.Add(lblQueryType, 0, tableLayoutPanel.RowCount - 1);
                tableLayoutPanel.Controls.Add(chbxStatus, 1, tableLayoutPanel.RowCount - 1);
                tableLayoutPanel.Controls.Add(btnLoad, 2, tableLayoutPanel.RowCount - 1);
            }
            // After the loop, one more auto-sized row is appended below the last entry.
            tableLayoutPanel.RowCount++;
            tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.AutoSize, 0));
            tableLayoutPanel.ResumeLayout();
        }

        #endregion Constructor

        #region Events

        /// <summary>
        /// The third argument is the inverse of the row's checkbox as currently shown, which can
        /// differ from the stored status if the user toggled it without saving.
        /// </summary>
        private void btnLoad_Click(object sender, EventArgs e) {
            var _customQuery = CustomQuerySupported.Manager.GetViewModel(_conn, _transaction, (QueryTypeEnum)Enum.Parse(typeof(QueryTypeEnum), (sender as Button).Name));
            var view = new CustomQuerySQLForm(_customQuery, _conn, !IsCheckBoxSelected((sender as Button).Name));
            view.ShowDialog();
        }

        /// <summary>
        /// Only CheckBox children are written; the header labels, captions and buttons in the same
        /// table are skipped, and an unchecked box stores false for its type.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e) {
            for (int i = 0; i < this.tableLayoutPanel.Controls.Count; i++) {
                if (this.tableLayoutPanel.Controls[i] is CheckBox) {
                    var chbx = this.tableLayoutPanel.Controls[i] as CheckBox;
                    if (chbx != null) {
                        var configManager = CustomQueryConfigReader.Manager;
                        configManager.SetStatusUseDefaultQueryType(_conn, _transaction, (QueryTypeEnum)Enum.Parse(typeof(QueryTypeEnum), chbx.Name), chbx.Checked);
                    }
                }
            }

            CustomQueryConfigReader.Manager.Save(_conn);
            MessageBox.Show("Save successfully");
        }

        #endregion Events

        #region Method
        /// <summary>
        /// Compares names without regard to case and returns the first matching checkbox's state,
        /// or false when no checkbox has that name; buttons share the name but fail the CheckBox
        /// cast.
        /// </summary>
        private bool IsCheckBoxSelected(string name) {
            for (int i = 0; i < this.tableLayoutPanel.Controls.Count; i++) {
                var chbx = this.tableLayoutPanel.Controls[i] as CheckBox;
                if (chbx != null && chbx.Name.Equals(name, StringComparison.InvariantCultureIgnoreCase)) {
                    return chbx.Checked;
                }
            }
            return false;
        }
        #endregion Method

        /// <summary>
        /// Row 0 is painted slate gray as the header; below it odd rows are silver and even rows
        /// dark gray, so row 1 is silver and row 2 dark gray.
        /// </summary>
        private void tableLayoutPanel_CellPaint(object sender, TableLayoutCellPaintEventArgs e) {
            if (e.Row == 0) {
                e.Graphics.FillRectangle(Brushes.SlateGray, e.CellBounds);
            }
            else {
                int remainder = e.Row % 2;
                if (remainder == 1) {
                    e.Graphics.FillRectangle(Brushes.Silver, e.CellBounds);
                }
                else {
                    e.Graphics.FillRectangle(Brushes.DarkGray, e.CellBounds);
                }
            }
        }
    }

    /// <summary>
    /// These styles make the table paint in one buffered pass, which reduces flicker when its many
    /// cells repaint. The container overload registers the panel with the container and then sets
    /// the same styles itself, since it does not call the parameterless constructor.
    /// </summary>
    public class DBLayoutPanel : TableLayoutPanel {
        public DBLayoutPanel() {
            this.SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
        }

        public DBLayoutPanel(System.ComponentModel.IContainer container) {
            container.Add(this);
            this.SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
        }
    }
}
