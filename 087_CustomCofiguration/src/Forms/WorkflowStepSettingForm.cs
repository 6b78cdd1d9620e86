/*
 * Builds a modal settings dialog for one TransactionWMS value. The constructor asks the workflow
 * step settings manager which option enums the transaction supports. It adds a label and a
 * drop-down row to tableLayoutPanel for each one, preselected with the stored value. ReturnValue
 * turns every tracked drop-down into a transaction-specific key and its selected value. The custom
 * field row works differently: its drop-down sits with a Load button in a nested container and is
 * not tracked. Its button instead opens the owner's column selection dialog and writes the chosen
 * fields straight to custom configuration.
 */
using CylaLia.Base;
using CylaLia.Base.CustomConfig;
using CylaLia.Base.WorkflowStepSettings;
using CylaLia.Base.WorkflowStepSettings.CustomFieldWorkflow;
using CylaLia.Connection;
using CylaLia.Tools;
using CylaLia.Tools.Documents;
using CylaLia.Tools.Documents.Enums;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace CustomCofiguration.Forms
{
    public class WorkflowStepSettingForm : Form
    {
        TransactionWMS _transaction;
        /// <summary>
        /// Holds the drop-downs whose values ReturnValue collects. ReturnValue casts each entry to
        /// ComboBox, so only combo boxes belong here.
        /// </summary>
        List<Control> _UsedControls;
        WMSConnection _conn;
        /// <summary>
        /// Created once in the constructor. It holds the custom field drop-down in its 70% column
        /// and the Load button in its 30% column.
        /// </summary>
        TableLayoutPanel cmbButtonContainer;
        /// <summary>
        /// ReturnValue writes into this and never clears it, so keys from earlier calls remain and
        /// the same key is overwritten.
        /// </summary>
        public Dictionary<string, string> _settings;
        private System.ComponentModel.IContainer components = null;
        public TableLayoutPanel tableLayoutPanel;
        private Button btnSave;
        private Button btnCancel;

        public WorkflowStepSettingForm(WMSConnection conn, TransactionWMS transaction)
        {
            // Must run first, because Init adds rows to tableLayoutPanel, which is created here.
            InitializeComponent();
            _settings = new Dictionary<string, string>();
            _UsedControls = new List<Control>();
            _transaction = transaction;
            _conn = conn;
            // Must exist before Init, because the custom field branch fills it.
            cmbButtonContainer = PreparingCmbButtonContainer();
            Init();
        }

        void Init()
        {
            const int x = 12;
            int y = 13;

            const int comboboxX = 182;
            int comboboxY = 10;
            Text = EnumUtils<TransactionWMS>.GetDescription(_transaction, "");

            // The checks below test membership one type at a time, so the rows always appear in
            // this fixed order, whatever the order of the returned list.
            var supportedTypes = CylaLia.Base.WorkflowStepSettings.WorkflowStepSettings.Manager.ReturnSupporterOptionForTransactionToLoadForm(_transaction);

            if (supportedTypes.Exists(prp => prp == typeof(ItemDetailsBatchWorkflowEnum)))
            {
                // The label goes first, because PreparingLabelControl adds the table row and the
                // drop-down is then placed in that same last row. Example: from RowCount 1, the
                // label goes to row 1, column 0, and the drop-down to row 1, column 1.
                PreparingLabelControl(x, y, "Batch selection workflow");
                y += 25;
                var cmb = PreparingComboBoxControl(comboboxX, comboboxY, "ItemDetailsBatchWorkflow", tableLayoutPanel);
                cmb.DataSource = EnumUtils<ItemDetailsBatchWorkflowEnum>.GetDescriptionsWithValues<ItemDetailsBatchWorkflowEnum>();
                // The stored setting is selected only after DataSource is set, because selecting
                // by value looks it up among the bound items.
                cmb.SelectedValue = (int)CylaLia.Base.WorkflowStepSettings.WorkflowStepSettings.Manager.GetValue<ItemDetailsBatchWorkflowEnum>(_conn, _transaction, "ItemDetailsBatchWorkflow");
                comboboxY += 25;
            }

            if (supportedTypes.Exists(prp => prp == typeof(StepsNewHUWorkflowWithBinEnum)))
            {
                PreparingLabelControl(x, y, "New SU workflow");
                y += 25;
                var cmb = PreparingComboBoxControl(comboboxX, comboboxY, "StepsNewHUWorkflowWithBin", tableLayoutPanel);
                cmb.DataSource = EnumUtils<StepsNewHUWorkflowWithBinEnum>.GetDescriptionsWithValues<StepsNewHUWorkflowWithBinEnum>();
                cmb.SelectedValue = (int)CylaLia.Base.WorkflowStepSettings.WorkflowStepSettings.Manager.GetValue<StepsNewHUWorkflowWithBinEnum>(_conn, _transaction, "StepsNewHUWorkflowWithBin");
                comboboxY += 25;
            }

            if (supportedTypes.Exists(prp => prp == typeof(ShowBatchLockedOrNotAccesibleStatusEnum)))
            {
                PreparingLabelControl(x, y, "Show Batch Locked status ");
                y += 25;
                var cmb = PreparingComboBoxControl(comboboxX, comboboxY, "ShowBatchLockedOrNotAccesibleStatus", tableLayoutPanel);
                cmb.DataSource = EnumUtils<ShowBatchLockedOrNotAccesibleStatusEnum>.GetDescriptionsWithValues<ShowBatchLockedOrNotAccesibleStatusEnum>();
                cmb.SelectedValue = (int)CylaLia.Base.WorkflowStepSettings.WorkflowStepSettings.Manager.GetValue<ShowBatchLockedOrNotAccesibleStatusEnum>(_conn, _transaction, "ShowBatchLockedOrNotAccesibleStatus");
                comboboxY += 25;
            }

            if (supportedTypes.Exists(prp => prp == typeof(CustomFieldItemTypeEnum)))
            {
                PreparingLabelControl(x, y, "Custom field ");
                y += 25;
                // addToUsedControl is false, so ReturnValue skips this drop-down. Its value is
                // used only by the Load button handler.
                PreparingComboBoxControl(comboboxX, comboboxY, "CustomFieldBatchWorkflow", cmbButtonContainer, false, 0, true)
                .DataSource = EnumUtils<CustomFieldItemTypeEnum>.GetDescriptionsWithValues<CustomFieldItemTypeEnum>();
                PreparingButtonControl(comboboxX + 85, comboboxY - 1, "btnCustomFieldBatchWorkflow", "Load", new EventHandler(btnCustomFieldBatchWorkflow_Click), cmbButtonContainer).Size = new Size(80, 23);
                comboboxY += 25;
                // The whole combo and button container fills column 1 of the row the label just
                // created.
                tableLayoutPanel.Controls.Add(cmbButtonContainer, 1, tableLayoutPanel.RowCount - 1);
            }


        }

        public Dictionary<string, string> ReturnValue()
        {
            foreach (var ctrl in _UsedControls)
            {
                // Example: the drop-down named ItemDetailsBatchWorkflow is stored under
                // PreparingTransactionKey(_transaction, "ItemDetailsBatchWorkflow") with its
                // selected value's string form.
                _settings[CylaLia.Base.WorkflowStepSettings.WorkflowStepSettings.Manager.PreparingTransactionKey(_transaction, ctrl.Name)] = (ctrl as ComboBox).SelectedValue.ToString();
            }

            return _settings;
        }

        Label PreparingLabelControl(int x, int y, string text)
        {
            var label = new Label();
            label.AutoSize = true;
            label.Size = new Size(135, 13);
            label.TabIndex = 0;
            label.Text = text;
            label.TextAlign = ContentAlignment.MiddleLeft;
            label.Margin = new Padding(4);
            // Each label grows the table by one auto-sized row and takes column 0 of it.
            tableLayoutPanel.RowCount++;
            tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.AutoSize, 25));
            tableLayoutPanel.Controls.Add(label, 0, tableLayoutPanel.RowCount - 1);
            return label;
        }

        ComboBox PreparingComboBoxControl(int x, int y, string name, TableLayoutPanel container, bool addToUsedControl = true, int containerColumn = 1, bool resize = false)
        {
            var comboBox = new System.Windows.Forms.ComboBox();
            // The bound items expose Key and Value. Key is shown to the user and Value is what
            // SelectedValue returns.
            comboBox.ValueMember = "Value";
            comboBox.DisplayMember = "Key";
            comboBox.FormattingEnabled = true;
            comboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            comboBox.Size = comboBox.PreferredSize;
            // Integer arithmetic applies. For a 340-pixel container, the normal width is 340 / 2 -
            // 10 = 160 and the resized width is 340 * 70 / 100 = 238.
            comboBox.Width = resize ? container.Width * 70 / 100 : container.Width / 2 - 10;
            comboBox.Name = name;
            comboBox.TabIndex = 1;
            comboBox.Anchor = AnchorStyles.Top | AnchorStyles.Left;
            if (resize) comboBox.Margin = new Padding(0);
            container.Controls.Add(comboBox, containerColumn, container.RowCount - 1);
            if (addToUsedControl) _UsedControls.Add(comboBox);

            return comboBox;
        }

        Button PreparingButtonControl(int x, int y, string name, string text, EventHandler click, TableLayoutPanel container)
        {
            var button = new Button();
            button.Location = new Point(x, y);
            button.Size = new Size(165, 21);
            button.Name = name;
            button.Text = text;
            button.Click += click;
            button.Anchor = AnchorStyles.Top | AnchorStyles.Left;
            button.AutoSize = true;
            button.Margin = new Padding(0);
            // The button always goes in column 1 of the container's last row. For
            // cmbButtonContainer that is the 30% column.
            container.Controls.Add(button, 1, container.RowCount - 1);
            return button;
        }

        TableLayoutPanel PreparingCmbButtonContainer()
        {
            return new TableLayoutPanel
            {
                ColumnCount = 2,
                RowCount = 1,
                ColumnStyles = {
                  new ColumnStyle(SizeType.Percent, 70),
                  new ColumnStyle(SizeType.Percent, 30)
                },
                RowStyles = {
                  new RowStyle(SizeType.AutoSize,25)
                },
                Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right,
                AutoSize = true
            };
        }
        void btnCustomFieldBatchWorkflow_Click(object sender, EventArgs e)
        {
            // The search is not recursive and takes the first match. The drop-down exists whenever
            // this button does, since Init creates both together.
            var customFieldEnum = (CustomFieldItemTypeEnum)(cmbButtonContainer.Controls.Find("CustomFieldBatchWorkflow", false)[0] as ComboBox).SelectedValue;
            var reader = new CustomFieldWorkflowReader(_conn, _transaction, customFieldEnum);

            var desc = EnumUtils<CustomFieldItemTypeEnum>.GetDescription(customFieldEnum);

            var columnTitle = String.Format("Custom Field - {0} - {1}", Text, desc);
            var bins = String.Empty;
            var fileToLoadDefaultValues = String.Empty;
            // This default name is kept unless a PickExecution branch replaces it. The Batch and
            // Serial cases each choose a source table name and a defaults file, and any other
            // value returns without showing anything.
            var xmlName = "UDFBatch.txt";

            if (customFieldEnum == CustomFieldItemTypeEnum.Batch)
            {
                if (_transaction == TransactionWMS.PickExecution)
                {
                    bins = "@CT_PF_PRE2";
                    fileToLoadDefaultValues = "CustomFieldWorkflow/PFBatch.txt";
                    xmlName = "UDFPFPickReceiptBatch.txt";
                }
                else
                {
                    bins = "OBTN";
                    fileToLoadDefaultValues = "CustomFieldWorkflow/Batch.txt";
                }
            }

            else if (customFieldEnum == CustomFieldItemTypeEnum.Serial)
            {
                if (_transaction == TransactionWMS.PickExecution)
                {
                    bins = "@CT_PF_PRE2";
                    fileToLoadDefaultValues = "CustomFieldWorkflow/PFBatch.txt";
                    xmlName = "UDFPFPickReceiptSerial.txt";
                }
                else
                {
                    bins = "OSRN";
                    fileToLoadDefaultValues = "CustomFieldWorkflow/Serial.txt";
                }
            }
            else
                return;
            // The current display and required fields seed the first dialog.
            var fieldsToDisplay = reader.GetDisplayField();
            var fieldsRequired = reader.GetRequiredField();
            bool show = true;
            // The selection dialog reopens until the user picks at most seven display fields or
            // cancels. Example: eight ';'-separated fields give Length 8, so a message appears and
            // the dialog reopens seeded with that rejected selection.
            while (show)
            {
                // Owner must be the main form, because the dialog is shown through its
                // ShowColumnsSelection method.
                var result = (Owner as frmMain).ShowColumnsSelection(fileToLoadDefaultValues, bins, columnTitle, fieldsToDisplay, fieldsRequired, true, true, xmlName, 1025, 580, null, true, true, "Required", false);
                if (result != null)
                {

                    fieldsToDisplay = result.Item1.Split(';');
                    if (fieldsToDisplay.Length > 7)
                    {
                        // Empty entries are dropped, so trailing separators do not add blank
                        // required fields.
                        fieldsRequired = result.Item2.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
                        MessageBox.Show("Cannot select more than 7 fields");
                    }
                    else
                    {
                        show = false;
                        ICustomConfigWriterDB cfgWriter = CustomConfigurationManager.GetWriter(this._conn);
                        // Both values share the reader's config key and differ only by their
                        // Display and Required suffixes. Update then commits them together.
                        cfgWriter.SetValue(reader.GetConfigKey() + "Display", result.Item1);
                        cfgWriter.SetValue(reader.GetConfigKey() + "Required", result.Item2);
                        cfgWriter.Update();

                    }
                }
                else
                {
                    // A null result means the selection dialog was dismissed, so nothing is saved.
                    show = false;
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
        /// Save returns DialogResult.OK and Cancel returns DialogResult.Cancel. ControlBox is off,
        /// so the title bar has no close button.
        /// </summary>
        private void InitializeComponent()
        {
            this.tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.btnSave = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // btnSave
            // 
            this.btnSave.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnSave.Location = new System.Drawing.Point(0, 300);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(180, 35);
            this.btnSave.TabIndex = 2;
            this.btnSave.Text = "Save settings";
            this.btnSave.UseVisualStyleBackColor = true;
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(180, 300);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(180, 35);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // tableLayoutPanel
            // 
            this.tableLayoutPanel.ColumnCount = 2;
            this.tableLayoutPanel.RowCount = 1;
            this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize, 25F));
            this.tableLayoutPanel.Location = new System.Drawing.Point(10, 10);
            this.tableLayoutPanel.Size = new System.Drawing.Size(340, 280);
            // 
            // WorkflowStepSettingForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(360, 335);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.tableLayoutPanel);
            this.Name = "WorkflowStepSettingForm";
            this.Text = "WorkflowStepSettingForm";
            this.MaximizeBox = false;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.ControlBox = false;
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
