namespace CustomCofiguration.CustomQuery.Forms {
    partial class CustomQueryTransactionForm {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.tbpMain = new CustomCofiguration.CustomQuery.Forms.DBLayoutPanel();
            this.tableLayoutPanel = new CustomCofiguration.CustomQuery.Forms.DBLayoutPanel();
            this.btnSave = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            //
            // tbpMain
            //
            this.tbpMain.ColumnCount = 2;
            this.tbpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tbpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tbpMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tbpMain.Location = new System.Drawing.Point(0, 0);
            this.tbpMain.Name = "tbpMain";
            this.tbpMain.RowCount = 2;
            this.tbpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tbpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 50F));
            this.tbpMain.Size = new System.Drawing.Size(900, 600);
            this.tbpMain.TabIndex = 0;
            //
            // tableLayoutPanel
            //
            this.tableLayoutPanel.ColumnCount = 3;
            this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 70F));
            this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 10F));
            this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.tableLayoutPanel.Name = "tableLayoutPanel";
            this.tableLayoutPanel.RowCount = 1;
            this.tableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize, 25f));
            this.tableLayoutPanel.TabIndex = 0;
            this.tableLayoutPanel.CellBorderStyle = System.Windows.Forms.TableLayoutPanelCellBorderStyle.Single;
            this.tableLayoutPanel.CellPaint += new System.Windows.Forms.TableLayoutCellPaintEventHandler(this.tableLayoutPanel_CellPaint);
            this.tableLayoutPanel.AutoScroll = true;
            this.tableLayoutPanel.AutoSize = false;
            this.tableLayoutPanel.Padding = new System.Windows.Forms.Padding(0, 0, 0, 0);
            this.tableLayoutPanel.Controls.Add(new System.Windows.Forms.Label() { BackColor = System.Drawing.Color.Transparent, Text = "Query List Type", Anchor = System.Windows.Forms.AnchorStyles.Left, AutoSize = true, Font = new System.Drawing.Font(this.Font, System.Drawing.FontStyle.Bold) }, 0, 0);
            this.tableLayoutPanel.Controls.Add(new System.Windows.Forms.Label() { BackColor = System.Drawing.Color.Transparent, Text = "Custom enable", Anchor = System.Windows.Forms.AnchorStyles.Left, AutoSize = true, Font = new System.Drawing.Font(this.Font, System.Drawing.FontStyle.Bold) }, 1, 0);
            this.tableLayoutPanel.Controls.Add(new System.Windows.Forms.Label() { BackColor = System.Drawing.Color.Transparent, Text = "Load", Anchor = System.Windows.Forms.AnchorStyles.Left, AutoSize = true, Font = new System.Drawing.Font(this.Font, System.Drawing.FontStyle.Bold) }, 2, 0);
            this.tableLayoutPanel.SetColumnSpan(this.tableLayoutPanel, 2);
            this.tbpMain.Controls.Add(this.tableLayoutPanel, 0, 0);
            //
            // btnSave
            //
            this.btnSave.Name = "btnSave";
            this.btnSave.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnSave.TabIndex = 1;
            this.btnSave.Text = "Save";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            this.tbpMain.Controls.Add(this.btnSave, 0, 1);
            //
            // btnCancel
            //
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnCancel.TabIndex = 1;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.tbpMain.Controls.Add(this.btnCancel, 1, 1);
            //
            // CustomQueryTransactionForm
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(11F, 24F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(900, 600);
            this.Controls.Add(this.tbpMain);
            this.AutoScroll = true;
            this.Name = "CustomQueryTransactionForm";
            this.Text = "Custom Query Manager - ";
            this.MaximizeBox = false;
            this.ControlBox = false;
            this.ResumeLayout(false);

        }
        #endregion

        private DBLayoutPanel tbpMain;
        private DBLayoutPanel tableLayoutPanel;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.Button btnCancel;

    }
}
