using System;
using System.Collections.Generic;
using System.Text;
using CylaLia.Base.CustomQuery;
using CylaLia.Base.Resources;
using CylaLia.Connection;
using CylaLia.Tools.CustomQuery;
using CylaLia.Tools.SQL;
using CylaLia.Tools.CustomQuery.Configuration;

namespace CustomCofiguration.CustomQuery.Forms
{
    public class CustomQuerySQLForm : System.Windows.Forms.Form
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.Button btnClean;
        private System.Windows.Forms.Button btnCopyFromDefault;
        private System.Windows.Forms.Button btnTestSQLQuery;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.RichTextBox tbxQuery;
        private System.Windows.Forms.Panel pnlBindFields;
        private System.Windows.Forms.Panel pnlAvailableParameters;
        private System.Windows.Forms.Panel pnlFilter;
        private System.Windows.Forms.Panel pnlPossitionFields;
        private System.Windows.Forms.Label lblRequiredFieldsTitle;
        private System.Windows.Forms.Label lblAvailableFieldsTitle;
        private System.Windows.Forms.Label lblFilterTitle;
        private System.Windows.Forms.Label lblFieldsPositionTitle;
        private System.Windows.Forms.Label lblBindFieldTitle;
        private System.Windows.Forms.Label lblRequiredFieldContent;
        private System.Windows.Forms.Label lblBindFieldContent;
        private System.Windows.Forms.Label lblAvailableFieldsContent;
        private System.Windows.Forms.ListBox lsBoxFilterParameters;
        private System.Windows.Forms.TextBox tbxFilterParameter;
        private System.Windows.Forms.Button btnFilterAddParameter;
        private System.Windows.Forms.Button btnFilterRemoveParameter;
        private System.Windows.Forms.Label lblFieldPositionLeft;
        private System.Windows.Forms.Label lblFieldPositionRight;
        private System.Windows.Forms.TableLayoutPanel tlpMain;
        private System.Windows.Forms.TableLayoutPanel tlpButtons;
        private System.Windows.Forms.TableLayoutPanel tlpFilter;
        private System.Windows.Forms.TableLayoutPanel tblRequiredFields;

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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.btnSave = new System.Windows.Forms.Button();
            this.btnClean = new System.Windows.Forms.Button();
            this.btnCopyFromDefault = new System.Windows.Forms.Button();
            this.btnTestSQLQuery = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.tbxQuery = new System.Windows.Forms.RichTextBox();
            this.lblRequiredFieldContent = new System.Windows.Forms.Label();
            this.lblRequiredFieldsTitle = new System.Windows.Forms.Label();
            this.pnlBindFields = new System.Windows.Forms.Panel();
            this.lblBindFieldContent = new System.Windows.Forms.Label();
            this.lblBindFieldTitle = new System.Windows.Forms.Label();
            this.pnlAvailableParameters = new System.Windows.Forms.Panel();
            this.lblAvailableFieldsContent = new System.Windows.Forms.Label();
            this.lblAvailableFieldsTitle = new System.Windows.Forms.Label();
            this.pnlFilter = new System.Windows.Forms.Panel();
            this.tlpFilter = new System.Windows.Forms.TableLayoutPanel();
            this.lblFilterTitle = new System.Windows.Forms.Label();
            this.btnFilterRemoveParameter = new System.Windows.Forms.Button();
            this.btnFilterAddParameter = new System.Windows.Forms.Button();
            this.tbxFilterParameter = new System.Windows.Forms.TextBox();
            this.lsBoxFilterParameters = new System.Windows.Forms.ListBox();
            this.pnlPossitionFields = new System.Windows.Forms.Panel();
            this.lblFieldsPositionTitle = new System.Windows.Forms.Label();
            this.lblFieldPositionLeft = new System.Windows.Forms.Label();
            this.lblFieldPositionRight = new System.Windows.Forms.Label();
            this.tlpMain = new System.Windows.Forms.TableLayoutPanel();
            this.tblRequiredFields = new System.Windows.Forms.TableLayoutPanel();
            this.tlpButtons = new System.Windows.Forms.TableLayoutPanel();
            this.pnlBindFields.SuspendLayout();
            this.pnlAvailableParameters.SuspendLayout();
            this.pnlFilter.SuspendLayout();
            this.tlpFilter.SuspendLayout();
            this.pnlPossitionFields.SuspendLayout();
            this.tlpMain.SuspendLayout();
            this.tblRequiredFields.SuspendLayout();
            this.tlpButtons.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnSave
            // 
            this.btnSave.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnSave.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnSave.Location = new System.Drawing.Point(6, 6);
            this.btnSave.Margin = new System.Windows.Forms.Padding(6);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(251, 82);
            this.btnSave.TabIndex = 4;
            this.btnSave.Text = "Save";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnClean
            // 
            this.btnClean.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnClean.Location = new System.Drawing.Point(269, 6);
            this.btnClean.Margin = new System.Windows.Forms.Padding(6);
            this.btnClean.Name = "btnClean";
            this.btnClean.Size = new System.Drawing.Size(251, 82);
            this.btnClean.TabIndex = 5;
            this.btnClean.Text = "Clean";
            this.btnClean.UseVisualStyleBackColor = true;
            this.btnClean.Click += new System.EventHandler(this.btnClean_Click);
            // 
            // btnCopyFromDefault
            // 
            this.btnCopyFromDefault.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnCopyFromDefault.Location = new System.Drawing.Point(532, 6);
            this.btnCopyFromDefault.Margin = new System.Windows.Forms.Padding(6);
            this.btnCopyFromDefault.Name = "btnCopyFromDefault";
            this.btnCopyFromDefault.Size = new System.Drawing.Size(251, 82);
            this.btnCopyFromDefault.TabIndex = 6;
            this.btnCopyFromDefault.Text = "Copy from default";
            this.btnCopyFromDefault.UseVisualStyleBackColor = true;
            this.btnCopyFromDefault.Click += new System.EventHandler(this.btnCopyFromDefault_Click);
            // 
            // btnTestSQLQuery
            // 
            this.btnTestSQLQuery.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnTestSQLQuery.Location = new System.Drawing.Point(795, 6);
            this.btnTestSQLQuery.Margin = new System.Windows.Forms.Padding(6);
            this.btnTestSQLQuery.Name = "btnTestSQLQuery";
            this.btnTestSQLQuery.Size = new System.Drawing.Size(251, 82);
            this.btnTestSQLQuery.TabIndex = 7;
            this.btnTestSQLQuery.Text = "Test SQL Query";
            this.btnTestSQLQuery.UseVisualStyleBackColor = true;
            this.btnTestSQLQuery.Click += new System.EventHandler(this.btnTestSQLQuery_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnCancel.Location = new System.Drawing.Point(1058, 6);
            this.btnCancel.Margin = new System.Windows.Forms.Padding(6);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(252, 82);
            this.btnCancel.TabIndex = 8;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // tbxQuery
            // 
            this.tbxQuery.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tbxQuery.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F);
            this.tbxQuery.Location = new System.Drawing.Point(6, 6);
            this.tbxQuery.Margin = new System.Windows.Forms.Padding(6);
            this.tbxQuery.Name = "tbxQuery";
            this.tlpMain.SetRowSpan(this.tbxQuery, 5);
            this.tbxQuery.Size = new System.Drawing.Size(1310, 972);
            this.tbxQuery.TabIndex = 9;
            this.tbxQuery.Text = "";
            // 
            // lblRequiredFieldContent
            // 
            this.lblRequiredFieldContent.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblRequiredFieldContent.AutoSize = true;
            this.tblRequiredFields.SetColumnSpan(this.lblRequiredFieldContent, 2);
            this.lblRequiredFieldContent.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold);
            this.lblRequiredFieldContent.Location = new System.Drawing.Point(6, 43);
            this.lblRequiredFieldContent.Margin = new System.Windows.Forms.Padding(6, 0, 6, 0);
            this.lblRequiredFieldContent.Name = "lblRequiredFieldContent";
            this.lblRequiredFieldContent.Size = new System.Drawing.Size(549, 29);
            this.lblRequiredFieldContent.TabIndex = 1;
            // 
            // lblRequiredFieldsTitle
            // 
            this.lblRequiredFieldsTitle.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblRequiredFieldsTitle.BackColor = System.Drawing.Color.Lavender;
            this.lblRequiredFieldsTitle.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tblRequiredFields.SetColumnSpan(this.lblRequiredFieldsTitle, 2);
            this.lblRequiredFieldsTitle.Font = new System.Drawing.Font("Courier New", 14F, System.Drawing.FontStyle.Bold);
            this.lblRequiredFieldsTitle.ForeColor = System.Drawing.Color.Black;
            this.lblRequiredFieldsTitle.Location = new System.Drawing.Point(0, 0);
            this.lblRequiredFieldsTitle.Margin = new System.Windows.Forms.Padding(0);
            this.lblRequiredFieldsTitle.Name = "lblRequiredFieldsTitle";
            this.lblRequiredFieldsTitle.Size = new System.Drawing.Size(561, 43);
            this.lblRequiredFieldsTitle.TabIndex = 0;
            this.lblRequiredFieldsTitle.Text = "Required Fields";
            // 
            // pnlBindFields
            // 
            this.pnlBindFields.BackColor = System.Drawing.Color.DarkGreen;
            this.pnlBindFields.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlBindFields.Controls.Add(this.lblBindFieldContent);
            this.pnlBindFields.Controls.Add(this.lblBindFieldTitle);
            this.pnlBindFields.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlBindFields.ForeColor = System.Drawing.Color.White;
            this.pnlBindFields.Location = new System.Drawing.Point(1328, 203);
            this.pnlBindFields.Margin = new System.Windows.Forms.Padding(6);
            this.pnlBindFields.Name = "pnlBindFields";
            this.pnlBindFields.Size = new System.Drawing.Size(555, 86);
            this.pnlBindFields.TabIndex = 11;
            // 
            // lblBindFieldContent
            // 
            this.lblBindFieldContent.AutoSize = true;
            this.lblBindFieldContent.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold);
            this.lblBindFieldContent.Location = new System.Drawing.Point(9, 55);
            this.lblBindFieldContent.Margin = new System.Windows.Forms.Padding(6, 0, 6, 0);
            this.lblBindFieldContent.Name = "lblBindFieldContent";
            this.lblBindFieldContent.Size = new System.Drawing.Size(0, 33);
            this.lblBindFieldContent.TabIndex = 1;
            // 
            // lblBindFieldTitle
            // 
            this.lblBindFieldTitle.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblBindFieldTitle.BackColor = System.Drawing.Color.Lavender;
            this.lblBindFieldTitle.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblBindFieldTitle.Font = new System.Drawing.Font("Courier New", 14F, System.Drawing.FontStyle.Bold);
            this.lblBindFieldTitle.ForeColor = System.Drawing.Color.Black;
            this.lblBindFieldTitle.Location = new System.Drawing.Point(0, 0);
            this.lblBindFieldTitle.Margin = new System.Windows.Forms.Padding(6, 0, 6, 0);
            this.lblBindFieldTitle.Name = "lblBindFieldTitle";
            this.lblBindFieldTitle.Size = new System.Drawing.Size(560, 43);
            this.lblBindFieldTitle.TabIndex = 0;
            this.lblBindFieldTitle.Text = "Bind Field";
            // 
            // pnlAvailableParameters
            // 
            this.pnlAvailableParameters.BackColor = System.Drawing.Color.DodgerBlue;
            this.pnlAvailableParameters.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlAvailableParameters.Controls.Add(this.lblAvailableFieldsContent);
            this.pnlAvailableParameters.Controls.Add(this.lblAvailableFieldsTitle);
            this.pnlAvailableParameters.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlAvailableParameters.ForeColor = System.Drawing.Color.White;
            this.pnlAvailableParameters.Location = new System.Drawing.Point(1328, 301);
            this.pnlAvailableParameters.Margin = new System.Windows.Forms.Padding(6);
            this.pnlAvailableParameters.Name = "pnlAvailableParameters";
            this.pnlAvailableParameters.Size = new System.Drawing.Size(555, 382);
            this.pnlAvailableParameters.TabIndex = 12;
            // 
            // lblAvailableFieldsContent
            // 
            this.lblAvailableFieldsContent.AutoSize = true;
            this.lblAvailableFieldsContent.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold);
            this.lblAvailableFieldsContent.Location = new System.Drawing.Point(9, 61);
            this.lblAvailableFieldsContent.Margin = new System.Windows.Forms.Padding(6, 0, 6, 0);
            this.lblAvailableFieldsContent.Name = "lblAvailableFieldsContent";
            this.lblAvailableFieldsContent.Size = new System.Drawing.Size(0, 29);
            this.lblAvailableFieldsContent.TabIndex = 1;
            // 
            // lblAvailableFieldsTitle
            // 
            this.lblAvailableFieldsTitle.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblAvailableFieldsTitle.BackColor = System.Drawing.Color.Lavender;
            this.lblAvailableFieldsTitle.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblAvailableFieldsTitle.Font = new System.Drawing.Font("Courier New", 14F, System.Drawing.FontStyle.Bold);
            this.lblAvailableFieldsTitle.ForeColor = System.Drawing.Color.Black;
            this.lblAvailableFieldsTitle.Location = new System.Drawing.Point(0, 0);
            this.lblAvailableFieldsTitle.Margin = new System.Windows.Forms.Padding(6, 0, 6, 0);
            this.lblAvailableFieldsTitle.Name = "lblAvailableFieldsTitle";
            this.lblAvailableFieldsTitle.Size = new System.Drawing.Size(553, 43);
            this.lblAvailableFieldsTitle.TabIndex = 0;
            this.lblAvailableFieldsTitle.Text = "Available parameters";
            // 
            // pnlFilter
            // 
            this.pnlFilter.BackColor = System.Drawing.Color.Yellow;
            this.pnlFilter.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlFilter.Controls.Add(this.tlpFilter);
            this.pnlFilter.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlFilter.Location = new System.Drawing.Point(1328, 695);
            this.pnlFilter.Margin = new System.Windows.Forms.Padding(6);
            this.pnlFilter.Name = "pnlFilter";
            this.pnlFilter.Size = new System.Drawing.Size(555, 185);
            this.pnlFilter.TabIndex = 13;
            // 
            // tlpFilter
            // 
            this.tlpFilter.ColumnCount = 2;
            this.tlpFilter.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 60F));
            this.tlpFilter.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 40F));
            this.tlpFilter.Controls.Add(this.lblFilterTitle, 0, 0);
            this.tlpFilter.Controls.Add(this.btnFilterRemoveParameter, 1, 3);
            this.tlpFilter.Controls.Add(this.btnFilterAddParameter, 1, 2);
            this.tlpFilter.Controls.Add(this.tbxFilterParameter, 1, 1);
            this.tlpFilter.Controls.Add(this.lsBoxFilterParameters, 0, 1);
            this.tlpFilter.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpFilter.Location = new System.Drawing.Point(0, 0);
            this.tlpFilter.Name = "tlpFilter";
            this.tlpFilter.RowCount = 4;
            this.tlpFilter.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tlpFilter.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tlpFilter.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tlpFilter.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tlpFilter.Size = new System.Drawing.Size(553, 183);
            this.tlpFilter.TabIndex = 6;
            // 
            // lblFilterTitle
            // 
            this.lblFilterTitle.BackColor = System.Drawing.Color.Lavender;
            this.lblFilterTitle.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tlpFilter.SetColumnSpan(this.lblFilterTitle, 2);
            this.lblFilterTitle.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblFilterTitle.Font = new System.Drawing.Font("Courier New", 14F, System.Drawing.FontStyle.Bold);
            this.lblFilterTitle.ForeColor = System.Drawing.Color.Black;
            this.lblFilterTitle.Location = new System.Drawing.Point(6, 0);
            this.lblFilterTitle.Margin = new System.Windows.Forms.Padding(6, 0, 6, 0);
            this.lblFilterTitle.Name = "lblFilterTitle";
            this.lblFilterTitle.Size = new System.Drawing.Size(541, 45);
            this.lblFilterTitle.TabIndex = 0;
            this.lblFilterTitle.Text = "Filter parameters";
            // 
            // btnFilterRemoveParameter
            // 
            this.btnFilterRemoveParameter.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnFilterRemoveParameter.Location = new System.Drawing.Point(337, 141);
            this.btnFilterRemoveParameter.Margin = new System.Windows.Forms.Padding(6);
            this.btnFilterRemoveParameter.Name = "btnFilterRemoveParameter";
            this.btnFilterRemoveParameter.Size = new System.Drawing.Size(210, 36);
            this.btnFilterRemoveParameter.TabIndex = 5;
            this.btnFilterRemoveParameter.Text = "Remove parameter";
            this.btnFilterRemoveParameter.UseVisualStyleBackColor = true;
            this.btnFilterRemoveParameter.Click += new System.EventHandler(this.btnFilterRemoveParameter_Click);
            // 
            // btnFilterAddParameter
            // 
            this.btnFilterAddParameter.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnFilterAddParameter.Location = new System.Drawing.Point(337, 96);
            this.btnFilterAddParameter.Margin = new System.Windows.Forms.Padding(6);
            this.btnFilterAddParameter.Name = "btnFilterAddParameter";
            this.btnFilterAddParameter.Size = new System.Drawing.Size(210, 33);
            this.btnFilterAddParameter.TabIndex = 5;
            this.btnFilterAddParameter.Text = "Add parameter";
            this.btnFilterAddParameter.UseVisualStyleBackColor = true;
            this.btnFilterAddParameter.Click += new System.EventHandler(this.btnFilterAddParameter_Click);
            // 
            // tbxFilterParameter
            // 
            this.tbxFilterParameter.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tbxFilterParameter.Font = new System.Drawing.Font("Courier New", 12F, System.Drawing.FontStyle.Bold);
            this.tbxFilterParameter.Location = new System.Drawing.Point(337, 51);
            this.tbxFilterParameter.Margin = new System.Windows.Forms.Padding(6);
            this.tbxFilterParameter.Name = "tbxFilterParameter";
            this.tbxFilterParameter.Size = new System.Drawing.Size(210, 39);
            this.tbxFilterParameter.TabIndex = 2;
            // 
            // lsBoxFilterParameters
            // 
            this.lsBoxFilterParameters.BackColor = System.Drawing.Color.Azure;
            this.lsBoxFilterParameters.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lsBoxFilterParameters.Font = new System.Drawing.Font("Arial", 12F);
            this.lsBoxFilterParameters.FormattingEnabled = true;
            this.lsBoxFilterParameters.ItemHeight = 32;
            this.lsBoxFilterParameters.Location = new System.Drawing.Point(6, 51);
            this.lsBoxFilterParameters.Margin = new System.Windows.Forms.Padding(6);
            this.lsBoxFilterParameters.Name = "lsBoxFilterParameters";
            this.tlpFilter.SetRowSpan(this.lsBoxFilterParameters, 3);
            this.lsBoxFilterParameters.ScrollAlwaysVisible = true;
            this.lsBoxFilterParameters.Size = new System.Drawing.Size(319, 126);
            this.lsBoxFilterParameters.TabIndex = 1;
            // 
            // pnlPossitionFields
            // 
            this.pnlPossitionFields.BackColor = System.Drawing.Color.Gray;
            this.pnlPossitionFields.Controls.Add(this.lblFieldsPositionTitle);
            this.pnlPossitionFields.Controls.Add(this.lblFieldPositionLeft);
            this.pnlPossitionFields.Controls.Add(this.lblFieldPositionRight);
            this.pnlPossitionFields.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlPossitionFields.Location = new System.Drawing.Point(1328, 892);
            this.pnlPossitionFields.Margin = new System.Windows.Forms.Padding(6);
            this.pnlPossitionFields.Name = "pnlPossitionFields";
            this.tlpMain.SetRowSpan(this.pnlPossitionFields, 2);
            this.pnlPossitionFields.Size = new System.Drawing.Size(555, 186);
            this.pnlPossitionFields.TabIndex = 14;
            // 
            // lblFieldsPositionTitle
            // 
            this.lblFieldsPositionTitle.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblFieldsPositionTitle.BackColor = System.Drawing.Color.Lavender;
            this.lblFieldsPositionTitle.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblFieldsPositionTitle.Font = new System.Drawing.Font("Courier New", 14F, System.Drawing.FontStyle.Bold);
            this.lblFieldsPositionTitle.ForeColor = System.Drawing.Color.Black;
            this.lblFieldsPositionTitle.Location = new System.Drawing.Point(0, 0);
            this.lblFieldsPositionTitle.Margin = new System.Windows.Forms.Padding(6, 0, 6, 0);
            this.lblFieldsPositionTitle.Name = "lblFieldsPositionTitle";
            this.lblFieldsPositionTitle.Size = new System.Drawing.Size(555, 43);
            this.lblFieldsPositionTitle.TabIndex = 0;
            this.lblFieldsPositionTitle.Text = "Fields position";
            // 
            // lblFieldPositionLeft
            // 
            this.lblFieldPositionLeft.AutoSize = true;
            this.lblFieldPositionLeft.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblFieldPositionLeft.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Bold);
            this.lblFieldPositionLeft.ForeColor = System.Drawing.Color.White;
            this.lblFieldPositionLeft.Location = new System.Drawing.Point(18, 61);
            this.lblFieldPositionLeft.Margin = new System.Windows.Forms.Padding(6, 0, 6, 0);
            this.lblFieldPositionLeft.Name = "lblFieldPositionLeft";
            this.lblFieldPositionLeft.Size = new System.Drawing.Size(2, 40);
            this.lblFieldPositionLeft.TabIndex = 1;
            // 
            // lblFieldPositionRight
            // 
            this.lblFieldPositionRight.AutoSize = true;
            this.lblFieldPositionRight.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblFieldPositionRight.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Bold);
            this.lblFieldPositionRight.ForeColor = System.Drawing.Color.White;
            this.lblFieldPositionRight.Location = new System.Drawing.Point(370, 61);
            this.lblFieldPositionRight.Margin = new System.Windows.Forms.Padding(6, 0, 6, 0);
            this.lblFieldPositionRight.Name = "lblFieldPositionRight";
            this.lblFieldPositionRight.Size = new System.Drawing.Size(2, 40);
            this.lblFieldPositionRight.TabIndex = 1;
            this.lblFieldPositionRight.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // tlpMain
            // 
            this.tlpMain.ColumnCount = 2;
            this.tlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 70F));
            this.tlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 30F));
            this.tlpMain.Controls.Add(this.tblRequiredFields, 1, 0);
            this.tlpMain.Controls.Add(this.tlpButtons, 0, 5);
            this.tlpMain.Controls.Add(this.pnlBindFields, 1, 1);
            this.tlpMain.Controls.Add(this.pnlAvailableParameters, 1, 2);
            this.tlpMain.Controls.Add(this.pnlFilter, 1, 3);
            this.tlpMain.Controls.Add(this.pnlPossitionFields, 1, 4);
            this.tlpMain.Controls.Add(this.tbxQuery, 0, 0);
            this.tlpMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpMain.Location = new System.Drawing.Point(0, 0);
            this.tlpMain.Name = "tlpMain";
            this.tlpMain.RowCount = 6;
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 18.18182F));
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 9.090908F));
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 36.36363F));
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 18.18182F));
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 9.090908F));
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 9.090908F));
            this.tlpMain.Size = new System.Drawing.Size(1889, 1084);
            this.tlpMain.TabIndex = 15;
            // 
            // tblRequiredFields
            // 
            this.tblRequiredFields.BackColor = System.Drawing.Color.OrangeRed;
            this.tblRequiredFields.ColumnCount = 2;
            this.tblRequiredFields.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tblRequiredFields.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tblRequiredFields.Controls.Add(this.lblRequiredFieldContent, 0, 1);
            this.tblRequiredFields.Controls.Add(this.lblRequiredFieldsTitle, 0, 0);
            this.tblRequiredFields.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tblRequiredFields.ForeColor = System.Drawing.Color.White;
            this.tblRequiredFields.Location = new System.Drawing.Point(1325, 3);
            this.tblRequiredFields.Name = "tblRequiredFields";
            this.tblRequiredFields.RowCount = 2;
            this.tblRequiredFields.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 43F));
            this.tblRequiredFields.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tblRequiredFields.Size = new System.Drawing.Size(561, 191);
            this.tblRequiredFields.TabIndex = 16;
            // 
            // tlpButtons
            // 
            this.tlpButtons.ColumnCount = 5;
            this.tlpButtons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.tlpButtons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.tlpButtons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.tlpButtons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.tlpButtons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.tlpButtons.Controls.Add(this.btnSave, 0, 0);
            this.tlpButtons.Controls.Add(this.btnClean, 1, 0);
            this.tlpButtons.Controls.Add(this.btnCopyFromDefault, 2, 0);
            this.tlpButtons.Controls.Add(this.btnTestSQLQuery, 3, 0);
            this.tlpButtons.Controls.Add(this.btnCancel, 4, 0);
            this.tlpButtons.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpButtons.Location = new System.Drawing.Point(3, 987);
            this.tlpButtons.Name = "tlpButtons";
            this.tlpButtons.RowCount = 1;
            this.tlpButtons.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpButtons.Size = new System.Drawing.Size(1316, 94);
            this.tlpButtons.TabIndex = 16;
            // 
            // CustomQuerySQLForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(11F, 24F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1889, 1084);
            this.Controls.Add(this.tlpMain);
            this.Margin = new System.Windows.Forms.Padding(6);
            this.MaximizeBox = false;
            this.Name = "CustomQuerySQLForm";
            this.ShowIcon = false;
            this.Text = "Custom Query SQL Form";
            this.pnlBindFields.ResumeLayout(false);
            this.pnlBindFields.PerformLayout();
            this.pnlAvailableParameters.ResumeLayout(false);
            this.pnlAvailableParameters.PerformLayout();
            this.pnlFilter.ResumeLayout(false);
            this.tlpFilter.ResumeLayout(false);
            this.tlpFilter.PerformLayout();
            this.pnlPossitionFields.ResumeLayout(false);
            this.pnlPossitionFields.PerformLayout();
            this.tlpMain.ResumeLayout(false);
            this.tblRequiredFields.ResumeLayout(false);
            this.tblRequiredFields.PerformLayout();
            this.tlpButtons.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private CustomQueryModel _model { get; set; }

        private WMSConnection _conn { get; set; }

        private bool _onlyView { get; set; }

        public CustomQuerySQLForm(CustomQueryModel model, WMSConnection conn, bool onlyView)
        {
            _model = model;
            _conn = conn;
            _onlyView = onlyView;
            InitializeComponent();
            Init();
        }

        private void Init()
        {
            LoadDataToRequiredPanel();
            LoadDataToAvailablePanel();
            LoadDataToBindFied();
            LoadDataToTextSQL();
            LoadDataToFilterParameters(_model.FilterParameters);
            LoadDataToFieldPosition();

            if (_onlyView)
            {
                LoadFormOnlyView();
            }
        }

        private void LoadDataToRequiredPanel()
        {
            StringBuilder requiredFieldBuilder = new StringBuilder();

            foreach (KeyValuePair<string, string> keyValuePair in _model.RequiredFields)
            {
                requiredFieldBuilder.AppendLine("\"" + keyValuePair.Key + "\"" + " - " + keyValuePair.Value);
            }

            lblRequiredFieldContent.Text = requiredFieldBuilder.ToString();
        }

        private void LoadDataToAvailablePanel()
        {
            StringBuilder availableParamBuilder = new StringBuilder();

            foreach (KeyValuePair<string, string> keyValuePair in _model.AvailableParameters)
            {
                availableParamBuilder.AppendLine("  \"" + keyValuePair.Key + "\"" + " - " + keyValuePair.Value);
            }

            lblAvailableFieldsContent.Text = availableParamBuilder.ToString();

        }

        private void LoadDataToBindFied()
        {
            lblBindFieldContent.Text = _model.BindField;
        }

        private void LoadDataToTextSQL()
        {
            tbxQuery.Text = _model.SQLValue;
        }

        private void LoadDataToFilterParameters(string[] parameters)
        {
            lsBoxFilterParameters.Items.Clear();
            foreach (string parameter in parameters)
            {
                lsBoxFilterParameters.Items.Add(parameter);
            }
        }

        private void LoadDataToFieldPosition()
        {
            StringBuilder leftFieldsPosition = new StringBuilder();
            StringBuilder rightFieldsPosition = new StringBuilder();

            for (int i = 1; i <= _model.CountAvailableFields; i++)
            {
                if (i % 2 != 0)
                {
                    leftFieldsPosition.AppendLine("Field" + i);
                }
                else
                {
                    rightFieldsPosition.AppendLine("Field" + i);
                }
            }

            lblFieldPositionLeft.Text = leftFieldsPosition.ToString();
            lblFieldPositionRight.Text = rightFieldsPosition.ToString();
        }

        private void LoadFormOnlyView()
        {
            tbxQuery.Enabled = false;
            btnSave.Enabled = false;
            btnClean.Enabled = false;
            btnCopyFromDefault.Enabled = false;
            btnTestSQLQuery.Enabled = false;
            lsBoxFilterParameters.Enabled = false;
            tbxFilterParameter.Enabled = false;
            btnFilterAddParameter.Enabled = false;
            btnFilterRemoveParameter.Enabled = false;
            btnCopyFromDefault_Click(null,EventArgs.Empty);
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            CustomQueryConfigReader.Manager.SetValueSQL(_conn, _model.TransactionWMS, _model.QueryTypeEnum, tbxQuery.Text);
            CustomQueryConfigReader.Manager.SetFilterParameters(_conn, _model.TransactionWMS, _model.QueryTypeEnum, LsBoxFilterStringValue());
            CustomQueryConfigReader.Manager.Save(_conn);
            System.Windows.Forms.MessageBox.Show("Save successfully");
        }

        private void btnClean_Click(object sender, EventArgs e)
        {
            tbxQuery.Text = "";
        }

        private void btnCopyFromDefault_Click(object sender, EventArgs e)
        {
            tbxQuery.Text = QueryResourceManager.GetResource(_model.ResourceName);
            LoadDataToFilterParameters(FilterParameters.Manager.GetFilterParameters(_model.TransactionWMS,
                _model.QueryTypeEnum));
        }

        private void btnTestSQLQuery_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(tbxQuery.Text))
            {
                System.Windows.Forms.MessageBox.Show("Error - Query cannot be empty");
                return;
            }

            string errorMsg = "";
            string query = ReplaceWrongSQLStatment(SQLTools.Manager.GetSQLQueryWithEmptyParameters(_conn, tbxQuery.Text));

            if (!_conn.TestExecuteQuery(query, out errorMsg))
            {
                System.Windows.Forms.MessageBox.Show("Error - " + errorMsg);
                return;
            }

            System.Windows.Forms.MessageBox.Show("Sucessfully executed");
        }

        private void btnFilterAddParameter_Click(object sender, EventArgs e)
        {
            if (!string.IsNullOrEmpty(tbxFilterParameter.Text))
            {
                lsBoxFilterParameters.Items.Add(tbxFilterParameter.Text);
                tbxFilterParameter.Text = "";
            }
        }

        private void btnFilterRemoveParameter_Click(object sender, EventArgs e)
        {
            lsBoxFilterParameters.Items.Remove(lsBoxFilterParameters.SelectedItem);
        }

        private string LsBoxFilterStringValue()
        {
            List<string> itemsList = new List<string>();
            foreach (object item in lsBoxFilterParameters.Items)
            {
                itemsList.Add(item.ToString());
            }

            return string.Join(";",itemsList);
        }

        private string ReplaceWrongSQLStatment(string query)
        {
            return query.Replace("ORDER BY ,", "ORDER BY");
        }
    }
}
