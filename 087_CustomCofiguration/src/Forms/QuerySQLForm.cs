/*
 * A modal editor for an SQL query. The caller sets SqlQueryText and Description, fills
 * ParametersAndDescription, and then calls LoadDataForm. LoadDataForm copies those values into the
 * text box and side panel and blocks in ShowDialog. Save and Cancel close the dialog through their
 * DialogResult values. After that the caller reads SqlQueryText, which returns the text box's
 * current contents.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Text;
using System.Drawing;

namespace CustomCofiguration.Forms
{
    public class QuerySQLForm : Form
    {
        /// <summary>
        /// Holds the query given to SqlQueryText until LoadDataForm copies it into the text box.
        /// Edits made in the dialog are not written back here.
        /// </summary>
        private string _sqlQueryText;
        private RichTextBox tbxSQLQuery;
        private Panel pnlParametersDescription;
        private Label lblParameters;
        private Label lblDescription;
        private Label lblParametersDesctiption;
        private Button btnSave;
        private Button btnClearText;
        private Button btnCancel;
        /// <summary>
        /// The list order becomes the display order. Callers add pairs through the getter, since
        /// the property has no setter.
        /// </summary>
        private List<KeyValuePair<string, string>> _parametersAndDescription = new List<KeyValuePair<string, string>>();

        public QuerySQLForm()
        {
            InitializeComponent();
        }

        public void LoadDataForm()
        {
            tbxSQLQuery.Text = _sqlQueryText;
            lblDescription.Text = Description;
            LoadParametersAndDesctiption();
            // This blocks until Save, Cancel or the window close ends the dialog. All inputs must
            // be set before this call, because nothing refreshes the controls afterwards.
            ShowDialog();
        }

        ///<summary>
        ///Odczyt parametrów, jako kolekcja key=parametr, value=opis parametru
        ///</summary> 
        public List<KeyValuePair<string, string>> ParametersAndDescription
        {
            get { return _parametersAndDescription; }
        }

        ///<summary>
        ///Odczyt/Zapis zapytania SQL 
        ///</summary>        
        public string SqlQueryText
        {
            // The getter reads the text box, not _sqlQueryText, so it returns whatever the user
            // typed or cleared.
            get { return tbxSQLQuery.Text; }
            set { _sqlQueryText = value; }
        }

        ///<summary>
        ///Odczyt/Zapis odczytu opisu zapytania SQL
        ///</summary>
        public string Description { get; set; }

        ///<summary>
        ///Ładowanie wierszy opisu zapytania SQL
        ///</summary>
        private void LoadParametersAndDesctiption()
        {
            StringBuilder strParameters = new StringBuilder();
            StringBuilder strParametersDesctiption = new StringBuilder();
            // Each pair adds one line to both labels, so a key and its description line up by row.
            // An empty list leaves both labels empty.
            foreach (KeyValuePair<string, string> item in _parametersAndDescription)
            {
                strParameters.AppendLine(item.Key);
                strParametersDesctiption.AppendLine(item.Value);
            }
            lblParameters.Text = strParameters.ToString();
            lblParametersDesctiption.Text = strParametersDesctiption.ToString();
        }

        ///<summary>
        ///Wyczyszczenie pola tekstowego SQL QUERY
        ///</summary>  
        private void btnClearText_Click(object sender, EventArgs e)
        {
            tbxSQLQuery.Clear();
        }

        #region Generowany opis formy
        private System.ComponentModel.IContainer components = null;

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
            this.tbxSQLQuery = new System.Windows.Forms.RichTextBox();
            this.pnlParametersDescription = new System.Windows.Forms.Panel();
            this.lblParameters = new System.Windows.Forms.Label();
            this.lblParametersDesctiption = new System.Windows.Forms.Label();
            this.lblDescription = new System.Windows.Forms.Label();
            this.btnSave = new System.Windows.Forms.Button();
            this.btnClearText = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.pnlParametersDescription.SuspendLayout();
            this.SuspendLayout();
            // 
            // tbxSQLQuery
            // 
            this.tbxSQLQuery.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F);
            this.tbxSQLQuery.Location = new System.Drawing.Point(12, 12);
            this.tbxSQLQuery.Name = "tbxSQLQuery";
            this.tbxSQLQuery.Size = new System.Drawing.Size(922, 533);
            this.tbxSQLQuery.TabIndex = 0;
            // 
            // pnlParametersDescription
            // 
            this.pnlParametersDescription.BackColor = System.Drawing.SystemColors.ScrollBar;
            this.pnlParametersDescription.Controls.Add(this.lblParameters);
            this.pnlParametersDescription.Controls.Add(this.lblParametersDesctiption);
            this.pnlParametersDescription.Controls.Add(this.lblDescription);
            this.pnlParametersDescription.Location = new System.Drawing.Point(940, 12);
            this.pnlParametersDescription.Name = "pnlParametersDescription";
            this.pnlParametersDescription.Size = new System.Drawing.Size(449, 533);
            this.pnlParametersDescription.TabIndex = 1;
            // 
            // lblParameters
            // 
            this.lblParameters.AutoSize = true;
            this.lblParameters.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold);
            this.lblParameters.Location = new System.Drawing.Point(3, 3);
            this.lblParameters.Name = "lblParameters";
            this.lblParameters.Size = new System.Drawing.Size(0, 15);
            this.lblParameters.TabIndex = 0;
            // 
            // lblParametersDesctiption
            // 
            this.lblParametersDesctiption.AutoSize = true;
            this.lblParametersDesctiption.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.lblParametersDesctiption.Location = new System.Drawing.Point(200, 3);
            this.lblParametersDesctiption.Name = "lblParametersDesctiption";
            this.lblParametersDesctiption.Size = new System.Drawing.Size(0, 15);
            this.lblParametersDesctiption.TabIndex = 1;
            // 
            // lblDescription
            // 
            this.lblDescription.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.lblDescription.Location = new System.Drawing.Point(0, 476);
            this.lblDescription.Name = "lblDescription";
            this.lblDescription.Size = new System.Drawing.Size(344, 57);
            this.lblDescription.TabIndex = 1;
            // 
            // btnSave
            // 
            this.btnSave.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnSave.Location = new System.Drawing.Point(0, 553);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(467, 44);
            this.btnSave.TabIndex = 3;
            this.btnSave.Text = "Save";
            this.btnSave.UseVisualStyleBackColor = true;
            // 
            // btnClearText
            // 
            this.btnClearText.Location = new System.Drawing.Point(467, 553);
            this.btnClearText.Name = "btnClearText";
            this.btnClearText.Size = new System.Drawing.Size(467, 44);
            this.btnClearText.TabIndex = 4;
            this.btnClearText.Text = "Clear text";
            this.btnClearText.UseVisualStyleBackColor = true;
            this.btnClearText.Click += new System.EventHandler(this.btnClearText_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(934, 553);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(467, 44);
            this.btnCancel.TabIndex = 5;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // QuerySQLForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1401, 598);

            this.ShowIcon = false;
            this.MaximizeBox = false;
            this.FormBorderStyle = FormBorderStyle.FixedDialog;        

            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.tbxSQLQuery);
            this.Controls.Add(this.pnlParametersDescription);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.btnClearText);
            this.Name = "QuerySQLForm";
            this.Text = "Query SQL";
            this.pnlParametersDescription.ResumeLayout(false);
            this.pnlParametersDescription.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }


        #endregion
    }
}
