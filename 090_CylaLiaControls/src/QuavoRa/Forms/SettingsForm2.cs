/*
 * Builds and runs the application settings dialog, which reads settings from a configuration file
 * into controls, lets the user edit them and writes them back on Save. These settings cover the
 * server address, company, printer, weight scale, default warehouses per document, full-screen
 * flags and scanner framing. InitializeComponent creates the designer pages. The Load handler adds
 * the Documents and Scanner tabs, fills every control through InitControls, then starts one worker
 * thread that fetches printers and weight scales from the server and marshals results back with
 * Invoke. Save and Cancel both raise _lockLoadTheard so the worker stops touching controls once
 * the form is being disposed.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Configuration;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using CylaLia.Connection;
using CylaLia.Scanner;
using CylaLia.Scanner.USBKeyboardEmulation;
using CylaLia.Tools;
using CylaLia.Tools.Common.WeightScale;
using CylaLia.Tools.Desktop;
using Newtonsoft.Json;
using NLog;
using Resco.Controls.AdvancedComboBox;
using Resco.Controls.CommonControls;
using Resco.Controls.MessageBox;
using Resco.Controls.OutlookControls;
using Alignment = Resco.Controls.AdvancedComboBox.Alignment;

namespace QuavoRa.Forms {
	/// <summary>
	/// Controls come from two places: designer fields near the end of the class, created in
	/// InitializeComponent, and fields initialized at declaration above, which the Load handler
	/// positions and adds to the General, Documents and Scanner pages.
	/// </summary>
	public class SettingsForm2 : Form {
		/// <summary>
		/// Each document type has a default warehouse text box and label, and most have a
		/// show-warehouse check box; each maps to one appSettings key in InitControls and
		/// SaveSettings, for example tbxDefaultWhsForGRPO to DefualtWhsForGRPO, spelled as written
		/// there.
		/// </summary>
		private TextBox tbxDefaultWhsForGRPO = new TextBox();
		private Label lblDefaultWhsForGRPO = new Label();

		private CheckBox chbShowWhsForGRPO = new CheckBox();
		private CheckBox chbShowWhsForGoodsReceipt = new CheckBox();
		private TextBox tbxDefaultWhsForGoodsReceipt = new TextBox();
		private Label lblDefaultWhsForGoodsReceipt = new Label();

		private Label lblDefaultWhsForSTSource = new Label();
		private TextBox tbxDefaultWhsForSTSource = new TextBox();
		private CheckBox chbShowWhsForSTSource = new CheckBox();

		private Label lblDefaultWhsForSTDestination = new Label();
		private TextBox tbxDefaultWhsForSTDestination = new TextBox();
		private CheckBox chbShowWhsForSTDestination = new CheckBox();

		/// <summary>
		/// Holds the ST request to-bin-code search value, stored under
		/// DefaulToBinCodeForSTRequestSearch; unlike its neighbours it has no show check box.
		/// </summary>
		private Label lblDefaulToBinCodeForSTRequestSearch = new Label();
		private TextBox tbxDefaulToBinCodeForSTRequestSearch = new TextBox();

		private Label lblDefaultWhsForDelivery = new Label();
		private TextBox tbxDefaultWhsForDelivery = new TextBox();
		private CheckBox chbShowWhsForDelivery = new CheckBox();

		private Label lblDefaultWhsForGoodsIssue = new Label();
		private TextBox tbxDefaultWhsForGoodsIssue = new TextBox();
		private CheckBox chbShowWhsForGoodsIssue = new CheckBox();

		private CheckBox chbShowWhsForProductionReceipt = new CheckBox();
		private Label lblDefaultWhsForProductionReceipt = new Label();
		private TextBox tbxDefaultWhsForProductionReceipt = new TextBox();

		/// <summary>
		/// Pick and Pack has only a label and text box; its value is saved under
		/// DefaultWhsForPickAndPack.
		/// </summary>
		private Label lblDefaultWhsForPickAndPack = new Label();
		private TextBox tbxDefaultWhsForPickAndPack = new TextBox();

		private CheckBox chbShowWhsForSUPickAndPack = new CheckBox();
		private Label lblDefaultWhsForSUPickAndPack = new Label();
		private TextBox tbxDefaultWhsForSUPickAndPack = new TextBox();

		/// <summary>
		/// Created at declaration rather than in InitializeComponent, which still adds it to
		/// tabPage1 and sets its bindings; field initializers run before the constructor body, so
		/// it exists by then. Items are device ID keys with name values, preceded by a placeholder
		/// with key "0".
		/// </summary>
		CylaLia.Controls.ComboBoxWithFilter cmbCTWeightScale = new CylaLia.Controls.ComboBoxWithFilter();

		/// <summary>
		/// Info button added to tabPage1 in the Load handler; clicking it shows a balloon with
		/// server, client, user and terminal details.
		/// </summary>
		private Resco.Controls.OutlookControls.ImageButton btnServerInfo = new Resco.Controls.OutlookControls.ImageButton();

		// Zakładka generals
		private CheckBox chbFullScreen = new CheckBox();
		/// <summary>
		/// General-tab full-screen check boxes; the Load handler gives them defaults that
		/// InitControls replaces from FullScreen, FullScreenForLoginPanel and FullScreenCalculator
		/// when those keys exist.
		/// </summary>
		private CheckBox chbFullScreenForLoginPanel = new CheckBox();
		private CheckBox chbFullScreenCalculator = new CheckBox();

		//scanner
		private Label lblScannerDesktopPrefix = new Label();
		/// <summary>
		/// Scanner-tab boxes for the ScannerPrefix, ScannerSufix and ScannerGroupSeparator keys;
		/// InitControls shows fixed defaults when a key is absent.
		/// </summary>
		private TextBox tbxScannerDesktopPrefix = new TextBox();
		private Label lblScannerDesktopSufix = new Label();
		private TextBox tbxScannerDesktopSufix = new TextBox();
		private Label lblScannerDesktopGroupSeparator = new Label();
		private TextBox tbxScannerDesktopGroupSeparator = new TextBox();

		/// <summary>
		/// Keyboard-emulation scanner built in PreparingScanner from the prefix and suffix
		/// ScannerConfig returns at construction time; edits on the Scanner tab are written to the
		/// file and do not rebuild this instance.
		/// </summary>
		private BarcodeScanner Scanner;

		/// <summary>
		/// Set to true by Save and Cancel; the worker thread started in Load checks it before each
		/// batch of UI updates so it leaves controls alone once disposal begins. Scanner-driven
		/// weight scale selection also checks it.
		/// </summary>
		private bool _lockLoadTheard = false;
		/// <summary>
		/// Read by btnServerInfo_Click and reset to false by ToolTip_Click when the balloon is
		/// clicked.
		/// </summary>
		private bool toolTipShow = false;

		/// <summary>
		/// All load errors from the worker thread are written through this logger.
		/// </summary>
		Logger log = LogManager.GetLogger("SettingsForm");

		/// <summary>
		/// Constructor arguments: whether focusing the company box opens the company chooser, and
		/// the credentials handed to that chooser and checked by
		/// ValidationMultiTenantEmptyCredentials.
		/// </summary>
		private bool _enableChooseCompany { get; set; }
		private string _userNameWMS { get; set; }
		private string _passwordWMS { get; set; }
		/// <summary>
		/// Created at declaration so InitializeComponent can position them on tabPage1; the border
		/// box maps to ShowButtonsBorder, and the global box starts from
		/// Utils.IsGlobalConfigurationFile and decides in SaveSettings whether global settings are
		/// used.
		/// </summary>
		private CheckBox chbShowButtonBorder = new CheckBox();
		private CheckBox chbShowButtonUseGlobalSettings = new CheckBox();

		public SettingsForm2(bool enableChooseCompany, string userNameWMS, string passwordWMS) {
			// The three values are stored before InitializeComponent because it reads
			// _enableChooseCompany to make the company box read-only when choosing is off.
			_enableChooseCompany = enableChooseCompany;
			_userNameWMS = userNameWMS;
			_passwordWMS = passwordWMS;
			InitializeComponent();
			StartPosition = FormStartPosition.CenterScreen;
			// Scanner set-up follows InitializeComponent, which sets KeyPreview, so the form
			// receives key presses before the focused text box and can feed them to the scanner.
			PreparingScanner();
			// Reading Handle creates the window handle now, so the top-most flag can be applied
			// before the form is shown.
			Platform.SetTopMost(this.Handle, true);
		}

		/// <summary>
		/// Creates the scanner from the stored prefix and suffix, sends every form key press into
		/// it, and handles its BarcodeScan event in Scanner_BarcodeScan.
		/// </summary>
		private void PreparingScanner() {
			Scanner = new USBKeyboardEmulation(
				CylaLia.Tools.Desktop.Tools.ScannerConfig.Manager.GetPrefix(),
				CylaLia.Tools.Desktop.Tools.ScannerConfig.Manager.GetSufix()
				);
			// The cast is needed because the KeyPress handler belongs to USBKeyboardEmulation
			// rather than the BarcodeScanner base type.
			this.KeyPress += ((USBKeyboardEmulation)Scanner).KeyPress;
			Scanner.BarcodeScan +=
				new BarcodeScanner.BarcodeScanEventHandler(Scanner_BarcodeScan);
		}

		/// <summary>
		/// Reaguje na skanowanie/wpisania kodu paska.
		/// </summary>
		private void Scanner_BarcodeScan(object sender, BarcodeScannerEventArgs e) {
			// ScannerAction receives the scanned text and reports whether it matched a weight
			// scale; on a match the combo moves to the ID WeightScaleSettings now holds. The else
			// branch covers both no match and a raised _lockLoadTheard, so after Save or Cancel
			// any scan shows the message.
			if (WeightScaleManager.Manager.ScannerAction(e.Data) && !_lockLoadTheard) {
					cmbCTWeightScale.SelectedValue = WeightScaleSettings.Manager.WeightScaleId;
			} else {
				MessageBoxEx.Show("Weight Scale not found");
			}
		}

		/// <summary>
		/// Detaches the scan handler before base disposal; a freshly built delegate removes the one
		/// added in PreparingScanner because delegate equality compares target and method.
		/// </summary>
		protected override void Dispose(bool disposing) {
			if (Scanner != null) {
				Scanner.BarcodeScan -=
					new BarcodeScanner.BarcodeScanEventHandler(Scanner_BarcodeScan);
			}
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Public hook for callers after a resize: copies each filter combo's current Size into its
		/// SizeControl, the same pairing InitializeComponent sets at creation.
		/// </summary>
		public void SizeChaged() {
			cbPrinterName.SizeControl = cbPrinterName.Size;
			cmbCTWeightScale.SizeControl = cmbCTWeightScale.Size;
		}

		/// <summary>
		/// Styles the buttons, adds the General extras and the Documents and Scanner tabs, fills
		/// controls from the file, applies screen scaling, then starts the background load.
		/// InitControls must follow the set-up here, because the Checked defaults assigned below
		/// would otherwise overwrite the values it loads.
		/// </summary>
		private void SettingsForm2_Load(object sender, EventArgs e) {
			// Hides the title-bar control box so the window is left through Save or Cancel, both
			// of which raise _lockLoadTheard.
			this.ControlBox = false;
			// Opens on the General page; InitializeComponent left SelectedIndex at 1.
			tabControl1.SelectedIndex = 0;

			// GetScaleFactor gets the designed size; a factor other than 1 on either axis enlarges
			// the form and moves it to the primary screen's top-left corner here, and after all
			// tabs exist the same test resizes every child control and maximizes the window.
			CylaLia.Controls.Tools.ScaleFactor scaleFactor = CylaLia.Controls.Tools.ScaleTools.GetScaleFactor(this.Width, this.Height);
			if (scaleFactor.widthScaleFactor != 1 || scaleFactor.heightScaleFactor != 1) {
				this.ClientSize = new Size((int)(this.Width * scaleFactor.widthScaleFactor), (int)(this.Height * scaleFactor.heightScaleFactor));
				this.Size = new Size((int)(this.Width * scaleFactor.widthScaleFactor), (int)(this.Height * scaleFactor.heightScaleFactor));
				this.Location = Screen.PrimaryScreen.Bounds.Location;
			}

			ibtnSave.ButtonStyle = Resco.Controls.OutlookControls.ImageButton.ButtonType.GradientBox;
			ibtnSave.GradientColors.EndColor = Color.LightGray;
			ibtnSave.GradientColors.StartColor = Color.LightGray;
			ibtnSave.GradientColorsPressed.EndColor = Color.DarkGray;
			ibtnSave.GradientColorsPressed.StartColor = Color.DarkGray;
			ibtnSave.VistaButtonInflate = new Size(-1, -1);
			ibtnSave.Text = CylaLia.Tools.CF.Translator.CurrentTranslator.Translate("Save");

			ibtnCancel.ButtonStyle = Resco.Controls.OutlookControls.ImageButton.ButtonType.GradientBox;
			ibtnCancel.GradientColors.EndColor = Color.LightGray;
			ibtnCancel.GradientColors.StartColor = Color.LightGray;
			ibtnCancel.GradientColorsPressed.EndColor = Color.DarkGray;
			ibtnCancel.GradientColorsPressed.StartColor = Color.DarkGray;
			ibtnCancel.VistaButtonInflate = new Size(-1, -1);
			ibtnCancel.Text = CylaLia.Tools.CF.Translator.CurrentTranslator.Translate("Cancel");


			// 40 * 90 / 100 is integer arithmetic giving 36, so the info icon is 36×36 pixels.
			btnServerInfo.Size = new Size(40 * 90 / 100, 40 * 90 / 100);
			btnServerInfo.ImageDefault = CylaLia.Controls.Properties.Resources.info;
			btnServerInfo.ImagePressed = CylaLia.Controls.Properties.Resources.info_grey;
			btnServerInfo.BorderColor = Color.Transparent;
			btnServerInfo.PressedBorderColor = Color.Transparent;
			btnServerInfo.FocusedBorderColor = Color.Transparent;
			btnServerInfo.StretchImage = true;
			btnServerInfo.Click += btnServerInfo_Click;
			// Placed 50 pixels in from the right edge and 50 above the Save button; at the
			// designed width 798 and Save top 231 that is (748, 181).
			btnServerInfo.Location = new Point(this.Width - 50, ibtnSave.Top - 50);
			tabPage1.Controls.Add(btnServerInfo);


			//Changing labels
			lblServerAddress.Text = CylaLia.Tools.CF.Translator.CurrentTranslator.Translate("CT Server address");
			lblCompanyName.Text = CylaLia.Tools.CF.Translator.CurrentTranslator.Translate("Company Name");
			lblPrinterName.Text = CylaLia.Tools.CF.Translator.CurrentTranslator.Translate("Printer name");
			chbScale.Text = CylaLia.Tools.CF.Translator.CurrentTranslator.Translate("Scale");

			TextCell cell1 = new TextCell();
			cell1.Alignment = Alignment.MiddleLeft;
			cell1.AutoHeight = true;
			cell1.CellSource.DisplayMember = true;
			cell1.DesignName = "cell1";
			cell1.Location = new Point(0, 0);
			cell1.Size = new Size(-1, 20);

			ItemTemplate template1 = new ItemTemplate();
			template1.CellTemplates.Add(cell1);
			template1.Height = 25;
			template1.Name = "tmplate1";
			TextCell cell2 = new TextCell();
			cell2.Alignment = Alignment.MiddleLeft;
			cell2.AutoHeight = true;
			cell2.CellSource.DisplayMember = true;
			cell2.DesignName = "cell2";
			cell2.Location = new Point(0, 0);
			cell2.Size = new Size(-1, 25);

			ItemTemplate template2 = new ItemTemplate();
			template2.BackColor = SystemColors.Highlight;
			template2.CellTemplates.Add(cell2);
			template2.ForeColor = SystemColors.HighlightText;
			template2.Height = 25;
			template2.Name = "template2";
			tabPage1.Text = CylaLia.Tools.CF.Translator.CurrentTranslator.Translate("General");

			this.Text = CylaLia.Tools.CF.Translator.CurrentTranslator.Translate("Application settings");

			//tab Generals
			{
				// Placed below the designer's General controls, whose last box spans y 156 to 176;
				// checked by default, so a file without FullScreen leaves full screen on.
				this.tabPage1.Controls.Add(chbFullScreen);
				chbFullScreen.Location = new Point(9, 182);
				chbFullScreen.Name = "chbFullScreen";
				chbFullScreen.Size = new System.Drawing.Size(150, 20);
				chbFullScreen.TabIndex = 16;
				chbFullScreen.Checked = true;
				chbFullScreen.Text = CylaLia.Tools.CF.Translator.CurrentTranslator.Translate("Full screen");
			}
			{
				this.tabPage1.Controls.Add(chbFullScreenForLoginPanel);
				chbFullScreenForLoginPanel.Location = new Point(9, 208);
				chbFullScreenForLoginPanel.Name = "chbFullScreenForLoginPanel";
				chbFullScreenForLoginPanel.Size = new System.Drawing.Size(200, 20);
				chbFullScreenForLoginPanel.TabIndex = 17;
				chbFullScreenForLoginPanel.Checked = false;
				chbFullScreenForLoginPanel.Text = CylaLia.Tools.CF.Translator.CurrentTranslator.Translate("Full screen for login panel");
			}
			{
				this.tabPage1.Controls.Add(chbFullScreenCalculator);
				chbFullScreenCalculator.Location = new Point(9, 234);
				chbFullScreenCalculator.Name = "chbFullScreenCalculator";
				chbFullScreenCalculator.Size = new System.Drawing.Size(200, 20);
				chbFullScreenCalculator.TabIndex = 18;
				chbFullScreenCalculator.Checked = false;
				chbFullScreenCalculator.Text = CylaLia.Tools.CF.Translator.CurrentTranslator.Translate("Full screen calculator");
			}

			//warehouse
			ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SettingsForm2));

			{
				// The Documents page repeats a 70-pixel block per document: check box at y, label
				// at y+20, text box at y+40. GRPO starts at 10, Goods Receipt at 80, ST source at
				// 150 and so on to HU Pick and Pack at 600.
				Resco.Controls.CommonControls.TabPage tpPrinter = new Resco.Controls.CommonControls.TabPage();
				tpPrinter.Text = "Documents";
				tpPrinter.TabItem.CustomSize = new System.Drawing.Size(100, 30);
				tpPrinter.TabItem.Enabled = true;
				tpPrinter.TabItem.FocusedFont = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Regular);
				tpPrinter.TabItem.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Regular);
				tpPrinter.TabItem.ImageDefault = ((System.Drawing.Bitmap)(resources.GetObject("resource.ImageDefault")));
				tpPrinter.TabItem.ImagePressed = ((System.Drawing.Bitmap)(resources.GetObject("resource.ImagePressed")));
				tpPrinter.TabItem.Name = "Documents";
				tpPrinter.TabItem.Text = CylaLia.Tools.CF.Translator.CurrentTranslator.Translate("Documents");
				tpPrinter.TabItem.Visible = true;
				// AutoScroll lets the page reach the lowest text box at y 640 when the window is
				// shorter than that.
				tpPrinter.AutoScroll = true;

				//GRPO warehouse and filter
				chbShowWhsForGRPO.Location = new Point(9, 10);
				chbShowWhsForGRPO.Name = "chbShowWhsForGRPO";
				chbShowWhsForGRPO.Size = new Size(320, 20);
				chbShowWhsForGRPO.TabIndex = 36;
				chbShowWhsForGRPO.Text = CylaLia.Tools.CF.Translator.CurrentTranslator.Translate("Show Warehouse on GRPO");
				chbShowWhsForGRPO.Checked = true;

				lblDefaultWhsForGRPO.Location = new Point(6, 30);
				lblDefaultWhsForGRPO.Name = "lblDefaultWhsForGRPO";
				lblDefaultWhsForGRPO.Size = new Size(320, 20);
				lblDefaultWhsForGRPO.TabIndex = 36;
				lblDefaultWhsForGRPO.Text = CylaLia.Tools.CF.Translator.CurrentTranslator.Translate("GRPO Warehouse or Bin Location");
				lblDefaultWhsForGRPO.TextAlign = ContentAlignment.MiddleLeft;

				// Top, Left and Right anchors stretch the box with the page width while keeping
				// its left margin.
				tbxDefaultWhsForGRPO.Anchor =
					AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
				tbxDefaultWhsForGRPO.Location = new Point(9, 50);
				tbxDefaultWhsForGRPO.Name = "tbxDefaultWhsForGRPO";
				tbxDefaultWhsForGRPO.Size = new Size(290, 20);
				// Uses the server address box's focus handlers, as every warehouse text box below
				// does.
				tbxDefaultWhsForGRPO.GotFocus += new EventHandler(tbServerAddress_GotFocus);
				tbxDefaultWhsForGRPO.LostFocus += new EventHandler(tbServerAddress_LostFocus);

				tpPrinter.Controls.Add(this.chbShowWhsForGRPO);
				tpPrinter.Controls.Add(this.lblDefaultWhsForGRPO);
				tpPrinter.Controls.Add(this.tbxDefaultWhsForGRPO);

				//Goods Receipt warehouse and filter

				chbShowWhsForGoodsReceipt.Location = new Point(9, 80);
				chbShowWhsForGoodsReceipt.Name = "chbShowWhsForGoodsReceipt";
				chbShowWhsForGoodsReceipt.Size = new Size(320, 20);
				chbShowWhsForGoodsReceipt.TabIndex = 36;
				chbShowWhsForGoodsReceipt.Text = CylaLia.Tools.CF.Translator.CurrentTranslator.Translate("Show Warehouse on Goods Receipt");
				chbShowWhsForGoodsReceipt.Checked = true;

				lblDefaultWhsForGoodsReceipt.Location = new Point(6, 100);
				lblDefaultWhsForGoodsReceipt.Name = "lblDefaultWhsForGoodsReceipt";
				lblDefaultWhsForGoodsReceipt.Size = new Size(320, 20);
				lblDefaultWhsForGoodsReceipt.TabIndex = 36;
				lblDefaultWhsForGoodsReceipt.Text = CylaLia.Tools.CF.Translator.CurrentTranslator.Translate("Goods Receipt Warehouse or BinCode Location");
				lblDefaultWhsForGRPO.TextAlign = ContentAlignment.MiddleLeft;

				tbxDefaultWhsForGoodsReceipt.Anchor =
					AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
				tbxDefaultWhsForGoodsReceipt.Location = new Point(9, 120);
				tbxDefaultWhsForGoodsReceipt.Name = "tbxDefaultWhsGotGoodsReceipt";
				tbxDefaultWhsForGoodsReceipt.Size = new Size(290, 20);
				tbxDefaultWhsForGoodsReceipt.GotFocus += new EventHandler(tbServerAddress_GotFocus);
				tbxDefaultWhsForGoodsReceipt.LostFocus += new EventHandler(tbServerAddress_LostFocus);


				tpPrinter.Controls.Add(this.chbShowWhsForGoodsReceipt);
				tpPrinter.Controls.Add(this.lblDefaultWhsForGoodsReceipt);
				tpPrinter.Controls.Add(this.tbxDefaultWhsForGoodsReceipt);

				//ST warehouse and filter

				chbShowWhsForSTSource.Location = new Point(9, 150);
				chbShowWhsForSTSource.Name = "chbShowWhsForSTSource";
				chbShowWhsForSTSource.Size = new Size(320, 20);
				chbShowWhsForSTSource.TabIndex = 36;
				chbShowWhsForSTSource.Text = CylaLia.Tools.CF.Translator.CurrentTranslator.Translate("Show Warehouse on ST Source");
				chbShowWhsForSTSource.Checked = true;

				lblDefaultWhsForSTSource.Location = new Point(6, 170);
				lblDefaultWhsForSTSource.Name = "lblDefaultWhsForSTSource";
				lblDefaultWhsForSTSource.Size = new Size(320, 20);
				lblDefaultWhsForSTSource.TabIndex = 36;
				lblDefaultWhsForSTSource.Text = CylaLia.Tools.CF.Translator.CurrentTranslator.Translate("ST Warehouse Source");
				lblDefaultWhsForSTSource.TextAlign = ContentAlignment.MiddleLeft;

				tbxDefaultWhsForSTSource.Anchor =
					AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
				tbxDefaultWhsForSTSource.Location = new Point(9, 190);
				tbxDefaultWhsForSTSource.Name = "tbxDefaultWhsForSTSource";
				tbxDefaultWhsForSTSource.Size = new Size(290, 20);
				tbxDefaultWhsForSTSource.GotFocus += new EventHandler(tbServerAddress_GotFocus);
				tbxDefaultWhsForSTSource.LostFocus += new EventHandler(tbServerAddress_LostFocus);

				tpPrinter.Controls.Add(this.chbShowWhsForSTSource);
				tpPrinter.Controls.Add(this.tbxDefaultWhsForSTSource);
				tpPrinter.Controls.Add(this.lblDefaultWhsForSTSource);

				chbShowWhsForSTDestination.Location = new Point(9, 220);
				chbShowWhsForSTDestination.Name = "chbShowWhsForSTDestination";
				chbShowWhsForSTDestination.Size = new Size(320, 20);
				chbShowWhsForSTDestination.TabIndex = 36;
				chbShowWhsForSTDestination.Text = CylaLia.Tools.CF.Translator.CurrentTranslator.Translate("Show Warehouse on ST Destination");
				chbShowWhsForSTDestination.Checked = true;

				lblDefaultWhsForSTDestination.Location = new Point(6, 240);
				lblDefaultWhsForSTDestination.Name = "lblDefaultWhsForSTDestination";
				lblDefaultWhsForSTDestination.Size = new Size(320, 20);
				lblDefaultWhsForSTDestination.TabIndex = 36;
				lblDefaultWhsForSTDestination.Text = CylaLia.Tools.CF.Translator.CurrentTranslator.Translate("ST Warehouse Destination");
				lblDefaultWhsForSTDestination.TextAlign = ContentAlignment.MiddleLeft;

				tbxDefaultWhsForSTDestination.Anchor =
					AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
				tbxDefaultWhsForSTDestination.Location = new Point(9, 260);
				tbxDefaultWhsForSTDestination.Name = "tbxDefaultWhsForSTDestination";
				tbxDefaultWhsForSTDestination.Size = new Size(290, 20);
				tbxDefaultWhsForSTDestination.GotFocus += new EventHandler(tbServerAddress_GotFocus);
				tbxDefaultWhsForSTDestination.LostFocus += new EventHandler(tbServerAddress_LostFocus);

				tpPrinter.Controls.Add(chbShowWhsForSTDestination);
				tpPrinter.Controls.Add(this.tbxDefaultWhsForSTDestination);
				tpPrinter.Controls.Add(this.lblDefaultWhsForSTDestination);



				//Search approach

				lblDefaulToBinCodeForSTRequestSearch.Location = new Point(6, 290);
				lblDefaulToBinCodeForSTRequestSearch.Name = "lblDefaulToBinCodeForSTRequestSearch";
				lblDefaulToBinCodeForSTRequestSearch.Size = new Size(320, 20);
				lblDefaulToBinCodeForSTRequestSearch.TabIndex = 36;
				lblDefaulToBinCodeForSTRequestSearch.Text = CylaLia.Tools.CF.Translator.CurrentTranslator.Translate("ST Request To Bin Location search");
				lblDefaulToBinCodeForSTRequestSearch.TextAlign = ContentAlignment.MiddleLeft;

				tbxDefaulToBinCodeForSTRequestSearch.Anchor =
					AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
				tbxDefaulToBinCodeForSTRequestSearch.Location = new Point(9, 310);
				tbxDefaulToBinCodeForSTRequestSearch.Name = "tbxDefaulToBinCodeForSTRequestSearch";
				tbxDefaulToBinCodeForSTRequestSearch.Size = new Size(290, 20);
				tbxDefaulToBinCodeForSTRequestSearch.GotFocus += new EventHandler(tbServerAddress_GotFocus);
				tbxDefaulToBinCodeForSTRequestSearch.LostFocus += new EventHandler(tbServerAddress_LostFocus);

				tpPrinter.Controls.Add(lblDefaulToBinCodeForSTRequestSearch);
				tpPrinter.Controls.Add(tbxDefaulToBinCodeForSTRequestSearch);

				//Delivery warehouse

				chbShowWhsForDelivery.Location = new Point(9, 340);
				chbShowWhsForDelivery.Name = "chbShowWhsForDelivery";
				chbShowWhsForDelivery.Size = new Size(320, 20);
				chbShowWhsForDelivery.TabIndex = 36;
				chbShowWhsForDelivery.Text = CylaLia.Tools.CF.Translator.CurrentTranslator.Translate("Show warehouse on delivery");
				chbShowWhsForDelivery.Checked = true;

				lblDefaultWhsForDelivery.Location = new Point(6, 360);
				lblDefaultWhsForDelivery.Name = "lblDefaultWhsForDelivery";
				lblDefaultWhsForDelivery.Size = new Size(320, 20);
				lblDefaultWhsForDelivery.TabIndex = 36;
				lblDefaultWhsForDelivery.Text = CylaLia.Tools.CF.Translator.CurrentTranslator.Translate("Delivery Warehouse");
				lblDefaultWhsForDelivery.TextAlign = ContentAlignment.MiddleLeft;

				tbxDefaultWhsForDelivery.Anchor =
					AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
				tbxDefaultWhsForDelivery.Location = new Point(9, 380);
				tbxDefaultWhsForDelivery.Name = "tbxDefaultWhsForDelivery";
				tbxDefaultWhsForDelivery.Size = new Size(290, 20);
				tbxDefaultWhsForDelivery.GotFocus += new EventHandler(tbServerAddress_GotFocus);
				tbxDefaultWhsForDelivery.LostFocus += new EventHandler(tbServerAddress_LostFocus);

				tpPrinter.Controls.Add(this.tbxDefaultWhsForDelivery);
				tpPrinter.Controls.Add(this.lblDefaultWhsForDelivery);
				tpPrinter.Controls.Add(this.chbShowWhsForDelivery);

				//Goods Issue warehouse

				chbShowWhsForGoodsIssue.Location = new Point(9, 410);
				chbShowWhsForGoodsIssue.Name = "chbShowWhsForGoodsIssue";
				chbShowWhsForGoodsIssue.Size = new Size(320, 20);
				chbShowWhsForGoodsIssue.TabIndex = 36;
				chbShowWhsForGoodsIssue.Text = CylaLia.Tools.CF.Translator.CurrentTranslator.Translate("Show warehouse on Goods Issue");
				chbShowWhsForGoodsIssue.Checked = true;

				lblDefaultWhsForGoodsIssue.Location = new Point(6, 430);
				lblDefaultWhsForGoodsIssue.Name = "lblDefaultWhsForGoodsIssue";
				lblDefaultWhsForGoodsIssue.Size = new Size(320, 20);
				lblDefaultWhsForGoodsIssue.TabIndex = 36;
				lblDefaultWhsForGoodsIssue.Text = CylaLia.Tools.CF.Translator.CurrentTranslator.Translate("Goods Issue warehouse");
				lblDefaultWhsForGoodsIssue.TextAlign = ContentAlignment.MiddleLeft;

				tbxDefaultWhsForGoodsIssue.Anchor =
					AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
				tbxDefaultWhsForGoodsIssue.Location = new Point(9, 450);
				tbxDefaultWhsForGoodsIssue.Name = "tbxDefaultWhsForGoodsIssue";
				tbxDefaultWhsForGoodsIssue.Size = new Size(290, 20);
				tbxDefaultWhsForGoodsIssue.GotFocus += new EventHandler(tbServerAddress_GotFocus);
				tbxDefaultWhsForGoodsIssue.LostFocus += new EventHandler(tbServerAddress_LostFocus);

				tpPrinter.Controls.Add(this.chbShowWhsForGoodsIssue);
				tpPrinter.Controls.Add(this.tbxDefaultWhsForGoodsIssue);
				tpPrinter.Controls.Add(this.lblDefaultWhsForGoodsIssue);

				//Production Receipt warehouse

				chbShowWhsForProductionReceipt.Location = new Point(9, 480);
				chbShowWhsForProductionReceipt.Name = "chbShowWhsForProductionReceipt";
				chbShowWhsForProductionReceipt.Size = new Size(320, 20);
				chbShowWhsForProductionReceipt.TabIndex = 36;
				chbShowWhsForProductionReceipt.Text = CylaLia.Tools.CF.Translator.CurrentTranslator.Translate("Show warehouse on production receipt");
				chbShowWhsForProductionReceipt.Checked = true;

				lblDefaultWhsForProductionReceipt.Location = new Point(6, 500);
				lblDefaultWhsForProductionReceipt.Name = "lblDefaultWhsForProductionReceipt";
				lblDefaultWhsForProductionReceipt.Size = new Size(320, 20);
				lblDefaultWhsForProductionReceipt.TabIndex = 36;
				lblDefaultWhsForProductionReceipt.Text = CylaLia.Tools.CF.Translator.CurrentTranslator.Translate("Production receipt warehouse");
				lblDefaultWhsForProductionReceipt.TextAlign = ContentAlignment.MiddleLeft;

				tbxDefaultWhsForProductionReceipt.Anchor =
					AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
				tbxDefaultWhsForProductionReceipt.Location = new Point(9, 520);
				tbxDefaultWhsForProductionReceipt.Name = "tbxDefaultWhsForProductionReceipt";
				tbxDefaultWhsForProductionReceipt.Size = new Size(290, 20);
				tbxDefaultWhsForProductionReceipt.GotFocus += new EventHandler(tbServerAddress_GotFocus);
				tbxDefaultWhsForProductionReceipt.LostFocus += new EventHandler(tbServerAddress_LostFocus);

				tpPrinter.Controls.Add(this.chbShowWhsForProductionReceipt);
				tpPrinter.Controls.Add(this.lblDefaultWhsForProductionReceipt);
				tpPrinter.Controls.Add(this.tbxDefaultWhsForProductionReceipt);

				//Pick and Pack warehouse

				lblDefaultWhsForPickAndPack.Location = new Point(6, 550);
				lblDefaultWhsForPickAndPack.Name = "lblDefaultWhsForPickAndPack";
				lblDefaultWhsForPickAndPack.Size = new Size(320, 20);
				lblDefaultWhsForPickAndPack.TabIndex = 36;
				lblDefaultWhsForPickAndPack.Text = CylaLia.Tools.CF.Translator.CurrentTranslator.Translate("Pick and Pack warehouse");
				lblDefaultWhsForPickAndPack.TextAlign = ContentAlignment.MiddleLeft;

				tbxDefaultWhsForPickAndPack.Anchor =
					AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
				tbxDefaultWhsForPickAndPack.Location = new Point(9, 570);
				tbxDefaultWhsForPickAndPack.Name = "tbxDefaultWhsForPickAndPack";
				tbxDefaultWhsForPickAndPack.Size = new Size(290, 20);
				tbxDefaultWhsForPickAndPack.GotFocus += new EventHandler(tbServerAddress_GotFocus);
				tbxDefaultWhsForPickAndPack.LostFocus += new EventHandler(tbServerAddress_LostFocus);

				tpPrinter.Controls.Add(this.lblDefaultWhsForPickAndPack);
				tpPrinter.Controls.Add(this.tbxDefaultWhsForPickAndPack);


				//SU Pick and Pack warehouse

				chbShowWhsForSUPickAndPack.Location = new Point(9, 600);
				chbShowWhsForSUPickAndPack.Name = "chbShowWhsForSUPickAndPack";
				chbShowWhsForSUPickAndPack.Size = new Size(300, 20);
				chbShowWhsForSUPickAndPack.TabIndex = 36;
				chbShowWhsForSUPickAndPack.Text = CylaLia.Tools.CF.Translator.CurrentTranslator.Translate("Show warehouse on HU Pick and Pack");
				chbShowWhsForSUPickAndPack.Checked = true;

				lblDefaultWhsForSUPickAndPack.Location = new Point(6, 620);
				lblDefaultWhsForSUPickAndPack.Name = "lblDefaultWhsForSUPickAndPack";
				lblDefaultWhsForSUPickAndPack.Size = new Size(300, 20);
				lblDefaultWhsForSUPickAndPack.TabIndex = 36;
				lblDefaultWhsForSUPickAndPack.Text = CylaLia.Tools.CF.Translator.CurrentTranslator.Translate("HU Pick and Pack warehouse");
				lblDefaultWhsForSUPickAndPack.TextAlign = ContentAlignment.MiddleLeft;

				tbxDefaultWhsForSUPickAndPack.Anchor =
					AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
				tbxDefaultWhsForSUPickAndPack.Location = new Point(9, 640);
				tbxDefaultWhsForSUPickAndPack.Name = "tbxDefaultWhsForSUPickAndPack";
				tbxDefaultWhsForSUPickAndPack.Size = new Size(290, 20);
				tbxDefaultWhsForSUPickAndPack.GotFocus += new EventHandler(tbServerAddress_GotFocus);
				tbxDefaultWhsForSUPickAndPack.LostFocus += new EventHandler(tbServerAddress_LostFocus);

				tpPrinter.Controls.Add(this.chbShowWhsForSUPickAndPack);
				tpPrinter.Controls.Add(this.lblDefaultWhsForSUPickAndPack);
				tpPrinter.Controls.Add(this.tbxDefaultWhsForSUPickAndPack);
				// Scales the page by AutoScaleDimensions relative to 96; with 96×96, as
				// InitializeComponent sets, the factor is 1, while 144×144 would give 1.5 and move
				// the text box at y 640 to y 960.
				tpPrinter.Scale(new SizeF(this.AutoScaleDimensions.Width / 96f, this.AutoScaleDimensions.Height / 96f));
				// Added after the designer's two pages, so Documents is page index 2.
				tabControl1.TabPages.Add(tpPrinter);
			}

			{
				// The Scanner page becomes index 3; its labels are anchored to stretch with the
				// width while its text boxes keep their 290-pixel width.
				Resco.Controls.CommonControls.TabPage tpScanner = new Resco.Controls.CommonControls.TabPage();
				tpScanner.Text = CylaLia.Tools.CF.Translator.CurrentTranslator.Translate("Scanner");
				tpScanner.TabItem.CustomSize = new System.Drawing.Size(100, 30);
				tpScanner.TabItem.Enabled = true;
				tpScanner.TabItem.FocusedFont = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Regular);
				tpScanner.TabItem.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Regular);
				tpScanner.TabItem.ImageDefault = ((System.Drawing.Bitmap)(resources.GetObject("resource.ImageDefault")));
				tpScanner.TabItem.ImagePressed = ((System.Drawing.Bitmap)(resources.GetObject("resource.ImagePressed")));
				tpScanner.TabItem.Name = "Scanner";
				tpScanner.TabItem.Text = CylaLia.Tools.CF.Translator.CurrentTranslator.Translate("Scanner");
				tpScanner.TabItem.Visible = true;
				tpScanner.AutoScroll = true;

				lblScannerDesktopPrefix.Location = new Point(6, 10);
				lblScannerDesktopPrefix.Name = "lblScannerDesktopPrefix";
				lblScannerDesktopPrefix.Size = new Size(320, 20);
				lblScannerDesktopPrefix.TabIndex = 36;
				lblScannerDesktopPrefix.Text = CylaLia.Tools.CF.Translator.CurrentTranslator.Translate("Scanner Prefix");
				lblScannerDesktopPrefix.TextAlign = ContentAlignment.MiddleLeft;
				lblScannerDesktopPrefix.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;

				tbxScannerDesktopPrefix.Location = new Point(9, 30);
				tbxScannerDesktopPrefix.Name = "tbxScannerDesktopPrefix";
				tbxScannerDesktopPrefix.Size = new Size(290, 20);

				lblScannerDesktopSufix.Location = new Point(6, 60);
				lblScannerDesktopSufix.Name = "lblScannerDesktopSufix";
				lblScannerDesktopSufix.Size = new Size(320, 20);
				lblScannerDesktopSufix.TabIndex = 36;
				lblScannerDesktopSufix.Text = CylaLia.Tools.CF.Translator.CurrentTranslator.Translate("Scanner Suffix");
				lblScannerDesktopSufix.TextAlign = ContentAlignment.MiddleLeft;
				lblScannerDesktopSufix.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;

				tbxScannerDesktopSufix.Location = new Point(9, 80);
				tbxScannerDesktopSufix.Name = "tbxScannerDesktopSufix";
				tbxScannerDesktopSufix.Size = new Size(290, 20);

				lblScannerDesktopGroupSeparator.Location = new Point(6, 110);
				lblScannerDesktopGroupSeparator.Name = "lblScannerDesktopGroupSeparator";
				lblScannerDesktopGroupSeparator.Size = new Size(320, 20);
				lblScannerDesktopGroupSeparator.TabIndex = 36;
				lblScannerDesktopGroupSeparator.Text = CylaLia.Tools.CF.Translator.CurrentTranslator.Translate("Scanner Group Separator");
				lblScannerDesktopGroupSeparator.TextAlign = ContentAlignment.MiddleLeft;
				lblScannerDesktopGroupSeparator.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;

				tbxScannerDesktopGroupSeparator.Location = new Point(9, 130);
				tbxScannerDesktopGroupSeparator.Name = "tbxScannerDesktopGroupSeparator";
				tbxScannerDesktopGroupSeparator.Size = new Size(290, 20);



				tpScanner.Controls.Add(this.lblScannerDesktopPrefix);
				tpScanner.Controls.Add(this.tbxScannerDesktopPrefix);
				tpScanner.Controls.Add(this.lblScannerDesktopSufix);
				tpScanner.Controls.Add(this.tbxScannerDesktopSufix);
				tpScanner.Controls.Add(this.lblScannerDesktopGroupSeparator);
				tpScanner.Controls.Add(this.tbxScannerDesktopGroupSeparator);

				tabControl1.TabPages.Add(tpScanner);
			}
			// Fills every control from the configuration file now that all of them exist and carry
			// their defaults.
			InitControls();
			// Second half of the scaling begun at the top of Load, done now that the Documents and
			// Scanner pages exist so ApplyResize reaches their controls as well.
			if (scaleFactor.widthScaleFactor != 1 || scaleFactor.heightScaleFactor != 1) {
				CylaLia.Controls.Tools.ScaleTools.ApplyResize((Form.ControlCollection)Controls, scaleFactor.widthScaleFactor, scaleFactor.heightScaleFactor);
				WindowState = FormWindowState.Maximized;

			}

			// One worker thread loads printers and then weight scales in sequence, so the form
			// stays responsive during network calls. As a foreground thread it runs to the end
			// even after the form closes; _lockLoadTheard then keeps it away from the controls.
			Thread t1 = new Thread(() => {
				LoadAllDataPrinterName();
				LoadAllDataWeightScale();
			}
			);
			t1.Start();
			// Restores the default cursor once the worker has been started; loading continues in
			// the background.
			Cursor.Current = Cursors.Default;
		}

		/// <summary>
		/// Reads the version from the entry executable's file metadata through AssemblyName, so it
		/// reports that executable's assembly version whichever assembly this form is in.
		/// </summary>
		private string GetClientVersion() {
			return AssemblyName.GetAssemblyName(Assembly.GetEntryAssembly().Location).Version.ToString();
		}

		/// <summary>
		/// Stops early when ValidationEmptySettings finds no configuration file. Otherwise it asks
		/// the server for its info, replaces the company fields with the locally selected company,
		/// and appends the client version, connected user and terminal ID.
		/// </summary>
		private void btnServerInfo_Click(object sender, EventArgs e) {
			if (!ValidationEmptySettings())
				return;
			if (toolTipShow == false) {
				// GetOrCreate returns the shared connection stored under "Connection", the same
				// key the loaders and the multi-tenant check use.
				ServerConnection serverConnection = OpenNETCF.IoC.RootWorkItem.Items.GetOrCreate<ServerConnection>(
					 "Connection"
					 );

				Resco.Controls.OutlookControls.ToolTip tooltip = new Resco.Controls.OutlookControls.ToolTip();
				CylaLia.WebAPI.Model.UI.ServerInfo serverInfo = serverConnection.GetServerInfo();
				// When GetServerInfo returns null the balloon carries only the client, user and
				// terminal lines.
				if (serverInfo != null) {
					serverInfo.CompanyName = CylaLia.Tools.Common.Tools.CompanyManager.Manager.CompanyName;
					serverInfo.CompanyDB = CylaLia.Tools.Common.Tools.CompanyManager.Manager.DatabaseName;
					serverInfo.ServerName = CylaLia.Tools.Common.Tools.CompanyManager.Manager.ServerName;
				}
				tooltip.ShowTitle = true;
				tooltip.Style = ToolTipStyle.Balloon;
				tooltip.TitleText = "About CT WMS Client";
				tooltip.TitleHeight = 15;

				if (serverInfo != null) {
					tooltip.Text = serverInfo.ToString();
				}

				// Appended straight after the server text with no separator, so any line break
				// between them must come from ServerInfo.ToString().
				tooltip.Text += "Client Version: " + GetClientVersion();
				CylaLia.Connection.ConnectionUser userInfo =
						OpenNETCF.IoC.RootWorkItem.Services.Get<CylaLia.Connection.ConnectionUser>();
				if (userInfo != null) {
					tooltip.Text += userInfo.ToString();
				}

				// The terminal ID always starts on its own line through the leading CRLF.
				tooltip.Text = tooltip.Text + "\r\nTerminal ID: " + CylaLia.ProcessForce.WorkRegistration.Data.Configurations.HardwareKey.GetNewUniqueId();

				// Added to tabPage1 and sized with UpdateSize before Show, so the centering below
				// uses the balloon's final size.
				tabPage1.Controls.Add(tooltip);
				tooltip.UpdateSize();
				tooltip.Click += ToolTip_Click;
				// Centers the balloon on the form: a 800×330 form and a 300×120 balloon give (250,
				// 105).
				tooltip.Show(new Point(this.Width / 2 - tooltip.Width / 2, this.Height / 2 - tooltip.Height / 2));

			}
		}
		/// <summary>
		/// Clears toolTipShow when the user clicks the balloon.
		/// </summary>
		public void ToolTip_Click(object obj, EventArgs e) {
			toolTipShow = false;
		}

		/// <summary>
		/// The lock flag is raised before Dispose so a worker still loading printers or scales
		/// skips its Invoke calls; nothing is written to the configuration file.
		/// </summary>
		private void ibtnCancel_Click(object sender, EventArgs e) {
			_lockLoadTheard = true;
			DialogResult = DialogResult.Cancel;
			this.Dispose();
		}

		private void ibtnSave_Click(object sender, EventArgs e) {
			if (string.IsNullOrEmpty(tbServerAddress.Text)) {
				MessageBoxEx.Show(CylaLia.Tools.CF.Translator.CurrentTranslator.Translate("URL cannot be empty"));
				return;
			}
			Uri uriResult = null;
			if (!Uri.TryCreate(tbServerAddress.Text, UriKind.Absolute, out uriResult)) {
				MessageBoxEx.Show(CylaLia.Tools.CF.Translator.CurrentTranslator.Translate("Incorrect URL format"));
				return;
			}
			// SaveSettings also sets DialogResult to OK and raises _lockLoadTheard before the form
			// is disposed.
			SaveSettings();
			RemoveScannerBarCode();
			this.Dispose();
		}

		/// <summary>
		/// True copies local settings to the global file unless the global file is already the
		/// active one; false deletes the global settings. A failure shows an error message and the
		/// save continues with whatever file Utils.ConfigurationFile then names.
		/// </summary>
		private void InitLocalOrGlobalSettings(bool useGlobalSettings) {
			if (useGlobalSettings) {
				if (!Utils.IsGlobalConfigurationFile) {
					if (!Utils.CopyLocalSettingsToGlobal()) {
						MessageBoxEx.Show("Error when copy local settings to global", "Error");
						return;
					}
				}
			}
			else {
				if (!Utils.DeleteGlobalSettings()) {
					MessageBoxEx.Show("Error when delete global settings", "Error");
				}
			}
		}

		/// <summary>
		/// Writes every setting on the form into the active configuration file, then stores the
		/// chosen weight scale through WeightScaleSettings. Values are read straight from the
		/// controls, so it must run on the UI thread.
		/// </summary>
		private void SaveSettings() {
			// Runs first so Utils.ConfigurationFile is read only after any copy to or delete of
			// the global settings.
			InitLocalOrGlobalSettings(chbShowButtonUseGlobalSettings.Checked);
			string filePath = Utils.ConfigurationFile;


			// A missing file is created as a copy of the executable's own configuration, so keys
			// this form does not manage are carried over.
			if (!File.Exists(filePath))
				ConfigurationManager.OpenExeConfiguration(Assembly.GetEntryAssembly().GetModules()[0].FullyQualifiedName).SaveAs(filePath);

			Configuration config =
			  ConfigurationManager.OpenMappedExeConfiguration(
			  new ExeConfigurationFileMap() { ExeConfigFilename = filePath }, ConfigurationUserLevel.None);


			// Each managed key is removed before being added again, because
			// KeyValueConfigurationCollection.Add on an existing key appends the new value after a
			// comma. An old "True" plus a new "False" would become "True,False", which
			// bool.TryParse in InitControls rejects and reads as false.
			config.AppSettings.Settings.Remove("serverAddress");
			config.AppSettings.Settings.Remove("ShowWarehousesForGRPO");
			config.AppSettings.Settings.Remove("DefualtWhsForGRPO");
			config.AppSettings.Settings.Remove("ShowWarehousesForGoodsReceipt");
			config.AppSettings.Settings.Remove("DefaultWhsForGoodsReceipt");
			config.AppSettings.Settings.Remove("DefualtWhsForST");
			config.AppSettings.Settings.Remove("ShowWarehousesForST");
			config.AppSettings.Settings.Remove("DefualtWhsForSTDestination");
			config.AppSettings.Settings.Remove("DefaulToBinCodeForSTRequestSearch");
			config.AppSettings.Settings.Remove("ShowWarehousesForSTDestination");
			config.AppSettings.Settings.Remove("DefualtWhsForDelivery");
			config.AppSettings.Settings.Remove("ShowWarehousesForDelivery");
			config.AppSettings.Settings.Remove("DefualtWhsForGoodsIssue");
			config.AppSettings.Settings.Remove("ShowWarehousesForGoodsIssue");
			config.AppSettings.Settings.Remove("ShowWarehousesForStockCounting");
			config.AppSettings.Settings.Remove("DefaultWhsForStockCounting");
			config.AppSettings.Settings.Remove("PrinterName");
			config.AppSettings.Settings.Remove("ShowWarehousesForProductionReceipt");
			config.AppSettings.Settings.Remove("DefaultWhsForProductionReceipt");
			config.AppSettings.Settings.Remove("ShowWarehousesForPickAndPack");
			config.AppSettings.Settings.Remove("DefaultWhsForPickAndPack");
			config.AppSettings.Settings.Remove("ShowWarehousesForSUPickAndPack");
			config.AppSettings.Settings.Remove("DefaultWhsForSUPickAndPack");
			config.AppSettings.Settings.Remove("FullScreen");
			config.AppSettings.Settings.Remove("FullScreenForLoginPanel");
			config.AppSettings.Settings.Remove("FullScreenCalculator");
			config.AppSettings.Settings.Remove("ShowButtonsBorder");
			config.AppSettings.Settings.Remove("ScannerPrefix");
			config.AppSettings.Settings.Remove("ScannerSufix");
			config.AppSettings.Settings.Remove("ScannerGroupSeparator");

			// Booleans are stored as bool.ToString(), "True" or "False", which InitControls reads
			// back with bool.TryParse.
			config.AppSettings.Settings.Add("serverAddress", tbServerAddress.Text);
			config.AppSettings.Settings.Add("ShowWarehousesForGRPO", chbShowWhsForGRPO.Checked.ToString());
			config.AppSettings.Settings.Add("DefualtWhsForGRPO", tbxDefaultWhsForGRPO.Text);
			config.AppSettings.Settings.Add("ShowWarehousesForGoodsReceipt", chbShowWhsForGoodsReceipt.Checked.ToString());
			config.AppSettings.Settings.Add("DefaultWhsForGoodsReceipt", tbxDefaultWhsForGoodsReceipt.Text);
			config.AppSettings.Settings.Add("DefualtWhsForST", tbxDefaultWhsForSTSource.Text);
			config.AppSettings.Settings.Add("ShowWarehousesForST", chbShowWhsForSTSource.Checked.ToString());
			config.AppSettings.Settings.Add("DefualtWhsForSTDestination", tbxDefaultWhsForSTDestination.Text);
			config.AppSettings.Settings.Add("ShowWarehousesForSTDestination", chbShowWhsForSTDestination.Checked.ToString());
			config.AppSettings.Settings.Add("DefaulToBinCodeForSTRequestSearch", tbxDefaulToBinCodeForSTRequestSearch.Text);
			config.AppSettings.Settings.Add("DefualtWhsForDelivery", tbxDefaultWhsForDelivery.Text);
			config.AppSettings.Settings.Add("ShowWarehousesForDelivery", chbShowWhsForDelivery.Checked.ToString());
			config.AppSettings.Settings.Add("DefualtWhsForGoodsIssue", tbxDefaultWhsForGoodsIssue.Text);
			config.AppSettings.Settings.Add("ShowWarehousesForGoodsIssue", chbShowWhsForGoodsIssue.Checked.ToString());
			config.AppSettings.Settings.Add("ShowWarehousesForProductionReceipt", chbShowWhsForProductionReceipt.Checked.ToString());
			config.AppSettings.Settings.Add("DefaultWhsForProductionReceipt", tbxDefaultWhsForProductionReceipt.Text);
			config.AppSettings.Settings.Add("DefaultWhsForPickAndPack", tbxDefaultWhsForPickAndPack.Text);
			config.AppSettings.Settings.Add("ShowWarehousesForSUPickAndPack", chbShowWhsForSUPickAndPack.Checked.ToString());
			config.AppSettings.Settings.Add("DefaultWhsForSUPickAndPack", tbxDefaultWhsForSUPickAndPack.Text);
			config.AppSettings.Settings.Add("ShowButtonsBorder", chbShowButtonBorder.Checked.ToString());


			// The three timeouts are added as "60000" only when absent, so values already in the
			// file are kept.
			if (!config.AppSettings.Settings.AllKeys.Contains("TimeoutGet")) {
				config.AppSettings.Settings.Add("TimeoutGet", "60000");
			}
			if (!config.AppSettings.Settings.AllKeys.Contains("TimeoutPut")) {
				config.AppSettings.Settings.Add("TimeoutPut", "60000");
			}
			if (!config.AppSettings.Settings.AllKeys.Contains("TimeoutPost")) {
				config.AppSettings.Settings.Add("TimeoutPost", "60000");
			}

			// The stored printer is the combo's key, the server's dictionary key, not its display
			// name; LoadAllDataPrinterName matches that key next time. With no selection an empty
			// value is written.
			if (cbPrinterName.SelectedValue != null)
				config.AppSettings.Settings.Add("PrinterName", cbPrinterName.SelectedValue.ToString()
				);
			else
				config.AppSettings.Settings.Add("PrinterName", "");

			// scale is removed here instead of in the block above; the same remove-then-add rule
			// applies.
			config.AppSettings.Settings.Remove("scale");
			config.AppSettings.Settings.Add("scale", chbScale.Checked.ToString()
			);
			config.AppSettings.Settings.Add("FullScreen", chbFullScreen.Checked.ToString()
				);
			config.AppSettings.Settings.Add("FullScreenForLoginPanel", chbFullScreenForLoginPanel.Checked.ToString()
				);
			config.AppSettings.Settings.Add("FullScreenCalculator", chbFullScreenCalculator.Checked.ToString()
			);

			config.AppSettings.Settings.Add("ScannerPrefix", tbxScannerDesktopPrefix.Text);
			config.AppSettings.Settings.Add("ScannerSufix", tbxScannerDesktopSufix.Text);
			config.AppSettings.Settings.Add("ScannerGroupSeparator", tbxScannerDesktopGroupSeparator.Text);

			// Passing true for forceSaveAll saves the file even when nothing is seen as modified.
			config.Save(ConfigurationSaveMode.Modified, true);
			// The weight scale lives in WeightScaleSettings, not appSettings; a null selection or
			// the value "-1" leaves the stored scale unchanged, and RefreshManager runs either
			// way.
			if (cmbCTWeightScale.SelectedValue != null && !cmbCTWeightScale.SelectedValue.ToString().Equals("-1")) {
				WeightScaleSettings.Manager.SetWeightScaleID(
					cmbCTWeightScale.SelectedValue.ToString(),
					cmbCTWeightScale.Text);
			}
			WeightScaleSettings.Manager.RefreshManager();

			// DialogResult OK tells the caller settings were written; the lock stops the worker
			// before ibtnSave_Click disposes the form.
			DialogResult = DialogResult.OK;
			_lockLoadTheard = true;
		}

		/// <summary>
		/// Opens the active configuration file, or the executable's own configuration when that
		/// file does not exist, and copies each known key into its control. Company name comes from
		/// CompanyManager instead of the file.
		/// </summary>
		private void InitControls() {
			Configuration config;
			string filePath = Utils.ConfigurationFile;
			if (!File.Exists(filePath)) {
				config = ConfigurationManager.OpenExeConfiguration(Assembly.GetEntryAssembly().GetModules()[0].FullyQualifiedName);
			}
			else {
				config = ConfigurationManager.OpenMappedExeConfiguration(
				   new ExeConfigurationFileMap() { ExeConfigFilename = filePath }, ConfigurationUserLevel.None);
			}
			// Expects serverAddress in whichever configuration is opened; unlike the keys below it
			// is read without a presence check.
			tbServerAddress.Text = config.AppSettings.Settings["serverAddress"].Value;

			// Each pair below follows one rule: an absent key leaves the Load default (show boxes
			// checked, text boxes empty), and a present key is applied even when it is not a
			// boolean, since TryParse then gives false. "True" or "true" checks the box, "yes"
			// unchecks it.
			if (config.AppSettings.Settings.AllKeys.Contains("DefualtWhsForGRPO")) {
				tbxDefaultWhsForGRPO.Text = config.AppSettings.Settings["DefualtWhsForGRPO"].Value;
			}
			if (config.AppSettings.Settings.AllKeys.Contains("ShowWarehousesForGRPO")) {
				string displayWhsGRPO = config.AppSettings.Settings["ShowWarehousesForGRPO"].Value;
				bool checkedWhsGRPO = false;
				bool.TryParse(displayWhsGRPO, out checkedWhsGRPO);
				chbShowWhsForGRPO.Checked = checkedWhsGRPO;
			}


			if (config.AppSettings.Settings.AllKeys.Contains("DefaultWhsForGoodsReceipt")) {
				tbxDefaultWhsForGoodsReceipt.Text = config.AppSettings.Settings["DefaultWhsForGoodsReceipt"].Value;
			}
			if (config.AppSettings.Settings.AllKeys.Contains("ShowWarehousesForGoodsReceipt")) {
				string displayWhsGRPO = config.AppSettings.Settings["ShowWarehousesForGoodsReceipt"].Value;
				bool checkedWhsGRPO = false;
				bool.TryParse(displayWhsGRPO, out checkedWhsGRPO);
				chbShowWhsForGoodsReceipt.Checked = checkedWhsGRPO;
			}


			if (config.AppSettings.Settings.AllKeys.Contains("DefualtWhsForST")) {
				tbxDefaultWhsForSTSource.Text = config.AppSettings.Settings["DefualtWhsForST"].Value;
			}
			if (config.AppSettings.Settings.AllKeys.Contains("ShowWarehousesForST")) {
				string displayWhsGRPO = config.AppSettings.Settings["ShowWarehousesForST"].Value;
				bool checkedWhsGRPO = false;
				bool.TryParse(displayWhsGRPO, out checkedWhsGRPO);
				chbShowWhsForSTSource.Checked = checkedWhsGRPO;
			}

			if (config.AppSettings.Settings.AllKeys.Contains("DefualtWhsForSTDestination")) {
				tbxDefaultWhsForSTDestination.Text = config.AppSettings.Settings["DefualtWhsForSTDestination"].Value;
			}
			if (config.AppSettings.Settings.AllKeys.Contains("ShowWarehousesForSTDestination")) {
				string displayWhsGRPO = config.AppSettings.Settings["ShowWarehousesForSTDestination"].Value;
				bool checkedWhsGRPO = false;
				bool.TryParse(displayWhsGRPO, out checkedWhsGRPO);
				chbShowWhsForSTDestination.Checked = checkedWhsGRPO;
			}
			if (config.AppSettings.Settings.AllKeys.Contains("DefaulToBinCodeForSTRequestSearch")) {
				tbxDefaulToBinCodeForSTRequestSearch.Text = config.AppSettings.Settings["DefaulToBinCodeForSTRequestSearch"].Value;
			}

			if (config.AppSettings.Settings.AllKeys.Contains("DefualtWhsForDelivery")) {
				tbxDefaultWhsForDelivery.Text = config.AppSettings.Settings["DefualtWhsForDelivery"].Value;
			}
			if (config.AppSettings.Settings.AllKeys.Contains("ShowWarehousesForDelivery")) {
				string displayWhsGRPO = config.AppSettings.Settings["ShowWarehousesForDelivery"].Value;
				bool checkedWhsGRPO = false;
				bool.TryParse(displayWhsGRPO, out checkedWhsGRPO);
				chbShowWhsForDelivery.Checked = checkedWhsGRPO;
			}

			if (config.AppSettings.Settings.AllKeys.Contains("DefualtWhsForGoodsIssue")) {
				tbxDefaultWhsForGoodsIssue.Text = config.AppSettings.Settings["DefualtWhsForGoodsIssue"].Value;
			}
			if (config.AppSettings.Settings.AllKeys.Contains("ShowWarehousesForGoodsIssue")) {
				string displayWhsGRPO = config.AppSettings.Settings["ShowWarehousesForGoodsIssue"].Value;
				bool checkedWhsGRPO = false;
				bool.TryParse(displayWhsGRPO, out checkedWhsGRPO);
				chbShowWhsForGoodsIssue.Checked = checkedWhsGRPO;
			}

			if (config.AppSettings.Settings.AllKeys.Contains("ShowWarehousesForProductionReceipt")) {
				string displayWhsGRPO = config.AppSettings.Settings["ShowWarehousesForProductionReceipt"].Value;
				bool checkedWhsGRPO = false;
				bool.TryParse(displayWhsGRPO, out checkedWhsGRPO);
				chbShowWhsForProductionReceipt.Checked = checkedWhsGRPO;
			}
			if (config.AppSettings.Settings.AllKeys.Contains("DefaultWhsForProductionReceipt")) {
				tbxDefaultWhsForProductionReceipt.Text = config.AppSettings.Settings["DefaultWhsForProductionReceipt"].Value;
			}

			if (config.AppSettings.Settings.AllKeys.Contains("DefaultWhsForPickAndPack")) {
				tbxDefaultWhsForPickAndPack.Text = config.AppSettings.Settings["DefaultWhsForPickAndPack"].Value;
			}
			if (config.AppSettings.Settings.AllKeys.Contains("DefaultWhsForSUPickAndPack")) {
				tbxDefaultWhsForSUPickAndPack.Text = config.AppSettings.Settings["DefaultWhsForSUPickAndPack"].Value;
			}
			if (config.AppSettings.Settings.AllKeys.Contains("ShowWarehousesForSUPickAndPack")) {
				string displayStockCounting = config.AppSettings.Settings["ShowWarehousesForSUPickAndPack"].Value;
				bool checkedStockCounting = false;
				bool.TryParse(displayStockCounting, out checkedStockCounting);
				chbShowWhsForSUPickAndPack.Checked = checkedStockCounting;
			}

			// An absent FullScreen keeps the true default from Load, while the login panel,
			// calculator and button border boxes default to unchecked.
			if (config.AppSettings.Settings.AllKeys.Contains("FullScreen")) {
				string fullScreen = config.AppSettings.Settings["FullScreen"].Value;
				bool checkFullScreen = false;
				bool.TryParse(fullScreen, out checkFullScreen);
				chbFullScreen.Checked = checkFullScreen;
			}

			if (config.AppSettings.Settings.AllKeys.Contains("FullScreenForLoginPanel")) {
				string fullScreen = config.AppSettings.Settings["FullScreenForLoginPanel"].Value;
				bool checkFullScreen = false;
				bool.TryParse(fullScreen, out checkFullScreen);
				chbFullScreenForLoginPanel.Checked = checkFullScreen;
			}

			if (config.AppSettings.Settings.AllKeys.Contains("FullScreenCalculator")) {
				string fullScreen = config.AppSettings.Settings["FullScreenCalculator"].Value;
				bool checkFullScreen = false;
				bool.TryParse(fullScreen, out checkFullScreen);
				chbFullScreenCalculator.Checked = checkFullScreen;
			}

			if (config.AppSettings.Settings.AllKeys.Contains("ShowButtonsBorder")) {
				string fullScreen = config.AppSettings.Settings["ShowButtonsBorder"].Value;
				bool checkFullScreen = false;
				bool.TryParse(fullScreen, out checkFullScreen);
				chbShowButtonBorder.Checked = checkFullScreen;
			}


			// The scale box defaults to unchecked from InitializeComponent; checking it later runs
			// chbScale_CheckStateChanged, which may enable the scale combo.
			if (config.AppSettings.Settings.AllKeys.Contains("scale")) {
				string stringScale = config.AppSettings.Settings["scale"].Value;
				bool booleanScale = false;
				bool.TryParse(stringScale, out booleanScale);
				chbScale.Checked = booleanScale;
			}

			//Scanner
			if (config.AppSettings.Settings.AllKeys.Contains("ScannerPrefix")) {
				string prefix = config.AppSettings.Settings["ScannerPrefix"].Value;
				tbxScannerDesktopPrefix.Text = prefix;
			}
			else {
				tbxScannerDesktopPrefix.Text = "02";
			}
			if (config.AppSettings.Settings.AllKeys.Contains("ScannerSufix")) {
				string prefix = config.AppSettings.Settings["ScannerSufix"].Value;
				tbxScannerDesktopSufix.Text = prefix;
			}
			else {
				tbxScannerDesktopSufix.Text = "03";
			}
			if (config.AppSettings.Settings.AllKeys.Contains("ScannerGroupSeparator")) {
				string prefix = config.AppSettings.Settings["ScannerGroupSeparator"].Value;
				tbxScannerDesktopGroupSeparator.Text = prefix;
			}
			else {
				tbxScannerDesktopGroupSeparator.Text = "29";
			}

			// Filled from CompanyManager on every load, so it reflects the company currently
			// chosen rather than anything stored by this form.
			tbxCompanyName.Text = CylaLia.Tools.Common.Tools.CompanyManager.Manager.CompanyName;
		}

		private void tbServerAddress_GotFocus(object sender, EventArgs e) {
		}

		private void tbServerAddress_LostFocus(object sender, EventArgs e) {

		}
		private void RemoveScannerBarCode() {

		}

		/// <summary>
		/// Runs on the worker thread: fetches the printer dictionary from the server, reads the
		/// saved printer key, binds the list to cbPrinterName and picks a selection. Every control
		/// change goes through Invoke, and nothing after the request touches controls once
		/// _lockLoadTheard is set.
		/// </summary>
		private void LoadAllDataPrinterName() {

			Dictionary<string, string> printers = new Dictionary<string, string>();
			List<KeyValuePair<string, string>> presentListPrinters = new List<KeyValuePair<string, string>>();
			ServerConnection serverConnection = OpenNETCF.IoC.RootWorkItem.Items.GetOrCreate<ServerConnection>(
				 "Connection"
				 );
			// Without a session token no request is made: the combo gets an empty list and a
			// log-in prompt, and stays disabled as InitializeComponent left it.
			if (string.IsNullOrEmpty(serverConnection.GetToken())) {
				cbPrinterName.Invoke(new ThreadStart(delegate {
					cbPrinterName.DataSource = new BindingSource(presentListPrinters, null);
					cbPrinterName.Text = CylaLia.Tools.CF.Translator.CurrentTranslator.Translate("Please log in to CylaLia WMS Server");
				}));
				return;
			}
			try {
				ConnectionResult printerResult = serverConnection.Get("api/Printer/getallprintername");
				if (printerResult.StatusCode == System.Net.HttpStatusCode.OK) {
					// The body is a JSON object whose property names become keys and whose values
					// become display names; {"P1":"Label printer"} binds one item showing Label
					// printer with value "P1".
					printers = JsonConvert.DeserializeObject<Dictionary<string, string>>(printerResult.ResponseContent);

					foreach (KeyValuePair<string, string> printer in printers) {
						KeyValuePair<string, string> temporaryValue = new KeyValuePair<string, string>(printer.Key, printer.Value);
						presentListPrinters.Add(temporaryValue);
					}
				}
				else {
					// On a non-OK status the shown list stays empty, and this empty-key marker
					// steers the selection below to the Not available text.
					printers[""] = "";
				}

				string selectedPritnerName = "";
				{
					// The saved printer key is read from the file directly, matching the key name
					// case-insensitively; with no file it stays empty.
					string filePath = Utils.ConfigurationFile;
					if (File.Exists(filePath)) {
						Configuration config =
					ConfigurationManager.OpenMappedExeConfiguration(
					new ExeConfigurationFileMap() { ExeConfigFilename = filePath }, ConfigurationUserLevel.None);
						if (config.AppSettings.Settings.AllKeys.Count(key =>
														key.Equals("PrinterName", StringComparison.InvariantCultureIgnoreCase))
														> 0)
							selectedPritnerName = config.AppSettings.Settings["PrinterName"].Value;
					}

				}
				if (!_lockLoadTheard) {
					try {
						// Invoke runs each change on the UI thread and blocks this worker until it
						// completes; the data source is bound before DisplayMember and ValueMember
						// are set.
						cbPrinterName.Invoke(new ThreadStart(delegate {
							cbPrinterName.DataSource = new BindingSource(presentListPrinters, null);
						}));

						cbPrinterName.Invoke(new ThreadStart(delegate { cbPrinterName.DisplayMember = "Value"; }));

						cbPrinterName.Invoke(new ThreadStart(delegate { cbPrinterName.ValueMember = "Key"; }));

						// Enabled whenever the server listed at least one printer; with an empty
						// list the combo stays disabled as set in InitializeComponent.
						if (presentListPrinters.Count > 0)
							cbPrinterName.Invoke(new ThreadStart(delegate { cbPrinterName.Enabled = true; }));


						// A saved key the server still lists is selected: saved "P2" with server
						// keys P1 and P2 selects P2. A saved key the server no longer returns
						// falls through to the cases below.
						if (!string.IsNullOrEmpty(selectedPritnerName) && printers.ContainsKey(selectedPritnerName)) {
							cbPrinterName.Invoke(new ThreadStart(delegate { cbPrinterName.SelectedValue = (string.IsNullOrEmpty(selectedPritnerName)) ? "" : selectedPritnerName; }));
						}
						else if (printers.Count == 1 && printers.ContainsKey("0")) {
							cbPrinterName.Invoke(new ThreadStart(delegate { cbPrinterName.SelectedValue = "0"; }));

						}
						else if (printers.Count > 0 && !printers.ContainsKey("")) {
							cbPrinterName.Invoke(new ThreadStart(delegate { cbPrinterName.Text = CylaLia.Tools.CF.Translator.CurrentTranslator.Translate("Select Printer name"); }));
						}
						else {
							cbPrinterName.Invoke(new ThreadStart(delegate {
								cbPrinterName.Text = CylaLia.Tools.CF.Translator.CurrentTranslator.Translate("Not available");
							}));
						}
						// Focus moves to Save once the printer combo is settled.
						ibtnSave.Invoke(new ThreadStart(delegate { ibtnSave.Focus(); }));
					}
					catch (Exception e) {
						log.Error("Load Printer" + e.Message, e);
					}
				}
			}
			catch (Exception e) {
				// A failure in the request, the JSON parse or the file read ends here: the error
				// is logged, and unless the form is closing an empty item is added and the combo
				// disabled.
				log.Error("Load Printer" + e.Message, e);

				try {
					if (!_lockLoadTheard) {



						cbPrinterName.Invoke(new ThreadStart(delegate {
							cbPrinterName.ComboBox.Items.Add("");
						}));
						cbPrinterName.Invoke(new ThreadStart(delegate { cbPrinterName.Enabled = false; }));
					}
				}
				catch (Exception ex) {
					log.Error("Load Printer" + ex.Message, ex);
				}
			}
		}

		
		/// <summary>
		/// Enables the scale combo only when the box is checked and the bound list has more than
		/// one item, meaning the placeholder plus at least one device; before the worker binds data
		/// the source is null and the combo stays disabled.
		/// </summary>
		private void chbScale_CheckStateChanged(object sender, EventArgs e) {
			if (chbScale.Checked && (cmbCTWeightScale.DataSource != null) &&
				((cmbCTWeightScale.DataSource as BindingSource).Count > 1)) {
				cmbCTWeightScale.Enabled = true;
			}
			else cmbCTWeightScale.Enabled = false;

		}

		/// <summary>
		/// Runs on the worker thread after the printer load: refreshes both weight scale managers,
		/// builds a list led by a placeholder with key "0", binds it to cmbCTWeightScale and
		/// selects the saved scale. Controls are touched only through Invoke and only while
		/// _lockLoadTheard is false.
		/// </summary>
		private void LoadAllDataWeightScale() {

			ServerConnection serverConnection = OpenNETCF.IoC.RootWorkItem.Items.GetOrCreate<ServerConnection>(
				   "Connection"
				   );
			List<KeyValuePair<string, string>> presentListWeight = new List<KeyValuePair<string, string>>();
			// Without a session token the combo gets an empty list and a log-in prompt; the return
			// comes before the try, so the finally block does not run.
			if (string.IsNullOrEmpty(serverConnection.GetToken())) {
				cmbCTWeightScale.Invoke(new ThreadStart(delegate {
					cmbCTWeightScale.DataSource = new BindingSource(presentListWeight, null);
					cmbCTWeightScale.Text = CylaLia.Tools.CF.Translator.CurrentTranslator.Translate("Please log in to CylaLia WMS Server");
				}));
				return;
			}
			try {
				// Both managers reload before the saved ID is read, so the ID and the device list
				// come from the same refresh.
				WeightScaleSettings.Manager.RefreshManager();
				WeightScaleManager.Manager.RefreshManager();

				string selectedWeightID = WeightScaleSettings.Manager.WeightScaleId;

				List<KeyValuePair<string, string>> dataQuery = PreparingDataForCmbWeightScale();

				// The placeholder text depends on whether any device exists: none gives "Not
				// available", otherwise "Select Weight Scale".
				if (dataQuery.Count == 0) {
					presentListWeight.Add(new KeyValuePair<string, string>("0", "Not available"));
				}
				else {
					presentListWeight.Add(new KeyValuePair<string, string>("0", "Select Weight Scale"));
				}

				presentListWeight.AddRange(dataQuery);


				if (!_lockLoadTheard) {
					try {
						// The check box is read on the UI thread through Invoke and copied into a
						// local, since this code runs on the worker thread.
						bool scaleEnabled = false;
						chbScale.Invoke(new ThreadStart(delegate {
							scaleEnabled = chbScale.Checked;
						}));
						cmbCTWeightScale.Invoke(new ThreadStart(delegate {
							cmbCTWeightScale.DataSource = new BindingSource(presentListWeight, null);
						})); ;
						// The placeholder is selected first and then replaced by the saved ID when
						// it names a listed device, compared case-insensitively.
						cmbCTWeightScale.Invoke(new ThreadStart(delegate { cmbCTWeightScale.SelectedValue = "0"; }));


						if (!string.IsNullOrEmpty(selectedWeightID) && dataQuery.Exists(prp => prp.Key.Equals(selectedWeightID, StringComparison.InvariantCultureIgnoreCase))) {
							cmbCTWeightScale.Invoke(new ThreadStart(delegate { cmbCTWeightScale.SelectedValue = (string.IsNullOrEmpty(selectedWeightID)) ? "" : selectedWeightID; }));

						}
						// Two devices give three items, so the combo is enabled if Scale is
						// checked; no devices give one item and it stays disabled.
						if ((presentListWeight.Count > 1) & scaleEnabled) {
							cmbCTWeightScale.Invoke(new ThreadStart(delegate { cmbCTWeightScale.Enabled = true; }));
						}

					}
					catch (Exception e) {
						log.Error("Load Weight" + e.Message, e);
					}
				}
			}
			catch (Exception e) {
				// Any failure from the managers or the service is logged; unless the form is
				// closing an empty item is added and the combo disabled.
				log.Error("Load Weight", e);
				try {
					if (!_lockLoadTheard) {

						cmbCTWeightScale.Invoke(new ThreadStart(delegate {
							cmbCTWeightScale.ComboBox.Items.Add("");
						}));
						cmbCTWeightScale.Invoke(new ThreadStart(delegate { cmbCTWeightScale.Enabled = false; }));
					}
				}
				catch (Exception ex) {
					log.Error("Load Weight", ex);
				}
			}
			finally {
				// Runs after both the success and error paths and hands focus to Save, unless the
				// form is closing.
				if (!_lockLoadTheard) {
					ibtnSave.Invoke(new ThreadStart(delegate { ibtnSave.Focus(); }));
				}
			}
		}



		/// <summary>
		/// Maps each device from the weight scale service to an ID and name pair in the order the
		/// service returns them; no devices give an empty list, which the caller labels Not
		/// available.
		/// </summary>
		private List<KeyValuePair<string, string>> PreparingDataForCmbWeightScale() {
			List<KeyValuePair<string, string>> listCmbWeightScale = new List<KeyValuePair<string, string>>();
			foreach (var weightDevices in WeightScaleManager.Manager.WeightScaleService.GetDevices()) {
				listCmbWeightScale.Add(new KeyValuePair<string, string>(weightDevices.ID, weightDevices.Name));
			}
			return listCmbWeightScale;
		}



		/// <summary>
		/// Handles GotFocus on the company box, opening the company chooser when choosing is
		/// enabled. The chooser opens only if a configuration file exists and the multi-tenant
		/// credential check passes.
		/// </summary>
		private void tbxCompanyName_Click(object sender, EventArgs e) {
			if (_enableChooseCompany) {
				// The handler is detached for the duration so focus returning to the box while the
				// chooser runs does not re-enter it; it is re-attached at the end on every path
				// inside this branch.
				this.tbxCompanyName.GotFocus -= new System.EventHandler(this.tbxCompanyName_Click);
				if (ValidationEmptySettings()) {
					this.tbxCompanyName.ReadOnly = true;
					ibtnSave.Focus();//ustawienie focusa na jakikolwiek przycisk. zapobiega to 2-krotnemu otwarciu CompanyTools
					// DoEvents processes pending messages so the focus change to Save takes effect
					// before the chooser opens.
					Application.DoEvents();
					if (ValidationMultiTenantEmptyCredentials()) {

						CylaLia.Controls.Tools.CompanyTools tool = new CylaLia.Controls.Tools.CompanyTools();
						tool.ShowSelectionCompanyForm(_userNameWMS, _passwordWMS);
						// Shows whichever company CompanyManager holds after the chooser closes.
						tbxCompanyName.Text = CylaLia.Tools.Common.Tools.CompanyManager.Manager.CompanyName;
					}
				}
				this.tbxCompanyName.GotFocus += new System.EventHandler(this.tbxCompanyName_Click);
				// Choosing is enabled in this branch, so InitializeComponent had left the box
				// writable; this restores that state.
				this.tbxCompanyName.ReadOnly = false;
			}
		}

		/// <summary>
		/// Ctrl+Tab moves to the next visible page, wrapping around. With pages General, Info
		/// (hidden), Documents and Scanner at 0 to 3, from General it tries index 1, finds it
		/// hidden and selects 2; from Scanner (3 + 1) % 4 gives 0.
		/// </summary>
		private void SettingsForm2_KeyUp(object sender, KeyEventArgs e) {
			if ((e.Control && e.KeyCode == Keys.Tab)) {
				int index = 1;
				while (true) {
					if (this.tabControl1.TabPages[(this.tabControl1.SelectedIndex + index) % this.tabControl1.TabPages.Count].Visible) {
						this.tabControl1.SelectedIndex = (this.tabControl1.SelectedIndex + index) % this.tabControl1.TabPages.Count;
						break;
					}
					index++;
				}
			}
			else if (e.Control && e.KeyCode == Keys.Return) {
				// Ctrl+Enter focuses the first control of the current page.
				this.tabControl1.TabPages[this.tabControl1.SelectedIndex].Controls[0].Focus();
			}



		}

		/// <summary>
		/// Renumbers tab order to match each control's position in the page's collection and
		/// focuses the first; the page needs at least one control.
		/// </summary>
		private void ChangeTabIndeksOnTabPage(Resco.Controls.CommonControls.TabPage tPage) {
			for (int i = 0; i < tPage.Controls.Count; i++) {
				tPage.Controls[i].TabIndex = i;
			}
			tPage.Controls[0].Focus();
		}

		/// <summary>
		/// Returns false with a message only when the user name or password is empty and the server
		/// reports multi-tenant mode. Both credentials filled, or a single-tenant server, return
		/// true without contacting it beyond that check.
		/// </summary>
		private bool ValidationMultiTenantEmptyCredentials() {
			if (string.IsNullOrEmpty(_userNameWMS) || string.IsNullOrEmpty(_passwordWMS)) {
				ServerConnection serverConnection = OpenNETCF.IoC.RootWorkItem.Items.GetOrCreate<ServerConnection>(
							"Connection"
					   );

				if (serverConnection.GetIsMultiTenant()) {
					MessageBoxEx.Show(
						CylaLia.Tools.CF.Translator.CurrentTranslator.Translate(
							"You are using SAP Multi Tenant, please enter your login and password before selecting the database"));
					return false;
				}
			}
			return true;
		}

		/// <summary>
		/// Checks only that the file at ConfigReader.ConfigPath exists, not its content; a missing
		/// file shows a message and returns false, which stops both the info button and the company
		/// chooser.
		/// </summary>
		private bool ValidationEmptySettings() {
			CylaLia.Tools.Config.ConfigReader configReader = new CylaLia.Tools.Config.ConfigReader();



			if (!File.Exists(configReader.ConfigPath)) {
				MessageBoxEx.Show(
					CylaLia.Tools.CF.Translator.CurrentTranslator.Translate("Configuration file not found. Please use settings window.")
				);

				return false;
			}
			return true;
		}

		private System.ComponentModel.IContainer components = null;
		private Resco.Controls.CommonControls.TabControl tabControl1;
		private Resco.Controls.CommonControls.TabPage tabPage1;
		/// <summary>
		/// Info page with terminal name and hardware key boxes; InitializeComponent hides it, so
		/// Ctrl+Tab passes over it.
		/// </summary>
		private Resco.Controls.CommonControls.TabPage tabPage3;
		private System.Windows.Forms.TextBox tbHardwareKey;
		private System.Windows.Forms.Label lblHardwareKey;
		private System.Windows.Forms.TextBox tbTerminalName;
		private System.Windows.Forms.Label lblTerminalName;
		/// <summary>
		/// Starts disabled in InitializeComponent; only LoadAllDataPrinterName enables it, when the
		/// server lists at least one printer.
		/// </summary>
		private CylaLia.Controls.ComboBoxWithFilter cbPrinterName;
		/// <summary>
		/// Must hold an absolute URI before Save proceeds; stored under serverAddress.
		/// </summary>
		private System.Windows.Forms.TextBox tbServerAddress;
		private System.Windows.Forms.Label lblServerAddress;
		private System.Windows.Forms.TextBox tbxCompanyName;
		private System.Windows.Forms.Label lblCompanyName;
		private Resco.Controls.AdvancedComboBox.AdvancedComboBox acbLanguages;
		private System.Windows.Forms.Label lblLanguage;
		private System.Windows.Forms.CheckBox chbScale;
		private Resco.Controls.OutlookControls.ImageButton ibtnSave;
		private Resco.Controls.OutlookControls.ImageButton ibtnCancel;
		private Resco.Controls.AdvancedComboBox.ItemTemplate itemTemplate1;
		private Resco.Controls.AdvancedComboBox.TextCell textCell1;
		private Resco.Controls.AdvancedComboBox.ItemTemplate itemTemplate2;
		private Resco.Controls.AdvancedComboBox.TextCell textCell2;
		private Resco.Controls.AdvancedComboBox.ItemTemplate itemTemplate3;
		private Resco.Controls.AdvancedComboBox.TextCell textCell3;
		private Resco.Controls.AdvancedComboBox.ItemTemplate itemTemplate4;
		private Resco.Controls.AdvancedComboBox.TextCell textCell4;
		private Resco.Controls.AdvancedComboBox.ItemTemplate itemTemplate13;
		private Resco.Controls.AdvancedComboBox.TextCell textCell13;
		private Resco.Controls.AdvancedComboBox.ItemTemplate itemTemplate14;
		private Resco.Controls.AdvancedComboBox.TextCell textCell14;
		private Resco.Controls.AdvancedComboBox.ItemTemplate itemTemplate11;
		private Resco.Controls.AdvancedComboBox.TextCell textCell11;
		private Resco.Controls.AdvancedComboBox.ItemTemplate itemTemplate12;
		private Resco.Controls.AdvancedComboBox.TextCell textCell12;
		private Resco.Controls.AdvancedComboBox.ItemTemplate itemTemplate9;
		private Resco.Controls.AdvancedComboBox.TextCell textCell9;
		private Resco.Controls.AdvancedComboBox.ItemTemplate itemTemplate10;
		private Resco.Controls.AdvancedComboBox.TextCell textCell10;
		private Resco.Controls.AdvancedComboBox.ItemTemplate itemTemplate7;
		private Resco.Controls.AdvancedComboBox.TextCell textCell7;
		private Resco.Controls.AdvancedComboBox.ItemTemplate itemTemplate8;
		private Resco.Controls.AdvancedComboBox.TextCell textCell8;
		private Resco.Controls.AdvancedComboBox.ItemTemplate itemTemplate5;
		private Resco.Controls.AdvancedComboBox.TextCell textCell5;
		private Resco.Controls.AdvancedComboBox.ItemTemplate itemTemplate6;
		private Resco.Controls.AdvancedComboBox.TextCell textCell6;
		private System.Windows.Forms.TextBox tbxcontainersWhs;
		private System.Windows.Forms.TextBox tbxDefaultLplWhs;
		private System.Windows.Forms.Label lblDefaultContainersWhs;
		private System.Windows.Forms.Label lblDefaultLplWhs;
		private System.Windows.Forms.TextBox tbxLplWhs;
		private System.Windows.Forms.TextBox textBox2;
		private System.Windows.Forms.Label lblPrinterName;

		/// <summary>
		/// Creates the designer-built General and Info pages and the form frame, and wires
		/// KeyPreview plus the Load and KeyUp handlers. It reads _enableChooseCompany and
		/// Utils.IsGlobalConfigurationFile and adds the weight scale combo and check boxes created
		/// at declaration, so it must run after those are set, as the constructor ensures.
		/// </summary>
		private void InitializeComponent() {
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SettingsForm2));
			this.tabControl1 = new Resco.Controls.CommonControls.TabControl();
			this.tabPage1 = new Resco.Controls.CommonControls.TabPage();
			this.lblPrinterName = new System.Windows.Forms.Label();
			this.tbxcontainersWhs = new System.Windows.Forms.TextBox();
			this.tbxDefaultLplWhs = new System.Windows.Forms.TextBox();
			this.lblDefaultContainersWhs = new System.Windows.Forms.Label();
			this.lblDefaultLplWhs = new System.Windows.Forms.Label();
			this.ibtnCancel = new Resco.Controls.OutlookControls.ImageButton();
			this.ibtnSave = new Resco.Controls.OutlookControls.ImageButton();
			this.chbScale = new System.Windows.Forms.CheckBox();
			this.acbLanguages = new Resco.Controls.AdvancedComboBox.AdvancedComboBox();
			this.itemTemplate1 = new Resco.Controls.AdvancedComboBox.ItemTemplate();
			this.textCell1 = new Resco.Controls.AdvancedComboBox.TextCell();
			this.itemTemplate2 = new Resco.Controls.AdvancedComboBox.ItemTemplate();
			this.textCell2 = new Resco.Controls.AdvancedComboBox.TextCell();
			this.lblLanguage = new System.Windows.Forms.Label();
			this.cbPrinterName = new CylaLia.Controls.ComboBoxWithFilter();
			this.tbServerAddress = new System.Windows.Forms.TextBox();
			this.lblServerAddress = new System.Windows.Forms.Label();
			this.lblCompanyName = new System.Windows.Forms.Label();
			this.tbxCompanyName = new System.Windows.Forms.TextBox();
			this.itemTemplate13 = new Resco.Controls.AdvancedComboBox.ItemTemplate();
			this.textCell13 = new Resco.Controls.AdvancedComboBox.TextCell();
			this.itemTemplate14 = new Resco.Controls.AdvancedComboBox.ItemTemplate();
			this.textCell14 = new Resco.Controls.AdvancedComboBox.TextCell();
			this.itemTemplate11 = new Resco.Controls.AdvancedComboBox.ItemTemplate();
			this.textCell11 = new Resco.Controls.AdvancedComboBox.TextCell();
			this.itemTemplate12 = new Resco.Controls.AdvancedComboBox.ItemTemplate();
			this.textCell12 = new Resco.Controls.AdvancedComboBox.TextCell();
			this.itemTemplate9 = new Resco.Controls.AdvancedComboBox.ItemTemplate();
			this.textCell9 = new Resco.Controls.AdvancedComboBox.TextCell();
			this.itemTemplate10 = new Resco.Controls.AdvancedComboBox.ItemTemplate();
			this.textCell10 = new Resco.Controls.AdvancedComboBox.TextCell();
			this.itemTemplate7 = new Resco.Controls.AdvancedComboBox.ItemTemplate();
			this.textCell7 = new Resco.Controls.AdvancedComboBox.TextCell();
			this.itemTemplate8 = new Resco.Controls.AdvancedComboBox.ItemTemplate();
			this.textCell8 = new Resco.Controls.AdvancedComboBox.TextCell();
			this.itemTemplate5 = new Resco.Controls.AdvancedComboBox.ItemTemplate();
			this.textCell5 = new Resco.Controls.AdvancedComboBox.TextCell();
			this.itemTemplate6 = new Resco.Controls.AdvancedComboBox.ItemTemplate();
			this.textCell6 = new Resco.Controls.AdvancedComboBox.TextCell();
			this.itemTemplate3 = new Resco.Controls.AdvancedComboBox.ItemTemplate();
			this.textCell3 = new Resco.Controls.AdvancedComboBox.TextCell();
			this.itemTemplate4 = new Resco.Controls.AdvancedComboBox.ItemTemplate();
			this.textCell4 = new Resco.Controls.AdvancedComboBox.TextCell();
			this.tabPage3 = new Resco.Controls.CommonControls.TabPage();
			this.lblTerminalName = new System.Windows.Forms.Label();
			this.tbTerminalName = new System.Windows.Forms.TextBox();
			this.lblHardwareKey = new System.Windows.Forms.Label();
			this.tbHardwareKey = new System.Windows.Forms.TextBox();
			this.tbxLplWhs = new System.Windows.Forms.TextBox();
			this.textBox2 = new System.Windows.Forms.TextBox();
			((System.ComponentModel.ISupportInitialize)(this.tabControl1)).BeginInit();
			this.tabPage1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.ibtnCancel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ibtnSave)).BeginInit();
			this.tabPage3.SuspendLayout();
			this.SuspendLayout();
			// 
			// tabControl1
			// 
			this.tabControl1.BackgroundImage = ((System.Drawing.Bitmap)(resources.GetObject("tabControl1.BackgroundImage")));
			this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tabControl1.DockType = Resco.Controls.CommonControls.TabsDockType.Top;
			this.tabControl1.Location = new System.Drawing.Point(0, 0);
			this.tabControl1.Name = "tabControl1";
			this.tabControl1.SelectedIndex = 1;
			this.tabControl1.Size = new System.Drawing.Size(798, 295);
			this.tabControl1.TabIndex = 0;
			this.tabControl1.TabPages.Add(this.tabPage1);
			this.tabControl1.TabPages.Add(this.tabPage3);
			this.tabControl1.Text = "tabControl1";
			this.tabControl1.ToolbarSize = new System.Drawing.Size(798, 29);
			// 
			// tabPage1
			// 
			this.tabPage1.BackColor = System.Drawing.Color.WhiteSmoke;
			this.tabPage1.Controls.Add(this.lblPrinterName);
			this.tabPage1.Controls.Add(this.tbxcontainersWhs);
			this.tabPage1.Controls.Add(this.tbxDefaultLplWhs);
			this.tabPage1.Controls.Add(this.lblDefaultContainersWhs);
			this.tabPage1.Controls.Add(this.lblDefaultLplWhs);
			this.tabPage1.Controls.Add(this.ibtnCancel);
			this.tabPage1.Controls.Add(this.ibtnSave);
			this.tabPage1.Controls.Add(this.chbScale);
			this.tabPage1.Controls.Add(this.acbLanguages);
			this.tabPage1.Controls.Add(this.lblLanguage);
			this.tabPage1.Controls.Add(this.cbPrinterName);
			this.tabPage1.Controls.Add(this.tbServerAddress);
			this.tabPage1.Controls.Add(this.lblServerAddress);
			this.tabPage1.Controls.Add(this.lblCompanyName);
			this.tabPage1.Controls.Add(this.tbxCompanyName);
			this.tabPage1.Controls.Add(this.cmbCTWeightScale);
			this.tabPage1.Controls.Add(this.chbShowButtonBorder);
			this.tabPage1.Controls.Add(this.chbShowButtonUseGlobalSettings);
			this.tabPage1.Location = new System.Drawing.Point(0, 0);
			this.tabPage1.Name = "tabPage1";
			this.tabPage1.Size = new System.Drawing.Size(798, 266);
			this.tabPage1.TabItem.CustomSize = new System.Drawing.Size(100, 30);
			this.tabPage1.TabItem.ImageDefault = ((System.Drawing.Bitmap)(resources.GetObject("resource.ImageDefault")));
			this.tabPage1.TabItem.ImagePressed = ((System.Drawing.Bitmap)(resources.GetObject("resource.ImagePressed")));
			this.tabPage1.TabItem.Name = "GeneralSettings";
			this.tabPage1.TabItem.Text = "Ogólne";
			// 
			// lblPrinterName
			// 
			this.lblPrinterName.Location = new System.Drawing.Point(6, 59);
			this.lblPrinterName.Name = "lblPrinterName";
			this.lblPrinterName.Size = new System.Drawing.Size(100, 20);
			this.lblPrinterName.Text = "Printer name";
			// 
			// tbxcontainersWhs
			// 
			this.tbxcontainersWhs.Location = new System.Drawing.Point(6, 203);
			this.tbxcontainersWhs.Name = "tbxcontainersWhs";
			this.tbxcontainersWhs.Size = new System.Drawing.Size(189, 21);
			this.tbxcontainersWhs.TabIndex = 25;
			this.tbxcontainersWhs.Visible = false;
			// 
			// tbxDefaultLplWhs
			// 
			this.tbxDefaultLplWhs.Location = new System.Drawing.Point(6, 158);
			this.tbxDefaultLplWhs.Name = "tbxDefaultLplWhs";
			this.tbxDefaultLplWhs.Size = new System.Drawing.Size(189, 21);
			this.tbxDefaultLplWhs.TabIndex = 24;
			this.tbxDefaultLplWhs.Visible = false;
			// 
			// lblDefaultContainersWhs
			// 
			this.lblDefaultContainersWhs.Location = new System.Drawing.Point(6, 185);
			this.lblDefaultContainersWhs.Name = "lblDefaultContainersWhs";
			this.lblDefaultContainersWhs.Size = new System.Drawing.Size(213, 17);
			this.lblDefaultContainersWhs.Text = "Domyślny magazyn pojemników:";
			this.lblDefaultContainersWhs.Visible = false;
			// 
			// lblDefaultLplWhs
			// 
			this.lblDefaultLplWhs.Location = new System.Drawing.Point(6, 140);
			this.lblDefaultLplWhs.Name = "lblDefaultLplWhs";
			this.lblDefaultLplWhs.Size = new System.Drawing.Size(168, 17);
			this.lblDefaultLplWhs.Text = "Domyślny magazun palet:";
			this.lblDefaultLplWhs.Visible = false;
			// 
			// ibtnCancel
			// 
			this.ibtnCancel.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
			this.ibtnCancel.Enabled = true;
			this.ibtnCancel.Location = new System.Drawing.Point(143, 231);
			this.ibtnCancel.Name = "ibtnCancel";
			this.ibtnCancel.Size = new System.Drawing.Size(89, 30);
			this.ibtnCancel.TabIndex = 18;
			this.ibtnCancel.Text = "Anuluj";
			this.ibtnCancel.Click += new System.EventHandler(this.ibtnCancel_Click);
			// 
			// ibtnSave
			// 
			this.ibtnSave.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
			this.ibtnSave.Enabled = true;
			this.ibtnSave.Location = new System.Drawing.Point(6, 231);
			this.ibtnSave.Name = "ibtnSave";
			this.ibtnSave.Size = new System.Drawing.Size(104, 30);
			this.ibtnSave.TabIndex = 17;
			this.ibtnSave.Text = "Zapisz";
			this.ibtnSave.Click += new System.EventHandler(this.ibtnSave_Click);
			// 
			// chbScale
			// 
			this.chbScale.Location = new System.Drawing.Point(9, 84);
			this.chbScale.Name = "chbScale";
			this.chbScale.Size = new System.Drawing.Size(100, 20);
			this.chbScale.TabIndex = 16;
			this.chbScale.Text = "Scale";
			this.chbScale.CheckStateChanged += new System.EventHandler(this.chbScale_CheckStateChanged);
			// 
			// chbShowButtonBorder
			// 
			this.chbShowButtonBorder.Location = new System.Drawing.Point(9, 130);
			this.chbShowButtonBorder.Name = "chbShowButtonBorder";
			this.chbShowButtonBorder.Size = new System.Drawing.Size(150, 20);
			this.chbShowButtonBorder.TabIndex = 16;
			this.chbShowButtonBorder.Checked = false;
			this.chbShowButtonBorder.Text = CylaLia.Tools.CF.Translator.CurrentTranslator.Translate("Show buttons focus");
			// 
			// chbShowButtonUseGlobalSettings
			// 
			this.chbShowButtonUseGlobalSettings.Location = new System.Drawing.Point(9, 156);
			this.chbShowButtonUseGlobalSettings.Name = "chbShowButtonUseGlobalSettings";
			this.chbShowButtonUseGlobalSettings.Size = new System.Drawing.Size(200, 20);
			this.chbShowButtonUseGlobalSettings.TabIndex = 16;
			this.chbShowButtonUseGlobalSettings.Checked = Utils.IsGlobalConfigurationFile;
			this.chbShowButtonUseGlobalSettings.Text = CylaLia.Tools.CF.Translator.CurrentTranslator.Translate("Use global settings");
			// 
			// acbLanguages
			// 
			this.acbLanguages.Location = new System.Drawing.Point(113, 107);
			this.acbLanguages.Name = "acbLanguages";
			this.acbLanguages.SelectedTemplateIndex = 1;
			this.acbLanguages.Size = new System.Drawing.Size(119, 25);
			this.acbLanguages.TabIndex = 15;
			this.acbLanguages.Templates.Add(this.itemTemplate1);
			this.acbLanguages.Templates.Add(this.itemTemplate2);
			this.acbLanguages.TextBoxFocusedTemplateIndex = 1;
			this.acbLanguages.Visible = false;
			// 
			// itemTemplate1
			// 
			this.itemTemplate1.CellTemplates.Add(this.textCell1);
			this.itemTemplate1.Height = 25;
			this.itemTemplate1.Name = "itemTemplate1";
			// 
			// textCell1
			// 
			this.textCell1.Alignment = Resco.Controls.AdvancedComboBox.Alignment.MiddleLeft;
			this.textCell1.AutoHeight = true;
			this.textCell1.CellSource.DisplayMember = true;
			this.textCell1.DesignName = "textCell1";
			this.textCell1.Location = new System.Drawing.Point(0, 0);
			this.textCell1.Size = new System.Drawing.Size(-1, 20);
			// 
			// itemTemplate2
			// 
			this.itemTemplate2.BackColor = System.Drawing.SystemColors.Highlight;
			this.itemTemplate2.CellTemplates.Add(this.textCell2);
			this.itemTemplate2.ForeColor = System.Drawing.SystemColors.HighlightText;
			this.itemTemplate2.Height = 25;
			this.itemTemplate2.Name = "itemTemplate2";
			// 
			// textCell2
			// 
			this.textCell2.Alignment = Resco.Controls.AdvancedComboBox.Alignment.MiddleLeft;
			this.textCell2.AutoHeight = true;
			this.textCell2.CellSource.DisplayMember = true;
			this.textCell2.DesignName = "textCell2";
			this.textCell2.Location = new System.Drawing.Point(0, 0);
			this.textCell2.Size = new System.Drawing.Size(-1, 25);
			// 
			// lblLanguage
			// 
			this.lblLanguage.Location = new System.Drawing.Point(6, 109);
			this.lblLanguage.Name = "lblLanguage";
			this.lblLanguage.Size = new System.Drawing.Size(104, 20);
			this.lblLanguage.Text = "Język aplikacji";
			this.lblLanguage.Visible = false;
			// 
			// cbPrinterName
			// 
			this.cbPrinterName.Enabled = false;
			this.cbPrinterName.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.cbPrinterName.BackColor = System.Drawing.SystemColors.ControlLight;
			this.cbPrinterName.Location = new System.Drawing.Point(110, 55);
			this.cbPrinterName.Name = "cbPrinterName";
			this.cbPrinterName.Size = new System.Drawing.Size(682, 25);
			this.cbPrinterName.SizeControl = this.cbPrinterName.Size;
			this.cbPrinterName.TabIndex = 28;
			// 
			// cmbCTWeightScale
			// 
			this.cmbCTWeightScale.Enabled = false;
			this.cmbCTWeightScale.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.cmbCTWeightScale.BackColor = System.Drawing.SystemColors.ControlLight;
			this.cmbCTWeightScale.Location = new System.Drawing.Point(110, 81);
			this.cmbCTWeightScale.Name = "cmbCTWeightScale";
			this.cmbCTWeightScale.Size = new System.Drawing.Size(682, 25);
			this.cmbCTWeightScale.TabIndex = 28;
			this.cmbCTWeightScale.SizeControl = this.cmbCTWeightScale.Size;
			this.cmbCTWeightScale.DisplayMember = "Value";
			this.cmbCTWeightScale.ValueMember = "Key";
			// 
			// tbServerAddress
			// 
			this.tbServerAddress.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.tbServerAddress.Location = new System.Drawing.Point(110, 3);
			this.tbServerAddress.Name = "tbServerAddress";
			this.tbServerAddress.Size = new System.Drawing.Size(682, 21);
			this.tbServerAddress.TabIndex = 7;
			this.tbServerAddress.GotFocus += new System.EventHandler(this.tbServerAddress_GotFocus);
			this.tbServerAddress.LostFocus += new System.EventHandler(this.tbServerAddress_LostFocus);
			// 
			// lblServerAddress
			// 
			this.lblServerAddress.Location = new System.Drawing.Point(6, 6);
			this.lblServerAddress.Name = "lblServerAddress";
			this.lblServerAddress.Size = new System.Drawing.Size(111, 20);
			this.lblServerAddress.Text = "CT Adres serwera";
			// 
			// tbxCompanyName
			// 
			this.tbxCompanyName.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.tbxCompanyName.Location = new System.Drawing.Point(110, 30);
			this.tbxCompanyName.Name = "tbxCompanyName";
			this.tbxCompanyName.Size = new System.Drawing.Size(682, 21);
			this.tbxCompanyName.TabIndex = 7;
			this.tbxCompanyName.GotFocus += new System.EventHandler(this.tbxCompanyName_Click);
			this.tbxCompanyName.ReadOnly = !_enableChooseCompany;
			// 
			// lblCompanyName
			// 
			this.lblCompanyName.Location = new System.Drawing.Point(6, 33);
			this.lblCompanyName.Name = "lblCompanyName";
			this.lblCompanyName.Size = new System.Drawing.Size(100, 20);
			this.lblCompanyName.Text = "Company Name";
			// 
			// itemTemplate13
			// 
			this.itemTemplate13.CellTemplates.Add(this.textCell13);
			this.itemTemplate13.Height = 25;
			this.itemTemplate13.Name = "itemTemplate13";
			// 
			// textCell13
			// 
			this.textCell13.Alignment = Resco.Controls.AdvancedComboBox.Alignment.MiddleLeft;
			this.textCell13.AutoHeight = true;
			this.textCell13.CellSource.DisplayMember = true;
			this.textCell13.DesignName = "textCell13";
			this.textCell13.Location = new System.Drawing.Point(0, 0);
			this.textCell13.Size = new System.Drawing.Size(-1, 20);
			// 
			// itemTemplate14
			// 
			this.itemTemplate14.BackColor = System.Drawing.SystemColors.Highlight;
			this.itemTemplate14.CellTemplates.Add(this.textCell14);
			this.itemTemplate14.ForeColor = System.Drawing.SystemColors.HighlightText;
			this.itemTemplate14.Height = 25;
			this.itemTemplate14.Name = "itemTemplate14";
			// 
			// textCell14
			// 
			this.textCell14.Alignment = Resco.Controls.AdvancedComboBox.Alignment.MiddleLeft;
			this.textCell14.AutoHeight = true;
			this.textCell14.CellSource.DisplayMember = true;
			this.textCell14.DesignName = "textCell14";
			this.textCell14.Location = new System.Drawing.Point(0, 0);
			this.textCell14.Size = new System.Drawing.Size(-1, 25);
			// 
			// itemTemplate11
			// 
			this.itemTemplate11.CellTemplates.Add(this.textCell11);
			this.itemTemplate11.Height = 25;
			this.itemTemplate11.Name = "itemTemplate11";
			// 
			// textCell11
			// 
			this.textCell11.Alignment = Resco.Controls.AdvancedComboBox.Alignment.MiddleLeft;
			this.textCell11.AutoHeight = true;
			this.textCell11.CellSource.DisplayMember = true;
			this.textCell11.DesignName = "textCell11";
			this.textCell11.Location = new System.Drawing.Point(0, 0);
			this.textCell11.Size = new System.Drawing.Size(-1, 20);
			// 
			// itemTemplate12
			// 
			this.itemTemplate12.BackColor = System.Drawing.SystemColors.Highlight;
			this.itemTemplate12.CellTemplates.Add(this.textCell12);
			this.itemTemplate12.ForeColor = System.Drawing.SystemColors.HighlightText;
			this.itemTemplate12.Height = 25;
			this.itemTemplate12.Name = "itemTemplate12";
			// 
			// textCell12
			// 
			this.textCell12.Alignment = Resco.Controls.AdvancedComboBox.Alignment.MiddleLeft;
			this.textCell12.AutoHeight = true;
			this.textCell12.CellSource.DisplayMember = true;
			this.textCell12.DesignName = "textCell12";
			this.textCell12.Location = new System.Drawing.Point(0, 0);
			this.textCell12.Size = new System.Drawing.Size(-1, 25);
			// 
			// itemTemplate9
			// 
			this.itemTemplate9.CellTemplates.Add(this.textCell9);
			this.itemTemplate9.Height = 25;
			this.itemTemplate9.Name = "itemTemplate9";
			// 
			// textCell9
			// 
			this.textCell9.Alignment = Resco.Controls.AdvancedComboBox.Alignment.MiddleLeft;
			this.textCell9.AutoHeight = true;
			this.textCell9.CellSource.DisplayMember = true;
			this.textCell9.DesignName = "textCell9";
			this.textCell9.Location = new System.Drawing.Point(0, 0);
			this.textCell9.Size = new System.Drawing.Size(-1, 20);
			// 
			// itemTemplate10
			// 
			this.itemTemplate10.BackColor = System.Drawing.SystemColors.Highlight;
			this.itemTemplate10.CellTemplates.Add(this.textCell10);
			this.itemTemplate10.ForeColor = System.Drawing.SystemColors.HighlightText;
			this.itemTemplate10.Height = 25;
			this.itemTemplate10.Name = "itemTemplate10";
			// 
			// textCell10
			// 
			this.textCell10.Alignment = Resco.Controls.AdvancedComboBox.Alignment.MiddleLeft;
			this.textCell10.AutoHeight = true;
			this.textCell10.CellSource.DisplayMember = true;
			this.textCell10.DesignName = "textCell10";
			this.textCell10.Location = new System.Drawing.Point(0, 0);
			this.textCell10.Size = new System.Drawing.Size(-1, 25);
			// 
			// itemTemplate7
			// 
			this.itemTemplate7.CellTemplates.Add(this.textCell7);
			this.itemTemplate7.Height = 25;
			this.itemTemplate7.Name = "itemTemplate7";
			// 
			// textCell7
			// 
			this.textCell7.Alignment = Resco.Controls.AdvancedComboBox.Alignment.MiddleLeft;
			this.textCell7.AutoHeight = true;
			this.textCell7.CellSource.DisplayMember = true;
			this.textCell7.DesignName = "textCell7";
			this.textCell7.Location = new System.Drawing.Point(0, 0);
			this.textCell7.Size = new System.Drawing.Size(-1, 20);
			// 
			// itemTemplate8
			// 
			this.itemTemplate8.BackColor = System.Drawing.SystemColors.Highlight;
			this.itemTemplate8.CellTemplates.Add(this.textCell8);
			this.itemTemplate8.ForeColor = System.Drawing.SystemColors.HighlightText;
			this.itemTemplate8.Height = 25;
			this.itemTemplate8.Name = "itemTemplate8";
			// 
			// textCell8
			// 
			this.textCell8.Alignment = Resco.Controls.AdvancedComboBox.Alignment.MiddleLeft;
			this.textCell8.AutoHeight = true;
			this.textCell8.CellSource.DisplayMember = true;
			this.textCell8.DesignName = "textCell8";
			this.textCell8.Location = new System.Drawing.Point(0, 0);
			this.textCell8.Size = new System.Drawing.Size(-1, 25);
			// 
			// itemTemplate5
			// 
			this.itemTemplate5.CellTemplates.Add(this.textCell5);
			this.itemTemplate5.Height = 25;
			this.itemTemplate5.Name = "itemTemplate5";
			// 
			// textCell5
			// 
			this.textCell5.Alignment = Resco.Controls.AdvancedComboBox.Alignment.MiddleLeft;
			this.textCell5.AutoHeight = true;
			this.textCell5.CellSource.DisplayMember = true;
			this.textCell5.DesignName = "textCell5";
			this.textCell5.Location = new System.Drawing.Point(0, 0);
			this.textCell5.Size = new System.Drawing.Size(-1, 20);
			// 
			// itemTemplate6
			// 
			this.itemTemplate6.BackColor = System.Drawing.SystemColors.Highlight;
			this.itemTemplate6.CellTemplates.Add(this.textCell6);
			this.itemTemplate6.ForeColor = System.Drawing.SystemColors.HighlightText;
			this.itemTemplate6.Height = 25;
			this.itemTemplate6.Name = "itemTemplate6";
			// 
			// textCell6
			// 
			this.textCell6.Alignment = Resco.Controls.AdvancedComboBox.Alignment.MiddleLeft;
			this.textCell6.AutoHeight = true;
			this.textCell6.CellSource.DisplayMember = true;
			this.textCell6.DesignName = "textCell6";
			this.textCell6.Location = new System.Drawing.Point(0, 0);
			this.textCell6.Size = new System.Drawing.Size(-1, 25);
			// 
			// itemTemplate3
			// 
			this.itemTemplate3.CellTemplates.Add(this.textCell3);
			this.itemTemplate3.Height = 25;
			this.itemTemplate3.Name = "itemTemplate3";
			// 
			// textCell3
			// 
			this.textCell3.Alignment = Resco.Controls.AdvancedComboBox.Alignment.MiddleLeft;
			this.textCell3.AutoHeight = true;
			this.textCell3.CellSource.DisplayMember = true;
			this.textCell3.DesignName = "textCell3";
			this.textCell3.Location = new System.Drawing.Point(0, 0);
			this.textCell3.Size = new System.Drawing.Size(-1, 20);
			// 
			// itemTemplate4
			// 
			this.itemTemplate4.BackColor = System.Drawing.SystemColors.Highlight;
			this.itemTemplate4.CellTemplates.Add(this.textCell4);
			this.itemTemplate4.ForeColor = System.Drawing.SystemColors.HighlightText;
			this.itemTemplate4.Height = 25;
			this.itemTemplate4.Name = "itemTemplate4";
			// 
			// textCell4
			// 
			this.textCell4.Alignment = Resco.Controls.AdvancedComboBox.Alignment.MiddleLeft;
			this.textCell4.AutoHeight = true;
			this.textCell4.CellSource.DisplayMember = true;
			this.textCell4.DesignName = "textCell4";
			this.textCell4.Location = new System.Drawing.Point(0, 0);
			this.textCell4.Size = new System.Drawing.Size(-1, 25);
			// 
			// tabPage3
			// 
			this.tabPage3.BackColor = System.Drawing.Color.WhiteSmoke;
			this.tabPage3.Controls.Add(this.lblTerminalName);
			this.tabPage3.Controls.Add(this.tbTerminalName);
			this.tabPage3.Controls.Add(this.lblHardwareKey);
			this.tabPage3.Controls.Add(this.tbHardwareKey);
			this.tabPage3.Location = new System.Drawing.Point(0, 0);
			this.tabPage3.Name = "tabPage3";
			this.tabPage3.Size = new System.Drawing.Size(798, 266);
			this.tabPage3.TabItem.CustomSize = new System.Drawing.Size(100, 30);
			this.tabPage3.TabItem.ImageDefault = ((System.Drawing.Bitmap)(resources.GetObject("resource.ImageDefault2")));
			this.tabPage3.TabItem.ImagePressed = ((System.Drawing.Bitmap)(resources.GetObject("resource.ImagePressed2")));
			this.tabPage3.TabItem.Name = "LicenseSettings";
			this.tabPage3.TabItem.Text = "Info";
			this.tabPage3.Visible = false;
			// 
			// lblTerminalName
			// 
			this.lblTerminalName.Location = new System.Drawing.Point(6, 6);
			this.lblTerminalName.Name = "lblTerminalName";
			this.lblTerminalName.Size = new System.Drawing.Size(80, 16);
			this.lblTerminalName.Text = "TerminalName";
			// 
			// tbTerminalName
			// 
			this.tbTerminalName.Location = new System.Drawing.Point(6, 24);
			this.tbTerminalName.Name = "tbTerminalName";
			this.tbTerminalName.ReadOnly = true;
			this.tbTerminalName.Size = new System.Drawing.Size(160, 21);
			this.tbTerminalName.TabIndex = 1;
			// 
			// lblHardwareKey
			// 
			this.lblHardwareKey.Location = new System.Drawing.Point(6, 50);
			this.lblHardwareKey.Name = "lblHardwareKey";
			this.lblHardwareKey.Size = new System.Drawing.Size(120, 16);
			this.lblHardwareKey.Text = "CylaLia Key";
			// 
			// tbHardwareKey
			// 
			this.tbHardwareKey.Location = new System.Drawing.Point(6, 68);
			this.tbHardwareKey.Name = "tbHardwareKey";
			this.tbHardwareKey.ReadOnly = true;
			this.tbHardwareKey.Size = new System.Drawing.Size(160, 21);
			this.tbHardwareKey.TabIndex = 3;
			// 
			// tbxLplWhs
			// 
			this.tbxLplWhs.Location = new System.Drawing.Point(246, 140);
			this.tbxLplWhs.Name = "tbxLplWhs";
			this.tbxLplWhs.Size = new System.Drawing.Size(189, 21);
			this.tbxLplWhs.TabIndex = 24;
			// 
			// textBox2
			// 
			this.textBox2.Location = new System.Drawing.Point(246, 169);
			this.textBox2.Name = "textBox2";
			this.textBox2.Size = new System.Drawing.Size(189, 21);
			this.textBox2.TabIndex = 25;
			// 
			// SettingsForm2
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.AutoScroll = true;
			this.ClientSize = new System.Drawing.Size(798, 295);
			this.Controls.Add(this.tabControl1);
			this.KeyPreview = true;
			this.Name = "SettingsForm2";
			this.Text = "Ustawienia aplikacji";
			this.Load += new System.EventHandler(this.SettingsForm2_Load);
			this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.SettingsForm2_KeyUp);
			((System.ComponentModel.ISupportInitialize)(this.tabControl1)).EndInit();
			this.tabPage1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.ibtnCancel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ibtnSave)).EndInit();
			this.tabPage3.ResumeLayout(false);
			this.ResumeLayout(false);
		}
	}
}
