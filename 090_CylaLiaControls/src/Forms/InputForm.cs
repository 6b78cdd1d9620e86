/*
 * Collects one text value per BusinessProperty and lets the user confirm with OK or dismiss with
 * Cancel, both drawn as image buttons. The constructor reads the width and height factors from the
 * application description and places both buttons. The caller fills InputFieldsKeys, calls
 * AddInputFields to create a label and text box for each property, shows the form, then reads
 * GetInputValues. A Closing handler cancels any close other than Cancel while a field is still
 * empty.
 */
using Resco.Controls.OutlookControls;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Resco.Controls.MessageBox;
using System.ComponentModel;
using System.Drawing;
using OpenNETCF.IoC;
using CylaLia.WebAPI.Model.UI.AppDescription;
using CylaLia.WebAPI.Model.BusinessItem;
using System.Linq;

namespace CylaLia.Controls.Forms
{
    public partial class InputForm : Form
    {
        /// <summary>
        /// Default of 1 until InitUI replaces it with the application factor.
        /// </summary>
        double widthScaleFactor = 1;
        double heightScaleFactor = 1;
        List<BusinessProperty> _inputFieldsKeys;

        public InputForm()
        {
            InitializeComponent();
            InitUI();
        }

        private void InitUI()
        {
            var ctApp = RootWorkItem.Items.Get<CT_Application>("App:description");

            widthScaleFactor = ctApp.WidthFactor;
            heightScaleFactor = ctApp.HeightFactor;

            this.Closing += new CancelEventHandler(InputForm_Closing);
            // The buttons are placed at y 272*heightScaleFactor; at factor 1 they span 272 to 308,
            // inside the 320-high form.
            this.Size = new Size(240, 320);
            this.SuspendLayout();
            ImageButton btOk = new ImageButton();
            ImageButton btCancel = new ImageButton();
            // 
            // btOk
            // 
            btOk.Size = new System.Drawing.Size((int)(36 * widthScaleFactor), (int)(36 * heightScaleFactor));
            // OK sits at the left edge and Cancel at x 192; at factor 1 Cancel ends at 228 of the
            // 240-pixel width.
            btOk.Location = new System.Drawing.Point((int)(12 * widthScaleFactor), (int)(272 * heightScaleFactor));
            btOk.ImageDefault = Properties.Resources.accept;
            btOk.ImagePressed = Properties.Resources.accept_grey;
            btOk.BorderColor = System.Drawing.Color.Transparent;
            btOk.PressedBorderColor = System.Drawing.Color.Transparent;
            btOk.FocusedBorderColor = System.Drawing.Color.Transparent;
            // Anchoring to the left, right and bottom makes the button stretch horizontally and
            // stay at the bottom when the form resizes.
            btOk.Anchor = AnchorStyles.Right | AnchorStyles.Left | AnchorStyles.Bottom;
            btOk.StretchImage = true;
            btOk.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btCancel
            // 
            btCancel.Size = new System.Drawing.Size((int)(36 * widthScaleFactor), (int)(36 * heightScaleFactor));
            btCancel.Location = new System.Drawing.Point((int)(192 * widthScaleFactor), (int)(272 * heightScaleFactor));
            btCancel.ImageDefault = Properties.Resources.cancel;
            btCancel.ImagePressed = Properties.Resources.cancel_down;
            btCancel.BorderColor = System.Drawing.Color.Transparent;
            btCancel.PressedBorderColor = System.Drawing.Color.Transparent;
            btCancel.FocusedBorderColor = System.Drawing.Color.Transparent;
            btCancel.Anchor = AnchorStyles.Right | AnchorStyles.Left | AnchorStyles.Bottom;
            btCancel.StretchImage = true;
            btCancel.Click += new System.EventHandler(this.btnCancel_Click);

            this.Controls.Add(btOk);
            this.Controls.Add(btCancel);
        }

        void InputForm_Closing(object sender, CancelEventArgs e)
        {
            // Only Cancel skips validation; OK or any other close goes through the empty-field
            // check.
            if (DialogResult == System.Windows.Forms.DialogResult.Cancel)
                return;

            // With no fields there are no values, so the count is 0 and the form closes.
            int emptyFieldsCount = GetInputValues().Values.Count( v => v.Length == 0);

            if (emptyFieldsCount > 0)
            {
                // Keeps the form open so the user can fill in the remaining fields.
                e.Cancel = true;
                MessageBoxEx.Show("Pola muszą być wypełnione");
            }
        }
      

       

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // On a modal form, assigning DialogResult closes it, which raises Closing.
            DialogResult = System.Windows.Forms.DialogResult.Cancel;
        }

        
        private void btnOK_Click(object sender, EventArgs e)
        {
            DialogResult = System.Windows.Forms.DialogResult.OK;
        }

        /// <summary>
        /// Created lazily so callers can add properties without ever getting null.
        /// </summary>
        public List<BusinessProperty> InputFieldsKeys
        {
            get
            {
                if (_inputFieldsKeys == null)
                {
                    _inputFieldsKeys = new List<BusinessProperty>();
                }
                return _inputFieldsKeys;
            }
        }

        /// <summary>
        /// Rows start at 20*widthScaleFactor and move down by 25*heightScaleFactor; at factor 1
        /// they sit at 20, 45 and 70. The label goes at x 5 and the text box at x 120. Each call
        /// adds another full set of controls.
        /// </summary>
        public void AddInputFields()
        {
            int top = (int)(20 * widthScaleFactor);
            foreach (var key in InputFieldsKeys)
            {
                var label = new Label();
                label.Size = new Size((int)(100 * widthScaleFactor), (int)(20 * heightScaleFactor));
                label.Location = new Point((int)(5 * widthScaleFactor), (int)(top));
                label.Text = key.Name;
                label.Anchor = AnchorStyles.Right | AnchorStyles.Left | AnchorStyles.Top;

                var textBox = new TextBox();
                textBox.Size = new Size((int)(100 * widthScaleFactor), (int)(20 * heightScaleFactor));
                textBox.Location = new Point((int)(120 * widthScaleFactor), (int)(top));
                textBox.Text = "";
                // The text box name is what GetInputValues matches against the property names.
                textBox.Name = key.Name;
                textBox.Anchor = AnchorStyles.Right | AnchorStyles.Left | AnchorStyles.Top;


                top += (int)(25 * heightScaleFactor);

                this.Controls.Add(label);
                this.Controls.Add(textBox);
            }

        }
        /// <summary>
        /// Scans only top-level controls and keeps those whose Name matches a property name
        /// case-insensitively; the labels and buttons get no such name here. The key uses the
        /// control's own casing, and a later control with the same name overwrites an earlier one.
        /// </summary>
        public Dictionary<string, string> GetInputValues()
            {
                Dictionary<string, string> retVal = new Dictionary<string, string>();
                for (int i = 0; i < this.Controls.Count; i++)
                {
                    Control ctrl = Controls[i];

                    if (InputFieldsKeys.Count(prop => prop.Name.Equals(ctrl.Name, StringComparison.InvariantCultureIgnoreCase))>0)
                    {
                        retVal[ctrl.Name] = ctrl.Text;
                    }

                }
                return retVal;
            }

       
    }
}
