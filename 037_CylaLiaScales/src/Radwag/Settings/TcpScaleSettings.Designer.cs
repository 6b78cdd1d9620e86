namespace CylaLia.Scales.Radwag.Settings
{
    partial class TcpScaleSettings
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblTcpAddress = new System.Windows.Forms.Label();
            this.lblTcpPort = new System.Windows.Forms.Label();
            this.tbxTcpAddress = new System.Windows.Forms.TextBox();
            this.tbxPort = new System.Windows.Forms.TextBox();
            this.btnTest1 = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblTcpAddress
            // 
            this.lblTcpAddress.Location = new System.Drawing.Point(6, 4);
            this.lblTcpAddress.Name = "lblTcpAddress";
            this.lblTcpAddress.Size = new System.Drawing.Size(100, 19);
            this.lblTcpAddress.TabIndex = 0;
            this.lblTcpAddress.Text = "IP address";
            // 
            // lblTcpPort
            // 
            this.lblTcpPort.Location = new System.Drawing.Point(6, 32);
            this.lblTcpPort.Name = "lblTcpPort";
            this.lblTcpPort.Size = new System.Drawing.Size(100, 13);
            this.lblTcpPort.TabIndex = 1;
            this.lblTcpPort.Text = "Port";
            // 
            // tbxTcpAddress
            // 
            this.tbxTcpAddress.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.tbxTcpAddress.Location = new System.Drawing.Point(113, 1);
            this.tbxTcpAddress.Name = "tbxTcpAddress";
            this.tbxTcpAddress.Size = new System.Drawing.Size(134, 20);
            this.tbxTcpAddress.TabIndex = 2;
            // 
            // tbxPort
            // 
            this.tbxPort.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.tbxPort.Location = new System.Drawing.Point(113, 29);
            this.tbxPort.Name = "tbxPort";
            this.tbxPort.Size = new System.Drawing.Size(134, 20);
            this.tbxPort.TabIndex = 3;
            // 
            // btnTest1
            // 
            this.btnTest1.Location = new System.Drawing.Point(9, 57);
            this.btnTest1.Name = "btnTest1";
            this.btnTest1.Size = new System.Drawing.Size(82, 38);
            this.btnTest1.TabIndex = 4;
            this.btnTest1.Text = "Test";
            this.btnTest1.Visible = false;
            this.btnTest1.Click += new System.EventHandler(this.btnTest_Click);
            // 
            // TcpScaleSettings
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.btnTest1);
            this.Controls.Add(this.tbxPort);
            this.Controls.Add(this.tbxTcpAddress);
            this.Controls.Add(this.lblTcpPort);
            this.Controls.Add(this.lblTcpAddress);
            this.Name = "TcpScaleSettings";
            this.Size = new System.Drawing.Size(247, 98);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label lblTcpAddress;
        private System.Windows.Forms.Label lblTcpPort;
        private System.Windows.Forms.TextBox tbxTcpAddress;
        private System.Windows.Forms.TextBox tbxPort;
        private System.Windows.Forms.Button btnTest1;

    }
}
