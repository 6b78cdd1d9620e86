/*
 * A lookup control made of a read-only text box and a magnifier button; tapping either reloads the
 * assigned CTList and shows it in a modal FormComboPickerList popup. Assigning CTList builds that
 * popup once, adding the list, a cancel button, a coloured strip and a title, and lays them out
 * using the shared CT_Application size factors. A MouseUp on the list after a row is selected
 * copies the row into the text box, Value and ResultColumn, then closes the popup with OK. The
 * cancel button, or the popup losing focus unless DisableDeactive is set, closes it with Cancel.
 * TitleText and DisableCTListClick are read while the popup is built, so set them before assigning
 * CTList.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using CylaLia.Controls.Datasources;
using CylaLia.WebAPI.Model.UI.AppDescription;
using OpenNETCF.IoC;
using Resco.Controls.CommonControls;
using Resco.Controls.OutlookControls;
using Alignment = Resco.Controls.OutlookControls.Alignment;

namespace CylaLia.Controls
{
    public class CTComboPicker:UserControl
    {
        /// <summary>
        /// Read once when the type is first used; it can be null here, and the layout code then
        /// creates and registers a default under the same key.
        /// </summary>
        private static CT_Application ctApp = RootWorkItem.Items.Get<CT_Application>("App:description");
        public TouchTextBox TextBox;
        protected ImageButton buttonCancel = new ImageButton();
        protected ImageButton imageButton;
        protected PictureBox icon = new PictureBox();
        protected TransparentLabel title = new TransparentLabel();
        protected FormComboPickerList formComboPickerList;
        private System.ComponentModel.IContainer components;
        public  bool DisableDeactive { get; set; }
        public bool DisableCTListClick { get; set; }

        private CTList _CTList { get; set; }
        /// <summary>
        /// The setter builds the popup only on the first assignment; later assignments store the
        /// list without adding it to the popup.
        /// </summary>
        public CTList CTList
        {
            get { return _CTList; }
            set
            {
                _CTList = value;
                PreparingSelectionForm();
            }
        }
        private string _value { get; set; }

        /// <summary>
        /// The getter never returns null: an unset value reads as an empty string.
        /// </summary>
        public string Value
        {
            get { if (_value != null)
                return _value;
                return "";
            }
            set { _value = value; }
        }
        public string TitleText
        {
            get { return title.Text; }
            set { title.Text = value; }
        }

        public FormComboPickerList FormComboPickerList
        {
            get { return formComboPickerList; }
        }
        /// <summary>
        /// Maps each column alias of the last selected row to its value; it is cleared and refilled
        /// on every selection.
        /// </summary>
        protected Dictionary<string, string> _resultColumn; 
        public Dictionary<string,string> ResultColumn
        {
            get { return _resultColumn; }
        }
        
        /// <summary>
        /// Constructor  part CTComboPicker
        /// </summary>
        public CTComboPicker()
        {
            InitializeComponent();
            InitValue();
            Init();
        }

        /// <summary>
        /// The title field has a field initializer, so the text can be set before
        /// InitializeComponent runs.
        /// </summary>
        public CTComboPicker(string titleText )
        {
            TitleText = titleText;
            InitializeComponent();
            InitValue();
            Init();
        }
        
        /// <summary>
        /// Builds the visible part of the control; the cancel button, icon and title are only
        /// configured here and go into the popup when CTList is assigned.
        /// </summary>
        private void Init()
        {
            BorderStyle = BorderStyle.FixedSingle;
            TextBox = new TouchTextBox();
            TextBox.Location = new Point(0, 0);
            // Both the text box and the magnifier button open the picker through the same handler.
            TextBox.Click += _imageButton_Click;
            TextBox.ReadOnly = true;
            TextBox.Text = "";
            TextBox.BorderStyle = Resco.Controls.RescoBorderStyle.None;
            imageButton = new ImageButton();
            imageButton.ButtonStyle = ImageButton.ButtonType.Push;
            imageButton.AutoTransparent = false;
            imageButton.ImageDefault = Properties.Resources.magnifier_icon;
            imageButton.ImagePressed = Properties.Resources.magnifier_icon_down;
            imageButton.ImageAlignment = Alignment.MiddleCenter;
            // This position is provisional; OnResize moves and resizes the button whenever the
            // control's size changes.
            imageButton.Location = new Point(Width-20,0);
            imageButton.Click += _imageButton_Click;
            // Replaces the PictureBox created by the field initializer.
            icon = new PictureBox();
            icon.BackColor = Color.FromArgb(168,178,186);
            title.AutoSize = true;
            title.BackColor = Color.FromArgb(168, 178, 186);
            title.ForeColor = Color.White;
            buttonCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            buttonCancel.BackColor = System.Drawing.Color.Transparent;
            buttonCancel.Font = new Font("Tahoma", 9F, FontStyle.Regular);
            buttonCancel.Location = new Point(0, 231);
            buttonCancel.Name = "ibtnSave";
            buttonCancel.PressedBackColor = System.Drawing.Color.PowderBlue;
            buttonCancel.PressedBorderColor = System.Drawing.Color.SteelBlue;
            buttonCancel.Size = new Size(104, 50);
            buttonCancel.TabIndex = 17;
            buttonCancel.Text = CylaLia.Tools.CF.Translator.CurrentTranslator.Translate("Cancel");
            buttonCancel.VistaButtonInflate = new Size(-4, -4);
            // The handler name suggests saving, but it only closes the popup with Cancel.
            buttonCancel.Click += new EventHandler(this.ibtnSave_Click);
            buttonCancel.ButtonStyle = ImageButton.ButtonType.Raise;
            buttonCancel.GradientColors.EndColor = System.Drawing.Color.LightGray;
            buttonCancel.GradientColors.StartColor = System.Drawing.Color.LightGray;
            buttonCancel.GradientColorsPressed.EndColor = System.Drawing.Color.DarkGray;
            buttonCancel.GradientColorsPressed.StartColor = System.Drawing.Color.DarkGray;
            Controls.Add(TextBox);
            Controls.Add(imageButton);
        }
        private void InitValue()
        {
            _resultColumn=new Dictionary<string, string>();
        }

        /// <summary>
        /// The null check guards the construction, so the popup and its event hooks are created
        /// once per picker.
        /// </summary>
        private void PreparingSelectionForm()
        {
            if (formComboPickerList == null)
            {
                formComboPickerList = new FormComboPickerList();
                formComboPickerList.Deactivate += _clickDeactive;
                formComboPickerList.Controls.Add(CTList);
                formComboPickerList.Controls.Add(buttonCancel);
                formComboPickerList.Controls.Add(icon);
                formComboPickerList.Controls.Add(title);
                // Needs at least one open form, because the popup is placed at the location of the
                // first one.
                formComboPickerList.Location = Application.OpenForms[0].Location;
                icon.Location = new Point(0, 0);
                // With DisableCTListClick set, no selection handler is attached, so the popup can
                // close only through cancel or deactivation.
                if(!DisableCTListClick)
                    CTList.MouseUp += _clickSelect;
                PreparingSizeAndLocationControl();
            }
        }
        /// <summary>
        /// Stacks the strip, list and cancel button from top to bottom. Example with both factors
        /// at 2 and a title: the title is 40 px high, the margin is 10, so the strip is 50 px; the
        /// list starts at y = 50 and is the form height minus 50 minus 72; the 72 px cancel button
        /// sits directly below it.
        /// </summary>
        protected virtual void PreparingSizeAndLocationControl()
        {
                // If no application description was registered, a default with both factors at 2
                // is created and registered so that other pickers reuse it.
                if (ctApp == null)
                {
                    ctApp = new CT_Application
                    {
                        WidthFactor = 2,
                        HeightFactor = 2
                    };
                    RootWorkItem.Items.Add(ctApp, "App:description");
                }
                // Without a title, the strip height comes from this value plus the title label's
                // own height.
                int rozmiar_title_height = (int) (20*ctApp.HeightFactor);
                if (!String.IsNullOrEmpty(title.Text))
                {
                    title.Size = new Size(formComboPickerList.Size.Width, (int) (20*ctApp.HeightFactor));
                    title.Font = new Font("Arial", (int) (12*ctApp.HeightFactor), FontStyle.Bold);
                    title.Location = new Point((int) (5*ctApp.HeightFactor), (int) (5*ctApp.WidthFactor));
                    title.BringToFront();
                    // With a title, the value becomes a small margin added to the title height
                    // instead of a full band.
                    rozmiar_title_height = (int) (5*ctApp.WidthFactor);
                }
                icon.Size = new Size(formComboPickerList.Size.Width, rozmiar_title_height + title.Size.Height);

                CTList.Location = new Point(0, (icon.Size.Height));
                // The list takes all the height left between the strip and the cancel button,
                // which is 36 times HeightFactor.
                CTList.Size = new Size(formComboPickerList.Size.Width,
                    formComboPickerList.Size.Height - icon.Size.Height - (int) (36*ctApp.HeightFactor));

                buttonCancel.Size = new Size(formComboPickerList.Size.Width, (int)(36*ctApp.HeightFactor));
                buttonCancel.Location = new Point(0, (icon.Size.Height + CTList.Size.Height));
        }
        private void ibtnSave_Click(object sender, EventArgs e)
        {
            // Setting DialogResult on a modal form closes it, and ShowDialog returns this value.
            formComboPickerList.DialogResult = DialogResult.Cancel;
        }
        private void _imageButton_Click(object sender, EventArgs e)
        {
            // CTList must already be assigned; reloading before each show refreshes the rows every
            // time the picker opens.
            CTList.Reload();
            formComboPickerList.ShowDialog();
        }
        private void _clickDeactive(object sender, EventArgs e)
        {
            // Pickers that set DisableDeactive stay open when another window takes focus.
            if(!DisableDeactive)
                formComboPickerList.DialogResult = DialogResult.Cancel;
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            // Leaves 25 px on the right for the button, which is 20 px wide with a 2 px margin.
            if (TextBox != null)
                TextBox.Size = new Size(this.Width -25, this.Height);
            if(imageButton != null)
            {
                imageButton.Location = new Point(Width - 22, 2);
                imageButton.Size = new Size(20,Height -4);
            }
        }

        private void _clickSelect(object sender, EventArgs e)
        {
            var ctList = sender as CTList;
            // Acts only when the list reports a selected value, so a MouseUp without a selection
            // leaves the popup open.
            if (sender != null && ctList.StatusSelectedValue == true)
            {
                // The first visible column supplies the text shown in the box.
                DisplayColumn obj = ctList.Columns.FirstOrDefault(pr => pr.Visible == true);
                TextBox.Text = ctList.GetValue(obj.Alias);
                Value   = ctList.Value;
                _resultColumn.Clear();
                foreach (DisplayColumn column in ctList.Columns)
                {
                    // Column aliases must be unique, because Dictionary.Add throws on a duplicate
                    // key.
                    _resultColumn.Add(column.Alias, ctList.GetValue(column.Alias));
                }
                // Resetting the flag makes the next MouseUp wait for a new selection.
                ctList.StatusSelectedValue = false;
                    // Closes the popup with OK; callers read Value or ResultColumn afterwards.
                    formComboPickerList.DialogResult = DialogResult.OK;
                }
        }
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
            this.SuspendLayout();
            // 
            // CTComboPicker
            // 
            this.Name = "CTComboPicker";
            this.ResumeLayout(false);

        }

        #endregion
    }
}
