/*
 * Shows a borderless, top-most login dialog that signs a user in with typed credentials or a
 * scanned barcode. The constructor builds a fixed 240x320 layout, scales it to the screen and
 * fills in the user name of a user who is already registered. Pressing OK, pressing Enter in
 * either text box or scanning a barcode all lead to DoAuthentication. DoAuthentication validates
 * the input, asks the shared server connection to identify the terminal and user, shows license
 * warnings and sets DialogResult to OK. In Confirmation mode no token is required and the
 * registered session services are left untouched. The settings and company buttons open other
 * dialogs and then refresh the server and company labels.
 */
using CylaLia.Connection;
using CylaLia.Controls.Tools;
using CylaLia.ProcessForce.WorkRegistration.Data.Configurations;
using CylaLia.Scanner;
using CylaLia.Scanner.USBKeyboardEmulation;
using CylaLia.Tools.CF;
using CylaLia.Tools.Config;
using CylaLia.Tools.Desktop;
using NLog;
using OpenNETCF.IoC;
using Resco.Controls.CommonControls;
using Resco.Controls.MessageBox;
using Resco.Controls.OutlookControls;
using Alignment = Resco.Controls.CommonControls.Alignment;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace CylaLia.Controls.Forms
{
    public class LoginForm : Form
    {
        private IContainer components;
        /// <summary>
        /// Receives errors from loading server info and from failed authentication, plus the
        /// missing-token notice.
        /// </summary>
        private NLog.Logger _log = NLog.LogManager.GetLogger("LoginForm");
        private TextBox cTextBoxLogin = new TextBox();
        private TextBox cTextBoxPassword = new TextBox();
        private TransparentLabel info = new TransparentLabel();
        private TransparentLabel companyName = new TransparentLabel();
        private TransparentLabel serverName = new TransparentLabel();
        /// <summary>
        /// Has the same signature as SetText, so SetText can hand itself to Control.Invoke.
        /// </summary>
        public delegate void ControlStringConsumer(Control control, string text);
        private ImageButton btnOK = new ImageButton();
        private ImageButton btnCancel = new ImageButton();
        private ImageButton btnSettings = new ImageButton();
        private ImageButton btnCompanySelect = new ImageButton();
        /// <summary>
        /// Created by PreparingScanner and replaced each time the settings dialog closes. Its scan
        /// handler is detached in Dispose and while the settings dialog is open.
        /// </summary>
        private BarcodeScanner Scanner;
        /// <summary>
        /// Keeps the enum's default value until FormType is set.
        /// </summary>
        private LoginFormType _formType;

        /// <summary>
        /// InitializeComponent sets the form-level properties first, and InitUI then builds and
        /// scales the controls. A ConnectionUser that is already registered means a repeat login,
        /// so its name is filled in and focus moves to the password box. SetTopMost receives the
        /// window handle, so the form needs one at this point.
        /// </summary>
        public LoginForm()
        {
            this.InitializeComponent();
            InitUI();
            ConnectionUser user = RootWorkItem.Services.Get<ConnectionUser>();

            if (user != null)
            {
                UserName = user.UserNameWMS;
                cTextBoxPassword.Focus();
            }

            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.AutoScaleMode = AutoScaleMode.Font;
            PreparingScanner();
            CylaLia.Tools.Desktop.Platform.SetTopMost(this.Handle, true);
        }

        public string UserName
        {
            get => cTextBoxLogin.Text;
            set => cTextBoxLogin.Text = value;
        }

        public string Info
        {
            get => info.Text;
            set => info.Text = value;
        }

        private string Password
        {
            get
            {
                return cTextBoxPassword.Text;
            }
        }

        /// <summary>
        /// Only Confirmation changes the controls. It locks the user name box and hides the
        /// settings and company buttons, and setting another value later leaves them as they are.
        /// </summary>
        public LoginFormType FormType
        {
            get => _formType;
            set
            {
                _formType = value;
                if (_formType == LoginFormType.Confirmation)
                {
                    cTextBoxLogin.Enabled = false;
                    btnCompanySelect.Visible = false;
                    btnSettings.Visible = false;
                }
            }
        }

        /// <summary>
        /// Every position and size below is written for a 240x320 base layout. ApplyResize scales
        /// them only when the scale factor differs from 1. LoadServerInfo runs last so the labels
        /// it fills already exist.
        /// </summary>
        private void InitUI()
        {
            Size = new Size(240, 320);
            SuspendLayout();
            Tools.ScaleFactor v = Tools.ScaleTools.GetScaleFactor(Width, Height);
            // For example, factors of 2.0 and 2.0 turn the 240x320 base into a 480x640 form.
            Size = new Size((int)(Width * v.widthScaleFactor), (int)(Height * v.heightScaleFactor));
            Location = Screen.PrimaryScreen.Bounds.Location;
            cTextBoxLogin.BackColor = Color.LightYellow;
            cTextBoxLogin.BackColor = Color.WhiteSmoke;
            cTextBoxLogin.Location = new Point(125, 140);
            cTextBoxLogin.AutoSize = false;
            // Both boxes share the KeyDown handler, so pressing Enter in either box submits the
            // login.
            cTextBoxLogin.KeyDown += TextBoxPassword_KeyDown;
            cTextBoxPassword.BackColor = Color.LightYellow;
            cTextBoxPassword.BackColor = Color.WhiteSmoke;
            cTextBoxPassword.Location = new Point(125, 170);
            cTextBoxPassword.AutoSize = false;
            cTextBoxPassword.KeyDown += TextBoxPassword_KeyDown;
            Panel panel = new Panel();
            panel.Controls.Clear();
            btnOK.Size = new Size(36, 36);
            btnOK.Name = "btnOK";
            btnOK.Location = new Point(12, 272);
            btnOK.ImageDefault = CylaLia.Controls.Properties.Resources.accept;
            btnOK.ImagePressed = CylaLia.Controls.Properties.Resources.accept_grey;
            btnOK.BorderColor = Color.Transparent;
            btnOK.PressedBorderColor = Color.Transparent;
            btnOK.FocusedBorderColor = Color.Transparent;
            btnOK.Click += new System.EventHandler(buttonOK_Click);

            btnCancel.Size = new Size(36, 36);
            btnCancel.Name = "btnCancel";
            btnCancel.Location = new Point(192, 272);
            btnCancel.ImageDefault = CylaLia.Controls.Properties.Resources.cancel;
            btnCancel.ImagePressed = CylaLia.Controls.Properties.Resources.cancel_down;
            btnCancel.BorderColor = Color.Transparent;
            btnCancel.PressedBorderColor = Color.Transparent;
            btnCancel.FocusedBorderColor = Color.Transparent;
            btnCancel.Click += new System.EventHandler(buttonCancel_Click);

            btnSettings.Size = new Size(36, 36);
            btnSettings.Name = "btnSettings";
            btnSettings.Location = new Point(192, 230);
            btnSettings.ImageDefault = CylaLia.Controls.Properties.Resources.options_2;
            btnSettings.ImagePressed = CylaLia.Controls.Properties.Resources.options_2_grey;
            btnSettings.BorderColor = Color.Transparent;
            btnSettings.PressedBorderColor = Color.Transparent;
            btnSettings.FocusedBorderColor = Color.Transparent;
            btnSettings.Click += new System.EventHandler(this.btnSettings_Click);

            btnCompanySelect.Size = new Size(36, 36);
            btnCompanySelect.Name = "btnCompanySelect";
            btnCompanySelect.Location = new Point(12, 230);
            btnCompanySelect.ImageDefault = CylaLia.Controls.Properties.Resources.choiseDb; 
            btnCompanySelect.ImagePressed = CylaLia.Controls.Properties.Resources.choiseDb_grey; 
            btnCompanySelect.BorderColor = Color.Transparent;
            btnCompanySelect.PressedBorderColor = Color.Transparent;
            btnCompanySelect.FocusedBorderColor = Color.Transparent;
            btnCompanySelect.Click += new System.EventHandler(btnCompanySelect_click);
            
            // The labels span x 0 to 115 and are right-aligned, so their text ends just left of
            // the text boxes at x 125, on the same rows at y 140 and y 170.
            TransparentLabel transparentLabel1 = new TransparentLabel()
            {
                Text = Translator.CurrentTranslator.Translate("Username:"),
                BackColor = Color.Transparent,
                TextAlignment = Alignment.BottomRight,
                AutoSize = false,
                Location = new Point(0, 140),
                Size = new Size(115, 20)
            };
            TransparentLabel transparentLabel2 = new TransparentLabel()
            {
                Text = Translator.CurrentTranslator.Translate("Password:"),
                BackColor = Color.Transparent,
                Height = 20,
                AutoSize = false,
                TextAlignment = Alignment.BottomRight,
                Location = new Point(0, 170),
                Size = new Size(115, 20)
            };
            // This full-width row below the password box is where "Login failed" appears.
            info.Text = "";
            info.AutoSize = false;
            info.TextAlignment = Alignment.MiddleCenter;
            info.Size = new Size(240, 20);
            info.Location = new Point(0, 190);
            companyName.Text = "";
            companyName.AutoSize = false;
            companyName.TextAlignment = Alignment.MiddleCenter;
            companyName.Size = new Size(140, 40);
            companyName.Location = new Point(50, 260);
            serverName.Text = "";
            serverName.AutoSize = false;
            serverName.TextAlignment = Alignment.MiddleCenter;
            serverName.Size = new Size(140, 40);
            serverName.Location = new Point(50, 220);
            this.cTextBoxPassword.PasswordChar = '*';
            panel.BackColor = Color.Transparent;
            panel.Dock = DockStyle.Bottom;
            // Every control sits on this panel, so resizing the form's Controls collection scales
            // them together.
            TouchPanel touchPanel = new TouchPanel();
            touchPanel.Size = new Size(240, 320);
            touchPanel.Location = new Point(0, 0);


            touchPanel.BackgroundImage = CylaLia.Controls.Properties.Resources.WMSsplash;
            touchPanel.BackgroundImageLayout = ImageLayout.Center;
            touchPanel.BackColor = System.Drawing.ColorTranslator.FromHtml("#F7F7F7");
            touchPanel.Controls.Add(btnCancel);
            touchPanel.Controls.Add(btnOK);
            touchPanel.Controls.Add(btnSettings);
            touchPanel.Controls.Add(btnCompanySelect);
            touchPanel.Controls.Add(transparentLabel1);
            touchPanel.Controls.Add(transparentLabel2);
            touchPanel.Controls.Add(info);
            touchPanel.Controls.Add(cTextBoxLogin);
            touchPanel.Controls.Add(cTextBoxPassword);
            touchPanel.Controls.Add(serverName);
            touchPanel.Controls.Add(companyName);
            Controls.Add(touchPanel);
            // When the layout is scaled, the centered splash background is removed and replaced by
            // a logo button. The logo's image stretches only up to the size the button had before
            // resizing.
            if (v.widthScaleFactor != 1.0 || v.heightScaleFactor != 1.0)
            {
                //resized
                ImageButton pictureBox = new ImageButton();
                pictureBox.Size = new Size(80, 60);
                pictureBox.Name = "Logo";
                pictureBox.Location = new Point(80, 40);
                pictureBox.ImageDefault = CylaLia.Controls.Properties.Resources.WMSLogo;
                pictureBox.ImagePressed = CylaLia.Controls.Properties.Resources.WMSLogo;
                pictureBox.BorderColor = Color.Transparent;
                pictureBox.PressedBorderColor = Color.Transparent;
                pictureBox.FocusedBorderColor = Color.Transparent;

                pictureBox.MaxStretchImageSize = pictureBox.Size;
                pictureBox.StretchImage = true;
                touchPanel.BackgroundImage = null;
                touchPanel.Controls.Add(pictureBox);
                Tools.ScaleTools.ApplyResize(Controls, v.widthScaleFactor, v.heightScaleFactor);

                // Each label is made as tall as its text box. If the labels were taller, both rows
                // move down by the difference so the labels' bottom edges stay where they were.
                // For example, a 40-pixel label next to a 30-pixel box gives a diff of 10: the
                // label becomes 30 pixels tall and both rows drop by 10.
                int diff = transparentLabel2.Height - cTextBoxPassword.Height;
                transparentLabel2.Height = cTextBoxPassword.Height;
                transparentLabel1.Height = cTextBoxLogin.Height;
                if (diff > 0)
                {
                    transparentLabel2.Top += diff;
                    cTextBoxPassword.Top += diff;
                    transparentLabel1.Top += diff;
                    cTextBoxLogin.Top += diff;
                }

                // Only the password box width is checked, but both boxes are capped together so
                // they stay the same width.
                if (cTextBoxPassword.Width > 350)
                {
                    cTextBoxPassword.Width = 350;
                    cTextBoxLogin.Width = 350;
                }
            }
            // The constructor may move focus to the password box afterwards when a user name is
            // filled in.
            cTextBoxLogin.Focus();
            LoadServerInfo();
        }

        /// <summary>
        /// Draws a one-pixel black frame. Width and height are reduced by one because DrawRectangle
        /// covers width+1 by height+1 pixels, and this keeps the right and bottom edges inside the
        /// client area.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Rectangle cliRect = this.ClientRectangle;
            cliRect.Height -= 1;
            cliRect.Width -= 1;
            e.Graphics.DrawRectangle(new Pen(System.Drawing.Color.Black), cliRect);
        }

        protected override void Dispose(bool disposing)
        {
            // The scan handler is detached whether or not disposing is true.
            if (Scanner != null)
            {
                Scanner.BarcodeScan -= new BarcodeScanner.BarcodeScanEventHandler(Scanner_BarcodeScan);
            }
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The keyboard-emulation scanner gets its prefix and suffix from the scanner
        /// configuration. It is fed the form's KeyPress events, which reach the form before the
        /// focused text box because KeyPreview is on. When a complete barcode arrives it raises
        /// BarcodeScan.
        /// </summary>
        private void PreparingScanner()
        {
            Scanner = new CylaLia.Scanner.USBKeyboardEmulation.USBKeyboardEmulation(CylaLia.Tools.Desktop.Tools.ScannerConfig.Manager.GetPrefix(), CylaLia.Tools.Desktop.Tools.ScannerConfig.Manager.GetSufix());
            this.KeyPress += ((USBKeyboardEmulation)Scanner).KeyPress;
            Scanner.BarcodeScan += new BarcodeScanner.BarcodeScanEventHandler(Scanner_BarcodeScan);

        }

        private void Scanner_BarcodeScan(object sender, BarcodeScannerEventArgs e)
        {
            // A scan skips the empty-credential check and passes the scanned data to the server as
            // scannerValue.
            DoAuthentication(true, e.Data);
        }

        /// <summary>
        /// If the configuration file is missing, this shows a message and opens the settings dialog
        /// modally. It returns nothing, so the caller carries on once that dialog closes.
        /// </summary>
        private void ValidationEmptySettings()
        {
            ConfigReader cr = new ConfigReader();
            if (System.IO.File.Exists(cr.ConfigPath) == false)
            {
                MessageBoxEx.Show(Translator.CurrentTranslator.Translate("Configuration file not found. Please use settings window."));
                btnSettings_Click(null, new EventArgs());
                return;
            }
        }

        /// <summary>
        /// Returns false after showing a message when either the user name or the password is
        /// empty; otherwise returns true.
        /// </summary>
        private bool ValidationMultiTenantEmptyCredentials()
        {
            if (string.IsNullOrEmpty(UserName) || string.IsNullOrEmpty(Password))
            {
                MessageBoxEx.Show(Translator.CurrentTranslator.Translate("You are using SAP Multi Tenant, please enter your login and password before selecting the database"));
                return false;
            }

            return true;
        }

        /// <summary>
        /// Does nothing if the control is already disposed. When called from a thread other than
        /// the control's, it re-enters itself through Invoke so the Text assignment happens on the
        /// control's thread.
        /// </summary>
        public void SetText(Control control, String text)
        {
            if (control.IsDisposed)
            {
                return;
            }
            if (control.InvokeRequired)
            {
                control.Invoke(new ControlStringConsumer(SetText), control, text);
            }
            else
            {
                control.Text = text;
            }
        }

        private bool IsConfirmation()
        {
            return FormType == LoginFormType.Confirmation;
        }

        /// <summary>
        /// Exceptions are logged and swallowed, so a failed lookup leaves the labels empty instead
        /// of stopping the form from opening.
        /// </summary>
        private void LoadServerInfo()
        {
            try
            {
                SetText(companyName, CylaLia.Tools.Common.Tools.CompanyManager.Manager.CompanyName);
                SetText(serverName, CylaLia.Tools.Common.Tools.CompanyManager.Manager.ServerName);
            }
            catch (Exception ex)
            {
                _log.ErrorException(ex.Message, ex);
            }
        }

        private void DoAuthentication(bool scannerAction, string scannerValue)
        {
            try
            {
                // The buttons are disabled and DoEvents lets that state paint before the blocking
                // server call. Every return below still passes through finally, which enables the
                // buttons again.
                Info = "";
                btnCancel.Enabled = false;
                btnOK.Enabled = false;
                Application.DoEvents();
                ValidationEmptySettings();
                // Any ServerConnection already stored under the "Connection" key is reused.
                ServerConnection conn = RootWorkItem.Items.GetOrCreate<ServerConnection>("Connection");
                WMSSettings wmsSettings = RootWorkItem.Services.GetOrCreate<CylaLia.Tools.Desktop.WMSSettings>();

                CylaLia.WebAPI.Model.IdentityModel identityModel = new CylaLia.WebAPI.Model.IdentityModel();

                // Only manual attempts require both the user name and the password.
                if (!scannerAction && !ValidationMultiTenantEmptyCredentials())
                    return;

                // A failure with a server message shows that message translated. The missing-token
                // case has already put "Login failed" in Info and has no message to show.
                if (!DoIdentify(conn, wmsSettings, scannerValue, out identityModel))
                {
                    if (!String.IsNullOrEmpty(identityModel.ErrorMessage))
                        MessageBoxEx.Show(Translator.CurrentTranslator.Translate(identityModel.ErrorMessage));
                    return;
                }

                // DoIdentify receives wmsSettings by value, so the new settings it registers are
                // read back from the registry here.
                wmsSettings = RootWorkItem.Services.GetOrCreate<WMSSettings>();
                // A trial license always shows a warning. Otherwise a warning appears at 30 days
                // or fewer, so 12 days left warns and 45 days left does not.
                if (wmsSettings.TrialTerminalLicense)
                    MessageBoxEx.Show(string.Format(Translator.CurrentTranslator.Translate("Your trial terminal license will exired by {0} days"), wmsSettings.DayLeftTerminalLicense));
                else if (wmsSettings.DayLeftTerminalLicense <= 30)
                    MessageBoxEx.Show(string.Format(Translator.CurrentTranslator.Translate("Your terminal license will exired by {0} days"), wmsSettings.DayLeftTerminalLicense));

                if (wmsSettings.TrialTerminalLicense)
                    MessageBoxEx.Show(string.Format(Translator.CurrentTranslator.Translate("Your trial server license will exired by {0} days"), wmsSettings.DayLeftPluginLicencse));
                else if (wmsSettings.DayLeftPluginLicencse <= 30)
                    MessageBoxEx.Show(string.Format(Translator.CurrentTranslator.Translate("Your server license will exired by {0} days"), wmsSettings.DayLeftPluginLicencse));
                // Setting DialogResult closes the form when it is shown as a modal dialog.
                DialogResult = DialogResult.OK;
            }

            catch (Exception ex)
            {
                // Any exception during validation, identification or the warnings is logged. Info
                // then shows "Login failed" and the dialog stays open.
                _log.Error(ex);
                Info = "Login failed";
            }
            finally
            {
                btnCancel.Enabled = true;
                btnOK.Enabled = true;
            }
        }

        /// <summary>
        /// Sends a freshly generated hardware identifier and the terminal name along with the
        /// credentials and any scanned value. A non-empty error message means failure. A missing
        /// token counts as failure only outside Confirmation mode. On a successful full login the
        /// session services are replaced and the server settings are fetched and loaded on the
        /// client.
        /// </summary>
        private bool DoIdentify(ServerConnection conn, WMSSettings wmsSettings, string scannerValue, out CylaLia.WebAPI.Model.IdentityModel identityModel)
        {
            string identifier = "";
            string terminalName = "";
            identifier = CylaLia.ProcessForce.WorkRegistration.Data.Configurations.HardwareKey.GetNewUniqueId();
            terminalName = CylaLia.ProcessForce.WorkRegistration.Data.Configurations.HardwareKey.GetTerminalName();

            identityModel = conn.Identify(IsConfirmation(), identifier, terminalName, UserName, Password, scannerValue);
            if (!String.IsNullOrEmpty(identityModel.ErrorMessage))
            {
                return false;
            }

            if (string.IsNullOrEmpty(identityModel.Token) && IsConfirmation() == false)
            {
                _log.Info("Token null ");
                Info = "Login failed";
                return false;
            }

            if (IsConfirmation() == false)
            {
                // Each service type is removed before it is added, so the registry ends up holding
                // only the new token, user and address.
                RootWorkItem.Services.Remove<ConnectionToken>();
                RootWorkItem.Services.Remove<ConnectionUser>();
                RootWorkItem.Services.Remove<ConnectionAdressIP>();
                RootWorkItem.Services.Add(new ConnectionToken(identityModel.Token));
                RootWorkItem.Services.Add(new ConnectionUser(identityModel.UserNameWMS, identityModel.UserNameSAP));
                RootWorkItem.Services.Add(new ConnectionAdressIP());
                // The settings are requested only after the new token has been registered.
                wmsSettings = conn.GetWMSSettings();
                wmsSettings.LoadSettingOnClient();
                RootWorkItem.Services.Remove<WMSSettings>();
                RootWorkItem.Services.Add(wmsSettings);
            }
            return true;
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            // A manual login sends an empty scanner value and requires both fields.
            DoAuthentication(false, "");
        }

        private void TextBoxPassword_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
                buttonOK_Click(sender, EventArgs.Empty);
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }

        private void btnSettings_Click(object sender, EventArgs e)
        {
            // The current user name and password are passed to the settings dialog. The scan
            // handler is detached first so scanning inside that dialog cannot start a login. After
            // the dialog closes, the server labels are reloaded and a new scanner is created.
            using (QuavoRa.Forms.SettingsForm2 settingsForm = new QuavoRa.Forms.SettingsForm2(true, UserName, Password))
            {
                settingsForm.Size = new System.Drawing.Size(460, 640);
                settingsForm.Location = Application.OpenForms[0].Location;
                if (Scanner != null)
                {
                    Scanner.BarcodeScan -= new BarcodeScanner.BarcodeScanEventHandler(Scanner_BarcodeScan);
                }
                settingsForm.SizeChaged();
                settingsForm.ShowDialog();
            }
            LoadServerInfo();
            PreparingScanner();
        }

        /// <summary>
        /// Opening the company selection requires a configuration. On a multi-tenant server it also
        /// requires a user name and password, and focus returns to the user name box when they are
        /// missing. A server address must be set as well. The labels are refreshed after the
        /// selection dialog closes.
        /// </summary>
        private void btnCompanySelect_click(object sender, EventArgs e)
        {
            ValidationEmptySettings();
            ServerConnection conn = RootWorkItem.Items.GetOrCreate<ServerConnection>("Connection");

            if (conn.GetIsMultiTenant() && ValidationMultiTenantEmptyCredentials() == false)
            {
                cTextBoxLogin.Focus();
                return;
            }

            if (conn == null || String.IsNullOrEmpty(conn.ServerAddress.ToString()))
                return;

            CylaLia.Controls.Tools.CompanyTools companyTools = new CylaLia.Controls.Tools.CompanyTools();
            companyTools.ShowSelectionCompanyForm(UserName, Password);
            LoadServerInfo();
        }

        /// <summary>
        /// KeyPreview must stay on, because the scanner reads keystrokes through the form's
        /// KeyPress event.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.BackColor = System.Drawing.SystemColors.Window;
            this.ClientSize = new System.Drawing.Size(457, 357);
            this.ControlBox = false;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.KeyPreview = true;
            this.Name = "LoginForm";
            this.Text = "Form1";
            this.ResumeLayout(false);
        }
    }
}
