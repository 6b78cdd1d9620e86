namespace CylaLia.Controls
{
    partial class CTWeightScale
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Button btnZero;
        private System.Windows.Forms.Button btnTare;
        private System.Windows.Forms.Button btnSettings;
        private Resco.Controls.CommonControls.TransparentLabel lblUoM;
        private Resco.Controls.CommonControls.TransparentLabel lblNetWeight;
        private Resco.Controls.CommonControls.TransparentLabel lblGrossWeight;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.btnZero = new System.Windows.Forms.Button();
            this.btnTare = new System.Windows.Forms.Button();
            this.btnSettings = new System.Windows.Forms.Button();
            this.lblUoM = new Resco.Controls.CommonControls.TransparentLabel();
            this.lblNetWeight = new Resco.Controls.CommonControls.TransparentLabel();
            this.lblGrossWeight = new Resco.Controls.CommonControls.TransparentLabel();
            this.SuspendLayout();
            // 
            // btnZero
            // 
            this.btnZero.Location = new System.Drawing.Point(150, 0);
            this.btnZero.Name = "btnZero";
            this.btnZero.Size = new System.Drawing.Size(30, 24);
            this.btnZero.TabIndex = 2;
            this.btnZero.Text = "Zero";
            this.btnZero.Click += new System.EventHandler(this.btnZero_Click);
            // 
            // btnTare
            // 
            this.btnTare.Location = new System.Drawing.Point(180, 0);
            this.btnTare.Name = "btnTare";
            this.btnTare.Size = new System.Drawing.Size(30, 24);
            this.btnTare.TabIndex = 3;
            this.btnTare.Text = "Tare";
            this.btnTare.Click += new System.EventHandler(this.btnTare_Click);
            // 
            // btnSettings
            // 
            this.btnSettings.Location = new System.Drawing.Point(210, 0);
            this.btnSettings.Name = "btnSettings";
            this.btnSettings.Size = new System.Drawing.Size(30, 24);
            this.btnSettings.TabIndex = 3;
            this.btnSettings.Text = "Set";
            this.btnSettings.Click += new System.EventHandler(this.btnSettings_Click);
            // 
            // lblUoM
            // 
            this.lblUoM.AutoSize = false;
            this.lblUoM.Location = new System.Drawing.Point(126, 0);
            this.lblUoM.Name = "lblUoM";
            this.lblUoM.Size = new System.Drawing.Size(24, 24);
            this.lblUoM.TabIndex = 4;
            this.lblUoM.Text = "-";
            this.lblUoM.TextAlignment = Resco.Controls.CommonControls.Alignment.MiddleCenter;
            this.lblUoM.BackColor = System.Drawing.Color.FromArgb(168, 178, 186);
            this.lblUoM.BorderStyle = Resco.Controls.RescoBorderStyle.FixedSingle;
            // 
            // lblNetWeight
            // 
            this.lblNetWeight.AutoSize = false;
            this.lblNetWeight.Location = new System.Drawing.Point(0, 0);
            this.lblNetWeight.Name = "lblNetWeight";
            this.lblNetWeight.Size = new System.Drawing.Size(63, 24);
            this.lblNetWeight.TabIndex = 4;
            this.lblNetWeight.Text = "-";
            this.lblNetWeight.TextAlignment = Resco.Controls.CommonControls.Alignment.MiddleCenter;
            this.lblNetWeight.BackColor = System.Drawing.Color.LimeGreen;
            this.lblNetWeight.BorderStyle = Resco.Controls.RescoBorderStyle.FixedSingle;
            // 
            // lblGrossWeight
            // 
            this.lblGrossWeight.AutoSize = false;
            this.lblGrossWeight.Location = new System.Drawing.Point(63, 0);
            this.lblGrossWeight.Name = "lblGrossWeight";
            this.lblGrossWeight.Size = new System.Drawing.Size(63, 24);
            this.lblGrossWeight.TabIndex = 5;
            this.lblGrossWeight.Text = "-";
            this.lblGrossWeight.TextAlignment = Resco.Controls.CommonControls.Alignment.MiddleCenter;
            this.lblGrossWeight.BackColor = System.Drawing.Color.SteelBlue;
            this.lblGrossWeight.BorderStyle = Resco.Controls.RescoBorderStyle.FixedSingle;
            // 
            // CTWeightScale
            // 
            this.Controls.Add(this.lblUoM);
            this.Controls.Add(this.lblNetWeight);
            this.Controls.Add(this.lblGrossWeight);
            this.Controls.Add(this.btnZero);
            this.Controls.Add(this.btnTare);
            this.Controls.Add(this.btnSettings);
            this.Location = new System.Drawing.Point(0, 0);
            this.Name = "CTWeightScale";
            this.Size = new System.Drawing.Size(240, 24);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
