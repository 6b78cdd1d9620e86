/*
 * Builds a dialog for the transaction kind given to the constructor, with one row per dimension
 * type, each holding a label and an Open SQL button. Clicking a button opens a query editor loaded
 * with that dimension's stored SQL from DimensionsManager. The edited text is saved back only when
 * the editor closes with OK. Rows whose enum name starts with COGS appear only for transfers, and
 * the Save and Cancel buttons only set the form's dialog result.
 */
using CylaLia.Base.Dimensions;
using CylaLia.Connection;
using CylaLia.Tools;
using CylaLia.Tools.Documents;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using CylaLia.Tools.ExtraFieldSQL;
using CustomCofiguration.Forms;

namespace CustomCofiguration.Dimensions
{
    public class DimensionsForm : Form
    {
        private IContainer components;
        private TableLayoutPanel pnlControl;
        private Button btnSave;
        private Button btnCancel;
        TransactionWMS transactionWMS { get; set; }
        WMSConnection conn { get; set; }
        bool CogsEnable { get; set; }
        public DimensionsForm(WMSConnection conn, TransactionWMS transactionWMS)
        {
            this.transactionWMS = transactionWMS;
            this.conn = conn;
            // COGS dimensions are offered only for transfers; Init hides them for every other
            // transaction kind.
            CogsEnable = transactionWMS == TransactionWMS.Transfer;
            InitializeComponent();
            // Init must run after InitializeComponent because it adds rows to pnlControl, which is
            // created there.
            Init();
        }
        private void Init()
        {
            int top = 5;
            foreach (var item in (DimensionsTypeEnum[])Enum.GetValues(typeof(DimensionsTypeEnum)))
            {
                // The prefix test ignores case, so a value named Cogs is also hidden when
                // CogsEnable is false.
                if (CogsEnable || (!CogsEnable && !item.ToString().StartsWith("COGS",StringComparison.CurrentCultureIgnoreCase)))
                {
                    // Both controls go into the current last row (RowCount - 1), and the count is
                    // then raised so the next dimension gets a fresh row; for example, the first
                    // pair lands in row 0 and RowCount becomes 2.
                    pnlControl.Controls.Add(PreparingLabelControl(15, top, EnumUtils<DimensionsTypeEnum>.GetDescription(item)), 0, pnlControl.RowCount - 1);
                    pnlControl.Controls.Add(PreparingButtonControl(189, top - 3, item.ToString(), "Open SQL", btnLoadSQL), 1, pnlControl.RowCount - 1);
                    pnlControl.RowCount++;
                    pnlControl.RowStyles.Add(new RowStyle(SizeType.AutoSize, 24F));
                    top += 25;
                }
            }
        }
        private Label PreparingLabelControl(int x, int y, string text)
        {
            Label label = new Label();
            label.AutoSize = true;
            label.Size = new Size(135, 13);
            label.TabIndex = 0;
            label.Text = text;
            label.TextAlign = ContentAlignment.MiddleLeft;
            label.Margin= new Padding(4);
            this.Controls.Add(label);
            return label;
        }
        private Button PreparingButtonControl(int x, int y, string name, string text, EventHandler click)
        {
            Button button = new Button();
            button.Size = new Size(120, 22);
            // The enum value's name is stored as the button's Name so that btnLoadSQL can map a
            // click back to its dimension type.
            button.Name = name;
            button.Text = text;
            button.Click += click;
            button.AutoSize = true;
            button.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.Controls.Add(button);
            return button;
        }
        private void btnLoadSQL(object sender, EventArgs e)
        {
            var parDesc = new List<KeyValuePair<string, string>>();
            parDesc.Add(Parameters.ItemCode);
            parDesc.Add(Parameters.WhsCode);
            parDesc.Add(Parameters.DocumentSeries);
            // Document-based transactions also get the source object type and base entry
            // parameters, while pick lists get the bin instead.
            if (transactionWMS == TransactionWMS.Receipt || transactionWMS == TransactionWMS.Issue || transactionWMS == TransactionWMS.ProductionReceipt || transactionWMS == TransactionWMS.Transfer)
            {
                parDesc.Add(Parameters.SapObjType);
                parDesc.Add(Parameters.BaseDocEntry);
            }
            if (transactionWMS == TransactionWMS.PickList)
            {
                parDesc.Add(Parameters.BinAbs);
            }

            var name = ((Button)sender).Name;
            var type = EnumUtils<DimensionsTypeEnum>.FromName(name);
            var form = new QuerySQLForm();
            form.SqlQueryText = DimensionsManager.Manager.GetSQLValue(conn, transactionWMS, type);
            form.ParametersAndDescription.AddRange(parDesc);
            form.LoadDataForm();
            // Only an OK result writes the edited query back; any other result leaves the stored
            // SQL unchanged.
            if(form.DialogResult == DialogResult.OK)
            {
                DimensionsManager.Manager.SaveSQLValue(conn, transactionWMS, type, form.SqlQueryText);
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
        private void InitializeComponent()
        {
            pnlControl = new TableLayoutPanel();
            btnSave = new Button();
            btnCancel = new Button();
            SuspendLayout();
            pnlControl.AutoSize = true;
            pnlControl.ColumnCount = 2;
            pnlControl.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            pnlControl.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            pnlControl.Location = new Point(32, 31);
            pnlControl.Margin = new Padding(8, 7, 8, 7);
            pnlControl.Name = "pnlControl";
            pnlControl.RowCount = 1;
            pnlControl.RowStyles.Add(new RowStyle());
            pnlControl.Size = new Size(859, 584);
            pnlControl.TabIndex = 0;
            btnSave.DialogResult = DialogResult.OK;
            btnSave.Location = new Point(32, 629);
            btnSave.Margin = new Padding(8, 7, 8, 7);
            btnSave.Name = "btnSave";
            btnSave.Size = new Size(421, 72);
            btnSave.TabIndex = 1;
            btnSave.Text = "Save";
            btnSave.UseVisualStyleBackColor = true;
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.Location = new Point(464, 629);
            btnCancel.Margin = new Padding(8, 7, 8, 7);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new Size(421, 72);
            btnCancel.TabIndex = 2;
            btnCancel.Text = "Cancel";
            btnCancel.UseVisualStyleBackColor = true;
            AutoScaleDimensions = new SizeF(16F, 31F);
            AutoScaleMode = AutoScaleMode.Font;
            AutoSize = true;
            ClientSize = new Size(891, 722);
            ControlBox = false;
            Controls.Add(btnCancel);
            Controls.Add(btnSave);
            Controls.Add(pnlControl);
            FormBorderStyle = FormBorderStyle.FixedSingle;
            Margin = new Padding(8, 7, 8, 7);
            MaximizeBox = false;
            Name = "DimensionsForm";
            ShowIcon = false;
            Text = "Dimensions";
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
