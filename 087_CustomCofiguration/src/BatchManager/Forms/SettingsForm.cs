/*
 * Edits one SettingBatchManager in a small dialog: the action, and an authorization login that is
 * enabled only for the Authorization action. When the caller asks for default settings, it also
 * shows two copy flags and possibly a batch-queue choice. The constructor stores the flags and
 * loads the controls from the object, creating a new one if it is null. Closing with OK writes the
 * controls back into that same object, which GetDataForm returns; Cancel leaves it as it was.
 */
using CylaLia.Base.BatchManager;
using CylaLia.Tools;
using CylaLia.Tools.BatchManager.Settings;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace CustomCofiguration.BatchManager.Forms
{
    public class SettingsForm : Form
    {
        private SettingBatchManager _settingBathManager;

        private System.ComponentModel.IContainer components = null;
        private Label lblAction;
        private Label lblLoginAuthorization;
        private Label lblBatchQueue;
        private ComboBox cmbBatchQueue;
        private ComboBox cmbAction;
        private CheckBox chbCopyAllWhsAndAllBin;
        private CheckBox chbAllTransaction;
        private Button btnSave;
        private Button btnCancel;
        private TextBox tbxLoginAuthorization;

        /// <summary>
        /// Shows the copy-all and all-transaction checkboxes; when _pfIntalled is also false, it
        /// shows the batch-queue row too.
        /// </summary>
        private bool _showDefaultSettings { get; set; }

        private bool _pfIntalled { get; set; }

        /// <summary>
        /// The flags are stored before LoadData because LoadDataCheckBox and LoadDataQueueType read
        /// them.
        /// </summary>
        public SettingsForm(SettingBatchManager settingBathManager, bool showDefaultSetting = false, bool pfIntalled = false)
        {
            InitializeComponent();
            _showDefaultSettings = showDefaultSetting;
            _settingBathManager = settingBathManager;
            _pfIntalled = pfIntalled;
            LoadData();
        }

        public SettingBatchManager GetDataForm()
        {
            return _settingBathManager;
        }

        /// <summary>
        /// The action list is bound and its handler hooked before the stored action is selected. So
        /// when LoadDataActionTypeSelect changes the selection, cmbAction_Change runs and enables
        /// the login box for Authorization.
        /// </summary>
        private void LoadData()
        {
            LoadDataActionType();
            if (_settingBathManager == null)
            {
                _settingBathManager = new SettingBatchManager();
            }
            LoadDataActionTypeSelect();
            LoadDataLoginAuthorization();
            LoadDataCheckBox();
            LoadDataQueueType();
        }

        private void LoadDataActionType()
        {
            List<KeyValuePair<string, int>> actionList = EnumUtils<ActionBatchManager>.GetDescriptionsWithValues<ActionBatchManager>();
            cmbAction.ValueMember = "Value";
            cmbAction.DisplayMember = "Key";
            cmbAction.DataSource = actionList;
            cmbAction.SelectedValueChanged += cmbAction_Change;
        }

        private void LoadDataQueueType()
        {
            // Makes room for the batch-queue label and combo at the top by moving every other
            // control down by the label height plus 4. With the designer height of 17 that is 21
            // pixels, so lblAction goes from y 6 to 27 and the buttons from 127 to 148.
            if(_showDefaultSettings && !_pfIntalled)
            {
                this.ClientSize = new Size(305, 164);
                lblAction.Location = new Point(lblAction.Location.X, lblAction.Location.Y + lblBatchQueue.Height + 4);
                lblLoginAuthorization.Location = new Point(lblLoginAuthorization.Location.X, lblLoginAuthorization.Location.Y + lblBatchQueue.Height + 4);
                cmbAction.Location = new Point(cmbAction.Location.X, cmbAction.Location.Y + lblBatchQueue.Height + 4);
                chbCopyAllWhsAndAllBin.Location  = new Point(chbCopyAllWhsAndAllBin.Location.X, chbCopyAllWhsAndAllBin.Location.Y + lblBatchQueue.Height + 4);
                chbAllTransaction.Location = new Point(chbAllTransaction.Location.X, chbAllTransaction.Location.Y + lblBatchQueue.Height + 4);
                btnSave.Location = new Point(btnSave.Location.X, btnSave.Location.Y + lblBatchQueue.Height + 4);
                btnCancel.Location = new Point(btnCancel.Location.X, btnCancel.Location.Y + lblBatchQueue.Height + 4);
                tbxLoginAuthorization.Location  = new Point(tbxLoginAuthorization.Location.X, tbxLoginAuthorization.Location.Y + lblBatchQueue.Height + 4);

                lblBatchQueue.Visible = true;
                cmbBatchQueue.Visible = true;
                List<KeyValuePair<string, int>> batchQueueList = EnumUtils<BatchQueueType>.GetDescriptionsWithValues<BatchQueueType>();
                cmbBatchQueue.ValueMember = "Value";
                cmbBatchQueue.DisplayMember = "Key";
                cmbBatchQueue.DataSource = batchQueueList;
                LoadDataBatchQueueTypeSelect();
            }
        }

        private void cmbAction_Change(object sender, EventArgs e)
        {
            ActionBatchManager action = (ActionBatchManager)(cmbAction.SelectedValue);
            if (action == ActionBatchManager.Authorization)
            {
                tbxLoginAuthorization.Enabled = true;
            }
            else 
            { 
                tbxLoginAuthorization.Enabled = false;
            }
        }

        private void LoadDataActionTypeSelect()
        {
            cmbAction.SelectedValue = _settingBathManager.ActionValue;
        }

        private void LoadDataBatchQueueTypeSelect()
        {
            // Zero counts as no stored queue, so the combo keeps whatever item the data binding
            // selected.
            if(_settingBathManager.BatchQueueValue != 0)
            {
                cmbBatchQueue.SelectedValue = _settingBathManager.BatchQueueValue;
            }
        }

        private void LoadDataLoginAuthorization()
        {
            tbxLoginAuthorization.Text = _settingBathManager.LoginAuthorization;
        }

        /// <summary>
        /// When default settings are hidden, the checkboxes stay unchecked, so saving with OK
        /// writes false into CopyAllWhsAndBin and AllTransaction.
        /// </summary>
        private void LoadDataCheckBox()
        {
            if(_showDefaultSettings)
            {
                chbCopyAllWhsAndAllBin.Visible = true;
                chbCopyAllWhsAndAllBin.Checked = _settingBathManager.CopyAllWhsAndBin;
                chbAllTransaction.Visible = true;
                chbAllTransaction.Checked = _settingBathManager.AllTransaction;
            }
        }

        /// <summary>
        /// Every close passes through here, but SaveDataFromForm writes only when DialogResult is
        /// OK, which the Save button sets.
        /// </summary>
        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            base.OnFormClosing(e);
            SaveDataFromForm(e);
        }

        private void SaveDataFromForm(FormClosingEventArgs e)
        {
            if (this.DialogResult == DialogResult.OK)
            {
                // The combo values are the int Value parts of the enum description pairs, so
                // ActionValue is parsed from text and BatchQueueValue is unboxed. The queue is
                // written only when its row was shown; otherwise the stored value stays.
                _settingBathManager.ActionValue = int.Parse(cmbAction.SelectedValue.ToString());
                _settingBathManager.LoginAuthorization = tbxLoginAuthorization.Text;
                _settingBathManager.CopyAllWhsAndBin = chbCopyAllWhsAndAllBin.Checked;
                _settingBathManager.AllTransaction = chbAllTransaction.Checked;
                if(cmbBatchQueue.Visible)
                {
                    _settingBathManager.BatchQueueValue = (int)cmbBatchQueue.SelectedValue;
                }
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
        /// The batch-queue label and combo share the top row with the action controls and start
        /// hidden until LoadDataQueueType moves the rest down. The login box starts disabled until
        /// cmbAction_Change enables it.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblAction = new Label();
            this.lblLoginAuthorization = new Label();
            this.lblBatchQueue = new Label();
            this.cmbAction = new ComboBox();
            this.cmbBatchQueue = new ComboBox();
            this.chbCopyAllWhsAndAllBin = new CheckBox();
            this.chbAllTransaction = new CheckBox();
            this.btnSave = new Button();
            this.btnCancel = new Button();
            this.tbxLoginAuthorization = new TextBox();
            this.SuspendLayout();

            this.lblAction.AutoSize = true;
            this.lblAction.Location = new Point(21, 6);
            this.lblAction.Margin = new Padding(4, 0, 4, 0);
            this.lblAction.Name = "lblAction";
            this.lblAction.Size = new Size(47, 17);
            this.lblAction.TabIndex = 0;
            this.lblAction.Text = "Action";

            this.lblLoginAuthorization.AutoSize = true;
            this.lblLoginAuthorization.Location = new Point(21, 44);
            this.lblLoginAuthorization.Margin = new Padding(4, 0, 4, 0);
            this.lblLoginAuthorization.Name = "lblLoginAuthorization";
            this.lblLoginAuthorization.Size = new Size(130, 17);
            this.lblLoginAuthorization.TabIndex = 6;
            this.lblLoginAuthorization.Text = "Login Authorization";

            this.lblBatchQueue.AutoSize = true;
            this.lblBatchQueue.Location = new Point(21, 6);
            this.lblBatchQueue.Margin = new Padding(4, 0, 4, 0);
            this.lblBatchQueue.Name = "lblBatchQueue";
            this.lblBatchQueue.Size = new Size(88, 17);
            this.lblBatchQueue.TabIndex = 6;
            this.lblBatchQueue.Text = "Batch queue";
            this.lblBatchQueue.Visible = false;

            this.cmbAction.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.cmbAction.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbAction.FormattingEnabled = true;
            this.cmbAction.Location = new Point(76, 2);
            this.cmbAction.Margin = new Padding(4);
            this.cmbAction.Name = "cmbAction";
            this.cmbAction.Size = new Size(313, 24);
            this.cmbAction.TabIndex = 1;

            this.cmbBatchQueue.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.cmbBatchQueue.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbBatchQueue.FormattingEnabled = true;
            this.cmbBatchQueue.Location = new Point(117, 2);
            this.cmbBatchQueue.Margin = new Padding(4);
            this.cmbBatchQueue.Name = "cmbBatchQueue";
            this.cmbBatchQueue.Size = new Size(272, 24);
            this.cmbBatchQueue.TabIndex = 1;
            this.cmbBatchQueue.Visible = false;

            this.chbCopyAllWhsAndAllBin.AutoSize = true;
            this.chbCopyAllWhsAndAllBin.Location = new Point(20, 96);
            this.chbCopyAllWhsAndAllBin.Margin = new Padding(4);
            this.chbCopyAllWhsAndAllBin.Name = "chbCopyAllWhsAndAllBin";
            this.chbCopyAllWhsAndAllBin.Size = new Size(267, 21);
            this.chbCopyAllWhsAndAllBin.TabIndex = 2;
            this.chbCopyAllWhsAndAllBin.Text = "Copy all Warehouse and Bin Location";
            this.chbCopyAllWhsAndAllBin.UseVisualStyleBackColor = true;
            this.chbCopyAllWhsAndAllBin.Visible = false;

            this.chbAllTransaction.AutoSize = true;
            this.chbAllTransaction.Location = new Point(260, 39);
            this.chbAllTransaction.Margin = new Padding(4);
            this.chbAllTransaction.Name = "chbAllTransaction";
            this.chbAllTransaction.Size = new Size(124, 21);
            this.chbAllTransaction.TabIndex = 3;
            this.chbAllTransaction.Text = "All Transaction";
            this.chbAllTransaction.UseVisualStyleBackColor = true;
            this.chbAllTransaction.Visible = false;

            this.btnSave.DialogResult = DialogResult.OK;
            this.btnSave.Location = new Point(4, 127);
            this.btnSave.Margin = new Padding(4);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new Size(200, 36);
            this.btnSave.TabIndex = 4;
            this.btnSave.Text = "Save";
            this.btnSave.UseVisualStyleBackColor = true;

            this.btnCancel.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Location = new Point(204, 127);
            this.btnCancel.Margin = new Padding(4);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(200, 36);
            this.btnCancel.TabIndex = 5;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;

            this.tbxLoginAuthorization.Enabled = false;
            this.tbxLoginAuthorization.Location = new Point(20, 64);
            this.tbxLoginAuthorization.Margin = new Padding(4);
            this.tbxLoginAuthorization.Name = "tbxLoginAuthorization";
            this.tbxLoginAuthorization.Size = new Size(369, 22);
            this.tbxLoginAuthorization.TabIndex = 7;

            this.AutoScaleDimensions = new SizeF(8F, 16F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.AutoSize = true;
            this.ClientSize = new Size(407, 164);
            this.Controls.Add(this.tbxLoginAuthorization);
            this.Controls.Add(this.lblLoginAuthorization);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.chbCopyAllWhsAndAllBin);
            this.Controls.Add(this.cmbAction);
            this.Controls.Add(this.lblAction);
            this.Controls.Add(this.chbAllTransaction);
            this.Controls.Add(this.lblBatchQueue);
            this.Controls.Add(this.cmbBatchQueue);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.Margin = new Padding(4);
            this.MaximizeBox = false;
            this.Name = "SettingsForm";
            this.ShowIcon = false;
            this.SizeGripStyle = SizeGripStyle.Show;
            this.Text = "Settings";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
