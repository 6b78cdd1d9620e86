namespace CylaLia.Controls.Forms
{
    partial class CalculatorForm
    {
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
            this.btnClose = new System.Windows.Forms.Button();
            this.lblOperations = new System.Windows.Forms.Label();
            this.tbxDigits = new System.Windows.Forms.TextBox();
            this.btnCopyTo = new System.Windows.Forms.Button();
            this.btnDot = new System.Windows.Forms.Button();
            this.btnOne = new System.Windows.Forms.Button();
            this.btnFour = new System.Windows.Forms.Button();
            this.btnSeven = new System.Windows.Forms.Button();
            this.btnEight = new System.Windows.Forms.Button();
            this.btnFive = new System.Windows.Forms.Button();
            this.btnTwo = new System.Windows.Forms.Button();
            this.btnZero = new System.Windows.Forms.Button();
            this.btnNine = new System.Windows.Forms.Button();
            this.btnSix = new System.Windows.Forms.Button();
            this.btnThree = new System.Windows.Forms.Button();
            this.btnResult = new System.Windows.Forms.Button();
            this.btnSubstract = new System.Windows.Forms.Button();
            this.btnDivide = new System.Windows.Forms.Button();
            this.btnMultiply = new System.Windows.Forms.Button();
            this.btnAdd = new System.Windows.Forms.Button();
            this.btnClear = new System.Windows.Forms.Button();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tbpCalculator = new System.Windows.Forms.TabPage();
            this.tbpUnitCalculator = new System.Windows.Forms.TabPage();
            this.button1 = new System.Windows.Forms.Button();
            this.button2 = new System.Windows.Forms.Button();
            this.btnUnitRecalculate = new System.Windows.Forms.Button();
            this.cmbUnitTo = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.cmbUnitFrom = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.tbxUomConverterQty = new System.Windows.Forms.TextBox();
            this.lblUomConverterResult = new System.Windows.Forms.Label();
            this.tabControl1.SuspendLayout();
            this.tbpCalculator.SuspendLayout();
            this.tbpUnitCalculator.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnClose
            // 
            this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnClose.Location = new System.Drawing.Point(58, 217);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(51, 32);
            this.btnClose.TabIndex = 0;
            this.btnClose.Text = "Close";
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // lblOperations
            // 
            this.lblOperations.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblOperations.Location = new System.Drawing.Point(0, 0);
            this.lblOperations.Name = "lblOperations";
            this.lblOperations.Size = new System.Drawing.Size(166, 20);
            this.lblOperations.TabIndex = 11;
            this.lblOperations.TextAlign = System.Drawing.ContentAlignment.TopRight;
            this.lblOperations.Click += new System.EventHandler(this.lblOperations_Click);
            // 
            // tbxDigits
            // 
            this.tbxDigits.Dock = System.Windows.Forms.DockStyle.Top;
            this.tbxDigits.Location = new System.Drawing.Point(0, 20);
            this.tbxDigits.Name = "tbxDigits";
            this.tbxDigits.Size = new System.Drawing.Size(166, 20);
            this.tbxDigits.TabIndex = 2;
            this.tbxDigits.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tbxDigits_KeyDown);
            this.tbxDigits.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbxDigits_KeyPress);
            // 
            // btnCopyTo
            // 
            this.btnCopyTo.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnCopyTo.Location = new System.Drawing.Point(5, 217);
            this.btnCopyTo.Name = "btnCopyTo";
            this.btnCopyTo.Size = new System.Drawing.Size(51, 32);
            this.btnCopyTo.TabIndex = 3;
            this.btnCopyTo.Text = "Copy";
            // 
            // btnDot
            // 
            this.btnDot.Location = new System.Drawing.Point(5, 167);
            this.btnDot.Name = "btnDot";
            this.btnDot.Size = new System.Drawing.Size(35, 35);
            this.btnDot.TabIndex = 4;
            this.btnDot.Text = ".";
            this.btnDot.Click += new System.EventHandler(this.btn_Click);
            // 
            // btnOne
            // 
            this.btnOne.Location = new System.Drawing.Point(5, 126);
            this.btnOne.Name = "btnOne";
            this.btnOne.Size = new System.Drawing.Size(35, 35);
            this.btnOne.TabIndex = 5;
            this.btnOne.Text = "1";
            this.btnOne.Click += new System.EventHandler(this.btn_Click);
            // 
            // btnFour
            // 
            this.btnFour.Location = new System.Drawing.Point(5, 85);
            this.btnFour.Name = "btnFour";
            this.btnFour.Size = new System.Drawing.Size(35, 35);
            this.btnFour.TabIndex = 6;
            this.btnFour.Text = "4";
            this.btnFour.Click += new System.EventHandler(this.btn_Click);
            // 
            // btnSeven
            // 
            this.btnSeven.Location = new System.Drawing.Point(5, 44);
            this.btnSeven.Name = "btnSeven";
            this.btnSeven.Size = new System.Drawing.Size(35, 35);
            this.btnSeven.TabIndex = 7;
            this.btnSeven.Text = "7";
            this.btnSeven.Click += new System.EventHandler(this.btn_Click);
            // 
            // btnEight
            // 
            this.btnEight.Location = new System.Drawing.Point(46, 44);
            this.btnEight.Name = "btnEight";
            this.btnEight.Size = new System.Drawing.Size(35, 35);
            this.btnEight.TabIndex = 11;
            this.btnEight.Text = "8";
            this.btnEight.Click += new System.EventHandler(this.btn_Click);
            // 
            // btnFive
            // 
            this.btnFive.Location = new System.Drawing.Point(46, 85);
            this.btnFive.Name = "btnFive";
            this.btnFive.Size = new System.Drawing.Size(35, 35);
            this.btnFive.TabIndex = 10;
            this.btnFive.Text = "5";
            this.btnFive.Click += new System.EventHandler(this.btn_Click);
            // 
            // btnTwo
            // 
            this.btnTwo.Location = new System.Drawing.Point(46, 126);
            this.btnTwo.Name = "btnTwo";
            this.btnTwo.Size = new System.Drawing.Size(35, 35);
            this.btnTwo.TabIndex = 9;
            this.btnTwo.Text = "2";
            this.btnTwo.Click += new System.EventHandler(this.btn_Click);
            // 
            // btnZero
            // 
            this.btnZero.Location = new System.Drawing.Point(46, 167);
            this.btnZero.Name = "btnZero";
            this.btnZero.Size = new System.Drawing.Size(35, 35);
            this.btnZero.TabIndex = 8;
            this.btnZero.Text = "0";
            this.btnZero.Click += new System.EventHandler(this.btn_Click);
            // 
            // btnNine
            // 
            this.btnNine.Location = new System.Drawing.Point(87, 44);
            this.btnNine.Name = "btnNine";
            this.btnNine.Size = new System.Drawing.Size(35, 35);
            this.btnNine.TabIndex = 15;
            this.btnNine.Text = "9";
            this.btnNine.Click += new System.EventHandler(this.btn_Click);
            // 
            // btnSix
            // 
            this.btnSix.Location = new System.Drawing.Point(87, 85);
            this.btnSix.Name = "btnSix";
            this.btnSix.Size = new System.Drawing.Size(35, 35);
            this.btnSix.TabIndex = 14;
            this.btnSix.Text = "6";
            this.btnSix.Click += new System.EventHandler(this.btn_Click);
            // 
            // btnThree
            // 
            this.btnThree.Location = new System.Drawing.Point(87, 126);
            this.btnThree.Name = "btnThree";
            this.btnThree.Size = new System.Drawing.Size(35, 35);
            this.btnThree.TabIndex = 13;
            this.btnThree.Text = "3";
            this.btnThree.Click += new System.EventHandler(this.btn_Click);
            // 
            // btnResult
            // 
            this.btnResult.Location = new System.Drawing.Point(87, 167);
            this.btnResult.Name = "btnResult";
            this.btnResult.Size = new System.Drawing.Size(35, 35);
            this.btnResult.TabIndex = 12;
            this.btnResult.Text = "=";
            this.btnResult.Click += new System.EventHandler(this.btn_Click);
            // 
            // btnSubstract
            // 
            this.btnSubstract.Location = new System.Drawing.Point(127, 167);
            this.btnSubstract.Name = "btnSubstract";
            this.btnSubstract.Size = new System.Drawing.Size(35, 35);
            this.btnSubstract.TabIndex = 16;
            this.btnSubstract.Text = "-";
            this.btnSubstract.Click += new System.EventHandler(this.btn_Click);
            // 
            // btnDivide
            // 
            this.btnDivide.Location = new System.Drawing.Point(127, 44);
            this.btnDivide.Name = "btnDivide";
            this.btnDivide.Size = new System.Drawing.Size(35, 35);
            this.btnDivide.TabIndex = 17;
            this.btnDivide.Text = "/";
            this.btnDivide.Click += new System.EventHandler(this.btn_Click);
            // 
            // btnMultiply
            // 
            this.btnMultiply.Location = new System.Drawing.Point(127, 85);
            this.btnMultiply.Name = "btnMultiply";
            this.btnMultiply.Size = new System.Drawing.Size(35, 35);
            this.btnMultiply.TabIndex = 18;
            this.btnMultiply.Text = "x";
            this.btnMultiply.Click += new System.EventHandler(this.btn_Click);
            // 
            // btnAdd
            // 
            this.btnAdd.Location = new System.Drawing.Point(127, 126);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(35, 35);
            this.btnAdd.TabIndex = 19;
            this.btnAdd.Text = "+";
            this.btnAdd.Click += new System.EventHandler(this.btn_Click);
            // 
            // btnClear
            // 
            this.btnClear.Location = new System.Drawing.Point(111, 217);
            this.btnClear.Name = "btnClear";
            this.btnClear.Size = new System.Drawing.Size(51, 32);
            this.btnClear.TabIndex = 20;
            this.btnClear.Text = "C";
            this.btnClear.Click += new System.EventHandler(this.btnClear_Click);
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tbpCalculator);
            this.tabControl1.Controls.Add(this.tbpUnitCalculator);
            this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl1.Location = new System.Drawing.Point(0, 0);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(174, 281);
            this.tabControl1.TabIndex = 22;
            this.tabControl1.SelectedIndexChanged += new System.EventHandler(this.tabControl1_SelectedIndexChanged);
            // 
            // tbpCalculator
            // 
            this.tbpCalculator.Controls.Add(this.btnFive);
            this.tbpCalculator.Controls.Add(this.tbxDigits);
            this.tbpCalculator.Controls.Add(this.lblOperations);
            this.tbpCalculator.Controls.Add(this.btnClear);
            this.tbpCalculator.Controls.Add(this.btnClose);
            this.tbpCalculator.Controls.Add(this.btnAdd);
            this.tbpCalculator.Controls.Add(this.btnCopyTo);
            this.tbpCalculator.Controls.Add(this.btnMultiply);
            this.tbpCalculator.Controls.Add(this.btnDot);
            this.tbpCalculator.Controls.Add(this.btnDivide);
            this.tbpCalculator.Controls.Add(this.btnOne);
            this.tbpCalculator.Controls.Add(this.btnSubstract);
            this.tbpCalculator.Controls.Add(this.btnFour);
            this.tbpCalculator.Controls.Add(this.btnNine);
            this.tbpCalculator.Controls.Add(this.btnSeven);
            this.tbpCalculator.Controls.Add(this.btnSix);
            this.tbpCalculator.Controls.Add(this.btnZero);
            this.tbpCalculator.Controls.Add(this.btnThree);
            this.tbpCalculator.Controls.Add(this.btnTwo);
            this.tbpCalculator.Controls.Add(this.btnResult);
            this.tbpCalculator.Controls.Add(this.btnEight);
            this.tbpCalculator.Location = new System.Drawing.Point(4, 22);
            this.tbpCalculator.Name = "tbpCalculator";
            this.tbpCalculator.Size = new System.Drawing.Size(166, 255);
            this.tbpCalculator.TabIndex = 0;
            this.tbpCalculator.Text = "Calculator";
            // 
            // tbpUnitCalculator
            // 
            this.tbpUnitCalculator.Controls.Add(this.button1);
            this.tbpUnitCalculator.Controls.Add(this.button2);
            this.tbpUnitCalculator.Controls.Add(this.btnUnitRecalculate);
            this.tbpUnitCalculator.Controls.Add(this.cmbUnitTo);
            this.tbpUnitCalculator.Controls.Add(this.label2);
            this.tbpUnitCalculator.Controls.Add(this.cmbUnitFrom);
            this.tbpUnitCalculator.Controls.Add(this.label1);
            this.tbpUnitCalculator.Controls.Add(this.tbxUomConverterQty);
            this.tbpUnitCalculator.Controls.Add(this.lblUomConverterResult);
            this.tbpUnitCalculator.Location = new System.Drawing.Point(4, 22);
            this.tbpUnitCalculator.Name = "tbpUnitCalculator";
            this.tbpUnitCalculator.Size = new System.Drawing.Size(166, 255);
            this.tbpUnitCalculator.TabIndex = 1;
            this.tbpUnitCalculator.Text = "UoM Converter";
            this.tbpUnitCalculator.Click += new System.EventHandler(this.tbpUnitCalculator_Click);
            // 
            // button1
            // 
            this.button1.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.button1.Location = new System.Drawing.Point(60, 215);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(51, 32);
            this.button1.TabIndex = 10;
            this.button1.Text = "Close";
            // 
            // button2
            // 
            this.button2.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.button2.Location = new System.Drawing.Point(3, 215);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(51, 32);
            this.button2.TabIndex = 11;
            this.button2.Text = "Copy";
            // 
            // btnUnitRecalculate
            // 
            this.btnUnitRecalculate.Location = new System.Drawing.Point(3, 160);
            this.btnUnitRecalculate.Name = "btnUnitRecalculate";
            this.btnUnitRecalculate.Size = new System.Drawing.Size(160, 32);
            this.btnUnitRecalculate.TabIndex = 9;
            this.btnUnitRecalculate.Text = "Calculate";
            this.btnUnitRecalculate.Click += new System.EventHandler(this.btnUnitRecalculate_Click);
            // 
            // cmbUnitTo
            // 
            this.cmbUnitTo.Location = new System.Drawing.Point(3, 103);
            this.cmbUnitTo.Name = "cmbUnitTo";
            this.cmbUnitTo.Size = new System.Drawing.Size(160, 21);
            this.cmbUnitTo.TabIndex = 5;
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(8, 86);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(149, 13);
            this.label2.TabIndex = 6;
            this.label2.Text = "To";
            // 
            // cmbUnitFrom
            // 
            this.cmbUnitFrom.Location = new System.Drawing.Point(3, 57);
            this.cmbUnitFrom.Name = "cmbUnitFrom";
            this.cmbUnitFrom.Size = new System.Drawing.Size(160, 21);
            this.cmbUnitFrom.TabIndex = 3;
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(6, 40);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(151, 13);
            this.label1.TabIndex = 7;
            this.label1.Text = "From";
            // 
            // tbxUomConverterQty
            // 
            this.tbxUomConverterQty.Dock = System.Windows.Forms.DockStyle.Top;
            this.tbxUomConverterQty.Location = new System.Drawing.Point(0, 13);
            this.tbxUomConverterQty.Name = "tbxUomConverterQty";
            this.tbxUomConverterQty.Size = new System.Drawing.Size(166, 20);
            this.tbxUomConverterQty.TabIndex = 1;
            this.tbxUomConverterQty.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lblUomConverterResult
            // 
            this.lblUomConverterResult.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblUomConverterResult.Location = new System.Drawing.Point(0, 0);
            this.lblUomConverterResult.Name = "lblUomConverterResult";
            this.lblUomConverterResult.Size = new System.Drawing.Size(166, 13);
            this.lblUomConverterResult.TabIndex = 8;
            // 
            // CalculatorForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(174, 281);
            this.ControlBox = false;
            this.Controls.Add(this.tabControl1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MinimizeBox = false;
            this.Name = "CalculatorForm";
            this.Text = "CalculatorForm";
            this.Load += new System.EventHandler(this.CalculatorForm_Load);
            this.tabControl1.ResumeLayout(false);
            this.tbpCalculator.ResumeLayout(false);
            this.tbpUnitCalculator.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.Label lblOperations;
        private System.Windows.Forms.TextBox tbxDigits;
        private System.Windows.Forms.Button btnCopyTo;
        private System.Windows.Forms.Button btnDot;
        private System.Windows.Forms.Button btnOne;
        private System.Windows.Forms.Button btnFour;
        private System.Windows.Forms.Button btnSeven;
        private System.Windows.Forms.Button btnEight;
        private System.Windows.Forms.Button btnFive;
        private System.Windows.Forms.Button btnTwo;
        private System.Windows.Forms.Button btnZero;
        private System.Windows.Forms.Button btnNine;
        private System.Windows.Forms.Button btnSix;
        private System.Windows.Forms.Button btnThree;
        private System.Windows.Forms.Button btnResult;
        private System.Windows.Forms.Button btnSubstract;
        private System.Windows.Forms.Button btnDivide;
        private System.Windows.Forms.Button btnMultiply;
        private System.Windows.Forms.Button btnAdd;
        private System.Windows.Forms.Button btnClear;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tbpCalculator;
        private System.Windows.Forms.TabPage tbpUnitCalculator;
        private System.Windows.Forms.ComboBox cmbUnitTo;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox cmbUnitFrom;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox tbxUomConverterQty;
        private System.Windows.Forms.Label lblUomConverterResult;
        private System.Windows.Forms.Button btnUnitRecalculate;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Button button2;
    }
}
