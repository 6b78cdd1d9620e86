/*
 * Builds a configuration dialog for one transaction's checkpoint validations. Each checkpoint type
 * gets one row spread across four side-by-side panels: a caption box, an enable checkbox, a Load
 * button and a compare-value text box. Every control in a row carries the checkpoint key's name,
 * which the handlers use to find sibling controls and to turn a control back into a key. Initial
 * states are read from CheckPointValidationConfigReader.Manager. Save writes every checkbox and
 * text box back in one pass, while Load edits a checkpoint's SQL in a separate form and persists
 * it at once.
 */
using CylaLia.Base.CheckPointValidation.Configuration;

using CylaLia.Base.CustomQuery;
using CylaLia.Base.CustomQuery.Configuration;

using CylaLia.Tools.CheckPointValidation.Configuration;
using CylaLia.Tools.CustomQuery.Configuration;

using CylaLia.Tools.Documents;

using CustomCofiguration.Forms;

using System;
using System.Collections.Generic;

using System.Linq;
using System.Windows.Forms;
using System.Drawing;

namespace CustomCofiguration.CheckPoinValidation.Forms {
    public partial class CheckPointValidConfigForm : Form {
        #region Properties

        /// <summary>
        /// Passed, together with _conn, to every config read and write in this form.
        /// </summary>
        private TransactionWMS _transaction { get; set; }
        private CylaLia.Connection.WMSConnection _conn { get; set; }

        #endregion Properties

        #region Constructor

        public CheckPointValidConfigForm(TransactionWMS transaction, List<KeyValuePair<CheckPointTypeEnum, string>> checkPointListType, CylaLia.Connection.WMSConnection conn) {
            _transaction = transaction;
            _conn = conn;

            // The fields are assigned before this point because InitControl reads each row's
            // stored status and compare value through them.
            InitializeComponent();
            InitControl(checkPointListType);
            // The designer title is extended with the transaction's text so the window shows which
            // transaction is being configured.
            this.Text = this.Text + transaction.ToString();
        }

        /// <summary>
        /// Adds one row per list entry, in list order, to all four panels. Each panel starts with
        /// RowCount 1 from the designer, so entry 0 goes to row 0; RowCount then becomes 2 and
        /// entry 1 goes to row 1, keeping the panels aligned row by row.
        /// </summary>
        private void InitControl(List<KeyValuePair<CheckPointTypeEnum, string>> checkPointListType) {
            int currentHeightLabel = 5;
            int i = 0;
            foreach (KeyValuePair<CheckPointTypeEnum, string> checkpointType in checkPointListType) {
                FontStyle _fontStyle = FontStyle.Regular;
                Color _colors = Color.White;
                // Stripes alternate rows: entries 0, 2, 4 get bold text and, on the caption box, a
                // dark gray background, while odd entries stay regular on white.
                if (i % 2 == 0) {
                    _fontStyle = FontStyle.Bold;
                    _colors = Color.DarkGray;
                }

                var label = new TextBox();
                // The key name links a row's controls; the handlers match and parse it, so every
                // control in the row must keep this same name.
                label.Name = checkpointType.Key.ToString();
                label.BackColor = _colors;
                label.BorderStyle = BorderStyle.FixedSingle;
                label.Font = new Font(FontFamily.GenericMonospace, 11, _fontStyle);
                label.Width = this.pnlLabel.Size.Width - 10;
                label.Text = "Compare Value";
                label.Margin = new System.Windows.Forms.Padding(4);
                label.AutoSize = true;
                label.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
                this.pnlLabel.Controls.Add(label, 0, this.pnlLabel.RowCount - 1);

                var chkBox = new CheckBox();
                chkBox.Text = checkpointType.Value.ToString();
                chkBox.Name = checkpointType.Key.ToString();
                chkBox.Font = new Font(FontFamily.GenericMonospace, 11, _fontStyle);
                chkBox.Location = new System.Drawing.Point(5, label.Location.Y);
                chkBox.Width = this.pnlCheckBox.Size.Width - 10;
                // The checkbox state comes from stored config, and the Load button and compare box
                // start enabled only when it is checked.
                chkBox.Checked = CheckPointValidationConfigReader.Manager.ReadStatusUseValidation(_conn, _transaction, checkpointType.Key); ;
                chkBox.CheckedChanged += chbEnabledValidation_CheckedChange;
                chkBox.Margin = new System.Windows.Forms.Padding(4);
                chkBox.AutoSize = true;
                chkBox.Height = label.Height;
                chkBox.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;

                var btnLoad = new Button();
                btnLoad.Name = checkpointType.Key.ToString();
                btnLoad.Text = "Load";
                btnLoad.Location = new System.Drawing.Point(5, label.Location.Y);
                btnLoad.Width = this.pnlButton.Size.Width - 10;
                btnLoad.AutoSize = true;
                btnLoad.Click += btnLoad_Click;
                btnLoad.Enabled = chkBox.Checked;
                btnLoad.Margin = new System.Windows.Forms.Padding(4);
                btnLoad.Height = label.Height;
                btnLoad.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;

                var txtBoxCompare = new TextBox();
                txtBoxCompare.Name = checkpointType.Key.ToString();
                txtBoxCompare.Font = new Font(FontFamily.GenericMonospace, 11, _fontStyle);
                txtBoxCompare.Text = CheckPointValidationConfigReader.Manager.ReadValueCompare(_conn, _transaction, checkpointType.Key);
                txtBoxCompare.Location = new System.Drawing.Point(5, label.Location.Y);
                txtBoxCompare.Width = this.pnlTextBox.Size.Width - 10;
                txtBoxCompare.AutoSize = true;
                txtBoxCompare.Enabled = chkBox.Checked;
                txtBoxCompare.Margin = new System.Windows.Forms.Padding(4);
                txtBoxCompare.Height = label.Height;
                txtBoxCompare.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;

                // The panels receive their controls in the same order, so the Nth child of
                // pnlButton and the Nth child of pnlTextBox belong to the same entry;
                // chbEnabledValidation_CheckedChange relies on that index match.
                this.pnlButton.Controls.Add(btnLoad, 0, this.pnlButton.RowCount - 1);
                this.pnlCheckBox.Controls.Add(chkBox, 0, this.pnlCheckBox.RowCount - 1);
                this.pnlTextBox.Controls.Add(txtBoxCompare, 0, this.pnlTextBox.RowCount - 1);
                this.pnlLabel.Controls.Add(label, 0, this.pnlLabel.RowCount - 1);

                this.pnlCheckBox.RowCount++;
                this.pnlButton.RowCount++;
                this.pnlLabel.RowCount++;
                this.pnlTextBox.RowCount++;

                // The style height is label.Height * 5 / 4 in integer math; a caption box 24
                // pixels high gives 30.
                this.pnlCheckBox.RowStyles.Add(new RowStyle(SizeType.AutoSize, label.Height * 5 / 4));
                this.pnlButton.RowStyles.Add(new RowStyle(SizeType.AutoSize, label.Height * 5 / 4));
                this.pnlLabel.RowStyles.Add(new RowStyle(SizeType.AutoSize, label.Height * 5 / 4));
                this.pnlTextBox.RowStyles.Add(new RowStyle(SizeType.AutoSize, label.Height * 5 / 4));

                currentHeightLabel += chkBox.Height * 5 / 4;
                i++;
            }
        }

        #endregion Constructor

        #region Events

        /// <summary>
        /// Finds the row's Load button by matching its name with the toggled checkbox, takes the
        /// compare box at the same index in pnlTextBox, and sets both Enabled to the checkbox
        /// state, stopping at the first match.
        /// </summary>
        private void chbEnabledValidation_CheckedChange(object sender, EventArgs e) {
            CheckBox chbx = (sender as CheckBox);
            for (int i = 0; i < this.pnlButton.Controls.Count; i++) {
                Button btn = this.pnlButton.Controls[i] as Button;
                if (btn.Name.Equals(chbx.Name)) {
                    TextBox txtbx = this.pnlTextBox.Controls[i] as TextBox;
                    if (btn != null) {
                        btn.Enabled = chbx.Checked;
                    }
                    if (txtbx != null) {
                        txtbx.Enabled = chbx.Checked;
                    }
                    break;
                }
            }
        }

        /// <summary>
        /// Parses the clicked button's name back into its checkpoint key and opens the SQL editor
        /// prefilled with the stored query and the key's available parameters. The edited SQL is
        /// written and saved only when the editor ends with DialogResult OK, without waiting for
        /// the form's Save button.
        /// </summary>
        private void btnLoad_Click(object sender, EventArgs e) {
            CheckPointTypeEnum key = (CheckPointTypeEnum)Enum.Parse(typeof(CheckPointTypeEnum), (sender as Button).Name);

            var view = new QuerySQLForm();
            view.SqlQueryText = CheckPointValidationConfigReader.Manager.ReadValueSQL(_conn, _transaction, key);

            var _param = CheckPointValidationSupported.Manager.GetAvailableParameters(_transaction, key);
            view.ParametersAndDescription.AddRange(_param);

            view.Description = "You can use parameters from UDF with #." + Environment.NewLine +
                               "Example: #U_Value or #Value";
            view.LoadDataForm();

            if (view.DialogResult == DialogResult.OK) {
                CheckPointValidationConfigReader.Manager.SetValueSQL(_conn, _transaction, key, view.SqlQueryText);
                CheckPointValidationConfigReader.Manager.Save(_conn);
            }
        }

        /// <summary>
        /// Writes the enable flag of every checkbox and the text of every compare box, disabled
        /// ones included, for the key parsed from each control's name, then persists all of them
        /// with a single Save call.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e) {
            for (int i = 0; i < this.pnlCheckBox.Controls.Count; i++) {
                CheckBox chbx = this.pnlCheckBox.Controls[i] as CheckBox;
                if (chbx != null) {
                    CheckPointValidationConfigReader.Manager.SetStatusUseValidation(_conn, _transaction, (CheckPointTypeEnum)Enum.Parse(typeof(CheckPointTypeEnum), chbx.Name), chbx.Checked);
                }
            }
            for (int i = 0; i < this.pnlTextBox.Controls.Count; i++) {
                TextBox txtbox = this.pnlTextBox.Controls[i] as TextBox;
                if (txtbox != null) {
                    CheckPointValidationConfigReader.Manager.SetValueCompare(_conn, _transaction, (CheckPointTypeEnum)Enum.Parse(typeof(CheckPointTypeEnum), txtbox.Name), txtbox.Text);
                }
            }

            CheckPointValidationConfigReader.Manager.Save(_conn);
            MessageBox.Show("Save successfully");
        }

        #endregion Events
    }
}
