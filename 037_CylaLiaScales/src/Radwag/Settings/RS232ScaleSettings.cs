/*
 * Builds, in code, a settings panel for a serial-connected Radwag scale. It has five combo lists
 * for port, baud rate, stop bits, data bits and parity, plus an image button that takes one test
 * reading. Each list comes from its own builder, and all of them share the template pair made by
 * GetComboTemplates. InitControl selects stored values by their text, ScaleConfiguration turns the
 * current selections back into a dictionary under the Key constants, and the test button passes
 * that dictionary to ScaleFactory and raises TestReading with the result. InitControl,
 * ScaleConfiguration and the test button all read the combo fields, and only LoadControls sets
 * them, from the constructor.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Resco.Controls.AdvancedComboBox;
using Resco.Controls.OutlookControls;
using Resco.Controls;
using System.IO.Ports;
using CylaLia.Scales.Events;

namespace CylaLia.Scales.Radwag.Settings
{
    public partial class RS232ScaleSettings : UserControl, IScaleSettingsControl
    {
        /// <summary>
        /// These strings are the dictionary keys shared with ScaleFactory, which reads the same
        /// names from a settings dictionary or from app settings. Changing the text of any key
        /// stops lookups of values already stored under the old text.
        /// </summary>
        public const string KeyScaleComPort = "scaleComPort";
        public const string KeyScaleBaudRate = "scaleBaundRate";
        public const string KeyScaleParity = "scaleParity";
        public const string KeyScaleStopBits = "scaleStopBits";
        public const string KeyScaleDataBits = "scaleDataBits";
        
        /// <summary>
        /// Created here rather than in the designer; LoadControls gives it images, position and its
        /// click handler.
        /// </summary>
        private ImageButton btnTest = new ImageButton();
        /// <summary>
        /// The combo fields stay null until LoadControls runs in the constructor.
        /// </summary>
        private AdvancedComboBox _cbPorts;
        private AdvancedComboBox _cbRate;
        private AdvancedComboBox _cbStopBits;
        private AdvancedComboBox _cbDataBits;
        private AdvancedComboBox _cbParity;

        /// <summary>
        /// Raised with the scale as sender after a test reading succeeds. It is not raised when
        /// validation fails or when building the scale or reading from it throws.
        /// </summary>
        public event EventHandler<ScaleReadingEventArgs> TestReading;

        /// <summary>
        /// Height is set after both steps and replaces the 190 set in InitializeComponent with 200.
        /// That leaves room for the test button at y 150, which is 36 high and so ends at 186.
        /// </summary>
        public RS232ScaleSettings()
        {
            InitializeComponent();
            LoadControls();
            Height = 200;
        }

        /// <summary>
        /// Lays out rows 30 pixels apart, with labels at x 6 and y 4, 34, 64, 94 and 124, and each
        /// combo at x 113 level with its label. The combos are added after all the labels, and the
        /// test button goes below the last row.
        /// </summary>
        private void LoadControls()
        {
            Label lblComPort = new Label();
            lblComPort.Text = "COM Port:";
            lblComPort.Bounds = new System.Drawing.Rectangle(6, 4, 100, 19);
            Controls.Add(lblComPort);

            this._cbPorts = GetCBPorts();

            Label lblBaudRate = new Label();
            lblBaudRate.Text = "Baud rate:"; ;
            lblBaudRate.Bounds = new System.Drawing.Rectangle(6, 34, 100, 19);
            Controls.Add(lblBaudRate);


            this._cbRate = GetCBRate();

            Label lblStopBits = new Label();
            lblStopBits.Text = "Stop bits:";
            lblStopBits.Bounds = new System.Drawing.Rectangle(6, 64, 100, 19);
            Controls.Add(lblStopBits);


            this._cbStopBits = GetCBStopBits();

            Label lblDataBits = new Label();
            lblDataBits.Text = "Data bits:";
            lblDataBits.Bounds = new System.Drawing.Rectangle(6, 94, 100, 19);
            Controls.Add(lblDataBits);

            this._cbDataBits = GetCBDataBits();

            Label lblParity = new Label();
            lblParity.Text = "Parity:";
            lblParity.Bounds = new System.Drawing.Rectangle(6, 124, 100, 19);
            Controls.Add(lblParity);

            this._cbParity = GetCBParity();

            Controls.Add(_cbPorts);
            Controls.Add(_cbRate);
            Controls.Add(_cbStopBits);
            Controls.Add(_cbDataBits);
            Controls.Add(_cbParity);

            // Image 0 is shown normally and image 1 while pressed, as set by the two index
            // properties below.
            ImageList btnImgList = new ImageList();
            btnImgList.ImageSize = new System.Drawing.Size(36, 36);
            btnImgList.Images.Add(Properties.Resources.scale);
            btnImgList.Images.Add(Properties.Resources.scale_grey);
            this.btnTest.ImageList = btnImgList;
            this.btnTest.ImageIndexDefault = 0;
            this.btnTest.ImageIndexPressed = 1;            
            this.btnTest.Location = new System.Drawing.Point(9, 150);
            this.btnTest.Size = new System.Drawing.Size(36, 36);
            this.btnTest.BackColor = System.Drawing.Color.Transparent;
            this.btnTest.ButtonStyle = Resco.Controls.OutlookControls.ImageButton.ButtonType.Normal;
            this.btnTest.BorderColor = System.Drawing.Color.Transparent;
            this.btnTest.BorderStyle = Resco.Controls.RescoBorderStyle.None;
            this.btnTest.FocusedBorderColor = System.Drawing.Color.Transparent;
            this.btnTest.PressedBorderColor = System.Drawing.Color.Transparent;
            this.btnTest.AutoTransparent = false;
            this.btnTest.ImageAlignment = Resco.Controls.OutlookControls.Alignment.MiddleCenter;
            this.btnTest.AutoSize = false;
            this.btnTest.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnTest.MaxStretchImageSize = new System.Drawing.Size(110, 110);
            // A click runs a live test through btnTest_Click.
            this.btnTest.Click += new EventHandler(btnTest_Click);
            Controls.Add(btnTest);

        }

        #region ComboBoxes

        /// <summary>
        /// Lists the names SerialPort.GetPortNames returns, in that order, then the fixed entry
        /// "testcom", and selects the first entry.
        /// </summary>
        private AdvancedComboBox GetCBPorts()
        {
            AdvancedComboBox cb = new AdvancedComboBox();
            cb.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;            
            List<Resco.Controls.AdvancedComboBox.ItemTemplate> templates = GetComboTemplates("cbPorts");
            // Template 0 is plain and template 1 uses highlight colours. Index 1 is used for both
            // the selected item and the focused text box.
            cb.Templates.Add(templates[0]);
            cb.Templates.Add(templates[1]);
            cb.SelectedTemplateIndex = 1;
            cb.TextBoxFocusedTemplateIndex = 1;
            cb.AutoHideDropDownList = true;
            cb.TouchScrolling = true;
            string[] ports = SerialPort.GetPortNames();
            foreach (var port in ports)
            {
                cb.Items.Add(port);
            }
            cb.Items.Add("testcom");
            if (cb.Items.Count > 0)
            {
                cb.SelectedIndex = 0;
            }
            // x 113 plus width 134 gives 247, the control's designed width. The right anchor keeps
            // the combo's right edge following the control when it resizes.
            cb.Bounds = new System.Drawing.Rectangle(113, 1, 134, 25);
            return cb;
        }

        private AdvancedComboBox GetCBRate()
        {
            AdvancedComboBox cb = new AdvancedComboBox();
            cb.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            List<Resco.Controls.AdvancedComboBox.ItemTemplate> templates = GetComboTemplates("cbRate");
            cb.Templates.Add(templates[0]);
            cb.Templates.Add(templates[1]);
            cb.SelectedTemplateIndex = 1;
            cb.TextBoxFocusedTemplateIndex = 1;
            cb.AutoHideDropDownList = true;
            cb.TouchScrolling = true;
            // These values are stored as text, and ScaleFactory later reads them with int.Parse,
            // so each entry must stay a plain integer string.
            string[] baudRates = {"300", "600", "1200", "2400", "4800", "9600", "14400", "19200", "38400", "57600", "115200", "128000", "256000", "512000"};
            cb.Items.Clear();
            foreach (var baudRate in baudRates)
            {
                cb.Items.Add(baudRate);
            }
            // Index 4 is "4800" (300, 600, 1200, 2400, 4800). It stays the default until
            // InitControl selects a stored rate.
            cb.SelectedIndex = 4;
            
            // This list holds fourteen entries, and it is the only builder that sets a list
            // height.
            cb.ListHeight = 350; 
            cb.Bounds = new System.Drawing.Rectangle(113, 31, 134, 25);
            return cb;
        }

        private AdvancedComboBox GetCBStopBits()
        {
            AdvancedComboBox cb = new AdvancedComboBox();
            cb.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            List<Resco.Controls.AdvancedComboBox.ItemTemplate> templates = GetComboTemplates("cbStopBits");
            cb.Templates.Add(templates[0]);
            cb.Templates.Add(templates[1]);
            cb.SelectedTemplateIndex = 1;
            cb.TextBoxFocusedTemplateIndex = 1;
            cb.AutoHideDropDownList = true;
            cb.TouchScrolling = true;
            cb.Items.Clear();
            // The items are StopBits enum names ("One", "Two", "OnePointFive"). ScaleFactory turns
            // them back with Enum.Parse, so the text must stay an enum name. The list order
            // differs from the enum's own order.
            cb.Items.Add(StopBits.One.ToString());
            cb.Items.Add(StopBits.Two.ToString());
            cb.Items.Add(StopBits.OnePointFive.ToString());
            cb.SelectedIndex = 0;
            cb.Bounds = new System.Drawing.Rectangle(113, 61, 134, 25);
            return cb;
        }

        private AdvancedComboBox GetCBDataBits()
        {
            AdvancedComboBox cb = new AdvancedComboBox();
            cb.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            List<Resco.Controls.AdvancedComboBox.ItemTemplate> templates = GetComboTemplates("cbDataBits");
            cb.Templates.Add(templates[0]);
            cb.Templates.Add(templates[1]);
            cb.SelectedTemplateIndex = 1;
            cb.TextBoxFocusedTemplateIndex = 1;
            cb.AutoHideDropDownList = true;
            cb.TouchScrolling = true;

            cb.Items.Clear();
            // Offered as "8" then "7", with 8 selected by default. ScaleFactory parses the chosen
            // text with int.Parse.
            cb.Items.Add("8");
            cb.Items.Add("7");
            cb.SelectedIndex = 0;
            cb.Bounds = new System.Drawing.Rectangle(113, 91, 134, 25);
            return cb;
        }

        private AdvancedComboBox GetCBParity()
        {
            AdvancedComboBox cb = new AdvancedComboBox();
            cb.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            List<Resco.Controls.AdvancedComboBox.ItemTemplate> templates = GetComboTemplates("cbParity");
            cb.Templates.Add(templates[0]);
            cb.Templates.Add(templates[1]);
            cb.SelectedTemplateIndex = 1;
            cb.TextBoxFocusedTemplateIndex = 1;
            cb.AutoHideDropDownList = true;
            cb.TouchScrolling = true;

            cb.Items.Clear();
            // The Parity enum names go in the order None, Even, Mark, Odd, Space, and index 0
            // makes None the default. ScaleFactory parses the chosen name back into the enum.
            cb.Items.Add(Parity.None.ToString());
            cb.Items.Add(Parity.Even.ToString());
            cb.Items.Add(Parity.Mark.ToString());
            cb.Items.Add(Parity.Odd.ToString());
            cb.Items.Add(Parity.Space.ToString());
            cb.SelectedIndex = 0;
             cb.Bounds = new System.Drawing.Rectangle(113, 120, 134, 25);
            return cb;
        }


        #endregion

        /// <summary>
        /// Passing a settings dictionary makes ScaleFactory build a new scale from the current
        /// selections instead of returning a registered one. The using block disposes that scale
        /// after one GetStableWeight call. Any exception is logged to the "scale" logger and
        /// swallowed, so subscribers get no event and the user sees no error.
        /// </summary>
        void btnTest_Click(object sender, EventArgs e)
        {
            try
            {
                if (ValidateConfiguration())
                {
                    using (BaseScale scale = ScaleFactory.GetScale(SupportedScales.Radwag, ConnectionInterface.RS232, this.ScaleConfiguration()))
                    {
                        var reading = scale.GetStableWeight();
                        OnTestReading(scale, new ScaleReadingEventArgs() { ScaleReading = reading });
                    }
                }
            }
            catch (Exception ex)
            {
                NLog.Logger logger = NLog.LogManager.GetLogger("scale");
                logger.Error("test scale failed", ex);
            }
        }

        /// <summary>
        /// Checks for subscribers first, because invoking a null delegate would throw.
        /// </summary>
        protected void OnTestReading(object sender, ScaleReadingEventArgs e)
        {
            if (TestReading != null)
            {
                TestReading(sender, e);
            }
        }

        #region IScaleSettingsControl Members

        /// <summary>
        /// All five values are read with the dictionary indexer before any combo changes, so a
        /// missing key throws KeyNotFoundException and leaves the selections as they were. Each
        /// value is then matched by its text against the list items, so stored values must be in
        /// the same form the builders add, such as "9600", "One" or "None".
        /// </summary>
        public void InitControl(Dictionary<string, string> settings)
        {
            string scaleDataBits = settings[KeyScaleDataBits];
            string scaleBaundRate = settings[KeyScaleBaudRate];
            string scaleComPort = settings[KeyScaleComPort];
            string scaleParity = settings[KeyScaleParity];
            string scaleStopBits = settings[KeyScaleStopBits];
            this._cbDataBits.SelectedIndex = this._cbDataBits.Items.IndexOf(scaleDataBits);
            this._cbRate.SelectedIndex = this._cbRate.Items.IndexOf(scaleBaundRate);
            this._cbPorts.SelectedIndex = this._cbPorts.Items.IndexOf(scaleComPort);
            this._cbParity.SelectedIndex = this._cbParity.Items.IndexOf(scaleParity);
            this._cbStopBits.SelectedIndex = this._cbStopBits.Items.IndexOf(scaleStopBits);
        }

        /// <summary>
        /// Returns a new dictionary on each call, holding the five Key entries, each the ToString
        /// of the selected item. ValidateConfiguration looks only at the port selection, so
        /// InvalidScaleException is thrown only when no port is selected.
        /// </summary>
        public Dictionary<string, string> ScaleConfiguration()
        {
            if (!ValidateConfiguration())
            {
                throw new Exceptions.InvalidScaleException("Invalid configuration");            
            }
            Dictionary<string, string> scaleConfiguration = new Dictionary<string,string>();
            scaleConfiguration[KeyScaleBaudRate] = _cbRate.SelectedItem.ToString();
            scaleConfiguration[KeyScaleComPort] = _cbPorts.SelectedItem.ToString();
            scaleConfiguration[KeyScaleDataBits] = _cbDataBits.SelectedItem.ToString();
            scaleConfiguration[KeyScaleParity] = _cbParity.SelectedItem.ToString();
            scaleConfiguration[KeyScaleStopBits] = _cbStopBits.SelectedItem.ToString();

            return scaleConfiguration;
        }

        /// <summary>
        /// Only the port list is checked; each of the other four lists gets a selection from its
        /// builder.
        /// </summary>
        public bool ValidateConfiguration()
        {
            if(_cbPorts.SelectedItem == null)
            {
                return false;
            }
            return true;
        }

        #endregion

        /// <summary>
        /// Builds two new templates on each call, so every combo gets its own pair. Both hold one
        /// left-aligned text cell, 25 high, that shows the item's display text, and the second adds
        /// system highlight back and fore colours. Appending comboName to the names keeps the pairs
        /// of different combos apart.
        /// </summary>
        public List<Resco.Controls.AdvancedComboBox.ItemTemplate> GetComboTemplates(string comboName)
        {
            List<Resco.Controls.AdvancedComboBox.ItemTemplate> templates = new List<Resco.Controls.AdvancedComboBox.ItemTemplate>();

            //Template 1
            var cellTemplate1Template1 = new Resco.Controls.AdvancedComboBox.TextCell();
            cellTemplate1Template1.Alignment = Resco.Controls.AdvancedComboBox.Alignment.MiddleLeft;
            cellTemplate1Template1.AutoHeight = true;
            cellTemplate1Template1.CellSource.DisplayMember = true;
            cellTemplate1Template1.DesignName = "cell1" + comboName;
            cellTemplate1Template1.Location = new System.Drawing.Point(0, 0);
            cellTemplate1Template1.Size = new System.Drawing.Size(-1, 25);

            var template1 = new Resco.Controls.AdvancedComboBox.ItemTemplate();
            template1.CellTemplates.Add(cellTemplate1Template1);
            template1.Height = 25;
            template1.Name = "tmplate1" + comboName;

            //Template 2
            var cellTemplate2Template2 = new Resco.Controls.AdvancedComboBox.TextCell();
            cellTemplate2Template2.Alignment = Resco.Controls.AdvancedComboBox.Alignment.MiddleLeft;
            cellTemplate2Template2.AutoHeight = true;
            cellTemplate2Template2.CellSource.DisplayMember = true;
            cellTemplate2Template2.DesignName = "cell2" + comboName;
            cellTemplate2Template2.Location = new System.Drawing.Point(0, 0);
            cellTemplate2Template2.Size = new System.Drawing.Size(-1, 25);

            var template2 = new Resco.Controls.AdvancedComboBox.ItemTemplate();
            template2.BackColor = System.Drawing.SystemColors.Highlight;
            template2.CellTemplates.Add(cellTemplate2Template2);
            template2.ForeColor = System.Drawing.SystemColors.HighlightText;
            template2.Height = 25;
            template2.Name = "template2" + comboName;
            templates.Add(template1);
            templates.Add(template2);
            return templates;
        }

        #region IScaleSettingsControl Members


        /// <summary>
        /// Filled on the first read of SettingsKeys and reused after that.
        /// </summary>
        private List<string> _keys;

        /// <summary>
        /// Returns the same list instance every time, so a caller that changes the list changes
        /// what later callers see.
        /// </summary>
        public List<string> SettingsKeys
        {
            get 
            {
                if (_keys == null)
                {
                    _keys = new List<string>();
                    _keys.Add(KeyScaleBaudRate);
                    _keys.Add(KeyScaleComPort);
                    _keys.Add(KeyScaleDataBits);
                    _keys.Add(KeyScaleParity);
                    _keys.Add(KeyScaleStopBits);
                }
                return _keys;
            }
        }

        /// <summary>
        /// Fixed to RS232, the same interface that btnTest_Click passes to ScaleFactory.
        /// </summary>
        public ConnectionInterface ConnectionInterface
        {
            get { return ConnectionInterface.RS232; }
        }

        #endregion
    }
}
