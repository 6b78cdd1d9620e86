/*
 * Settings panel for a Radwag scale reached over TCP. Two designer text boxes hold the address and
 * port, and an image button added in the constructor takes a test reading. InitControl fills the
 * boxes from a settings dictionary, and ScaleConfiguration returns their raw text under the two
 * Key constants. The test click hands that dictionary to ScaleFactory and raises TestReading with
 * the reading.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Resco.Controls.OutlookControls;
using Resco.Controls;
using CylaLia.Scales.Events;

namespace CylaLia.Scales.Radwag.Settings
{
    public partial class TcpScaleSettings : UserControl, IScaleSettingsControl
    {
        /// <summary>
        /// Keys shared with ScaleFactory, which reads the same names from app settings when it gets
        /// no dictionary. Changing the text stops lookups of values already stored.
        /// </summary>
        public const string KeyScaleIPPort = "scaleIPPort";
        public const string KeyScaleIPAddress = "scaleIPAddress";

        private ImageButton btnTest = new ImageButton();
        /// <summary>
        /// Raised with the scale as sender after a successful test reading.
        /// </summary>
        public event EventHandler<ScaleReadingEventArgs> TestReading;

        /// <summary>
        /// Places the image button at (9, 57), the spot of the designer's hidden Test button, and
        /// wires it to the same btnTest_Click handler.
        /// </summary>
        public TcpScaleSettings()
        {
            InitializeComponent();
            ImageList btnImgList = new ImageList();
            btnImgList.ImageSize = new System.Drawing.Size(36, 36);
            btnImgList.Images.Add(Properties.Resources.scale);
            btnImgList.Images.Add(Properties.Resources.scale_grey);
            this.btnTest.ImageList = btnImgList;
            this.btnTest.ImageIndexDefault = 0;
            this.btnTest.ImageIndexPressed = 1;            
            this.btnTest.Location = new System.Drawing.Point(9, 57);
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
            this.btnTest.Click += new EventHandler(btnTest_Click);
            Controls.Add(btnTest);
        }


        #region IScaleSettingsControl Members

        public void InitControl(Dictionary<string, string> settings)
        {
            // Both values come through the dictionary indexer, so a missing key throws
            // KeyNotFoundException. The port is read and assigned first, so a missing address key
            // throws after the port box has already changed.
            this.tbxPort.Text = settings[KeyScaleIPPort];
            this.tbxTcpAddress.Text = settings[KeyScaleIPAddress];
        }

        /// <summary>
        /// Copies the text exactly as typed, with no parsing or trimming, so an empty box becomes
        /// an empty string value.
        /// </summary>
        public Dictionary<string, string> ScaleConfiguration()
        {
            Dictionary<string, string> config = new Dictionary<string,string>();
            config[KeyScaleIPAddress] = this.tbxTcpAddress.Text;
            config[KeyScaleIPPort] = this.tbxPort.Text;
            return config;
        }

        /// <summary>
        /// Passing a settings dictionary makes ScaleFactory build a new scale from the boxes
        /// instead of returning a registered one. Exceptions from building or reading are logged to
        /// the "scale" logger and not rethrown.
        /// </summary>
        void btnTest_Click(object sender, EventArgs e)
        {
            try
            {
                if (ValidateConfiguration())
                {
                    var scale = ScaleFactory.GetScale(SupportedScales.Radwag, ConnectionInterface.Tcp, ScaleConfiguration());
                    var reading = scale.GetStableWeight();
                    OnTestReading(scale, new ScaleReadingEventArgs() { ScaleReading = reading });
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

        #endregion

        #region IScaleSettingsControl Members


        /// <summary>
        /// Builds a fresh dictionary through ScaleConfiguration and checks that both keys are in
        /// it.
        /// </summary>
        public bool ValidateConfiguration()
        {
            var config = ScaleConfiguration();
            if (!config.ContainsKey(KeyScaleIPAddress) || !config.ContainsKey(KeyScaleIPPort))
            {
                return false;
            }
            return true;
        }

        #endregion

        #region IScaleSettingsControl Members

        private List<string> _keys;

        /// <summary>
        /// Filled on first read and then returned as the same list instance, in address-then-port
        /// order.
        /// </summary>
        public List<string> SettingsKeys
        {
            get 
            {
                if (_keys == null)
                {
                    _keys = new List<string>();
                    _keys.Add(KeyScaleIPAddress);
                    _keys.Add(KeyScaleIPPort);
                }
                return _keys;
            }
        }

        public ConnectionInterface ConnectionInterface
        {
            get { return ConnectionInterface.Tcp; }
        }

        #endregion
    }
}
