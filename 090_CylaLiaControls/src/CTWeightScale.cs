/*
 * Shows live gross weight, net weight and unit from the shared weight-scale service, and offers
 * Zero, Tare and scale-selection buttons. A press-and-release on the control copies the next
 * stable net weight into the focused NumericUpDown of the parent smart part. A hold of at least
 * 300 ms adds that weight to the current value instead of replacing it. Copying is a two-step
 * handshake: CopyValueToControl records the target in static fields and requests a stable weight,
 * and WeightStableEvent applies the weight and clears that state. The settings button lazily
 * builds a picker of devices, and choosing or scanning one switches the active scale.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Threading;
using System.Threading.Tasks;
using CylaLia.Controls.Datasources;
using CylaLia.Gateway.Plugin.Interfaces.Models.Weight;
using CylaLia.Tools.Common.WeightScale;
using CylaLia.Tools.Desktop;
using CylaLia.WebAPI.Model.BusinessItem;
using CylaLia.WebAPI.Model.UI;
using AppDescription = CylaLia.WebAPI.Model.UI.AppDescription;
using NLog;
using Resco.Controls.AdvancedList;
using Resco.Controls.CommonControls;
using Resco.Controls.MessageBox;
using Resco.Controls.NumericUpDown;
using System.Windows.Forms;
using CylaLia.Controls.UIElements;
using CylaLia.Scanner;
using CylaLia.Scanner.USBKeyboardEmulation;
using CylaLia.Tools.CF;
using NumericUpDown = Resco.Controls.NumericUpDown.NumericUpDown;

namespace CylaLia.Controls
{
    public partial class CTWeightScale : Control
    {
        #region [Private Properties]

        /// <summary>
        /// Created on the first settings click and reused after that, so the device list is loaded
        /// only once per control.
        /// </summary>
        private CTComboPicker _cmbPickerDeviceList { get; set; }

        /// <summary>
        /// Scale multipliers applied once by CTResize to the designer's pixel layout.
        /// </summary>
        private double _widthFactor { get; set; }
        private double _heightFactor { get; set; }

        private IDataConnector _dataConnectorDeviceList { get; set; }
        /// <summary>
        /// Kept after loading so Scanner_BarcodeScan can match scanned data against the same
        /// devices shown in the picker.
        /// </summary>
        private List<WeightDefinition> _listDevices { get; set; }

        /// <summary>
        /// Callbacks supplied by the host through the Register methods. ShowFormSelectionDevice
        /// invokes them unguarded, so both must be registered before the settings button is used.
        /// </summary>
        private Action RemoveGlobalScannerAction { get; set; }
        private Action AddGlobalScannerAction { get; set; }

        /// <summary>
        /// Static fields, shared by every instance. True between a stable-weight request and its
        /// WeightStableEvent; while set, further presses neither start a new request nor switch to
        /// add mode.
        /// </summary>
        private static bool _loadingValueToControl;
        private static bool _sumValueStatus;
        /// <summary>
        /// Target of the pending copy; WeightStableEvent clears it after writing the value.
        /// </summary>
        private static NumericUpDown _controlToCopyValue { get; set; }
        private static Stopwatch _timer { get; set; }

        #endregion

        #region [Constructors]

        /// <summary>
        /// InitializeComponent must run first, because CTResize multiplies the designer's sizes.
        /// For the same reason CTResize must not run a second time: the factors would compound.
        /// Reading starts only after both handlers are attached, so no early reading is lost.
        /// </summary>
        public CTWeightScale(double width, double height)
        {
            InitializeComponent();
            Disposed += OnDispose;
            _timer = new Stopwatch();
            _widthFactor = width;
            _heightFactor = height;
            CTResize();
            MouseDown += Click_MouseDown;
            MouseUp += Click_MouseUp;
            WeightScaleManager.Manager.WeightScaleService.WeightReaded += WeightEvent;
            WeightScaleManager.Manager.WeightScaleService.WeightStableReaded += WeightStableEvent;
            WeightScaleManager.Manager.WeightScaleService.StartRead();
        }

        #endregion

        #region [Private Methods]

        #region Resizing

        /// <summary>
        /// Scales every child from its designer size. Example with width factor 2 and height factor
        /// 1.5: the 240x24 control becomes 480x36, and btnZero at (150,0), 30x24, becomes (300,0),
        /// 60x36. The casts truncate, so 24*1.25=30 but 63*1.1=69.3 becomes 69.
        /// </summary>
        private void CTResize()
        {
            Size = new Size((int)(Size.Width * _widthFactor), (int)(Size.Height * _heightFactor));
            Location = new Point((int)(Location.X * _widthFactor), (int)(Location.Y * _heightFactor));

            btnZero.Size = new Size((int)(btnZero.Size.Width * _widthFactor), (int)(btnZero.Size.Height * _heightFactor));
            btnZero.Location = new Point((int)(btnZero.Location.X * _widthFactor), (int)(btnZero.Location.Y * _heightFactor));

            btnTare.Size = new Size((int)(btnTare.Size.Width * _widthFactor), (int)(btnTare.Size.Height * _heightFactor));
            btnTare.Location = new Point((int)(btnTare.Location.X * _widthFactor), (int)(btnTare.Location.Y * _heightFactor));

            btnSettings.Size = new Size((int)(btnSettings.Size.Width * _widthFactor), (int)(btnSettings.Size.Height * _heightFactor));
            btnSettings.Location = new Point((int)(btnSettings.Location.X * _widthFactor), (int)(btnSettings.Location.Y * _heightFactor));

            lblNetWeight.Size = new Size((int)(lblNetWeight.Size.Width * _widthFactor), (int)(lblNetWeight.Size.Height * _heightFactor));
            lblNetWeight.Location = new Point((int)(lblNetWeight.Location.X * _widthFactor), (int)(lblNetWeight.Location.Y * _heightFactor));
            Font(lblNetWeight);

            lblGrossWeight.Size = new Size((int)(lblGrossWeight.Size.Width * _widthFactor), (int)(lblGrossWeight.Size.Height * _heightFactor));
            lblGrossWeight.Location = new Point((int)(lblGrossWeight.Location.X * _widthFactor), (int)(lblGrossWeight.Location.Y * _heightFactor));
            Font(lblGrossWeight);

            Font(lblUoM);
            lblUoM.Size = new Size((int)(lblUoM.Size.Width * _widthFactor), (int)(lblUoM.Size.Height * _heightFactor));
            lblUoM.Location = new Point((int)(lblUoM.Location.X * _widthFactor), (int)(lblUoM.Location.Y * _heightFactor));
        }

        /// <summary>
        /// The font size depends only on the height factor: 8*1.5 gives 12 points, while 8*1.1 is
        /// truncated to 8. Calling it before or after a label is resized therefore makes no
        /// difference.
        /// </summary>
        private void Font(Control c)
        {
            const FontStyle style = FontStyle.Regular;
            c.Font = new Font(c.Font.Name, (int)(8 * _heightFactor), style);
        }

        #endregion
        
        /// <summary>
        /// Detaches from the shared service, so later readings no longer reach this disposed
        /// control, and then stops the reading that the constructor started.
        /// </summary>
        private void OnDispose(object sender, EventArgs e)
        {
            WeightScaleManager.Manager.WeightScaleService.WeightReaded -= WeightEvent;
            WeightScaleManager.Manager.WeightScaleService.WeightStableReaded -= WeightStableEvent;
            WeightScaleManager.Manager.WeightScaleService.StopRead();
        }
        
        #region [Buttons]

        private void btnZero_Click(object sender, EventArgs e)
        {
            WeightScaleManager.Manager.WeightScaleService.Zero();
        }

        private void btnTare_Click(object sender, EventArgs e)
        {
            WeightScaleManager.Manager.WeightScaleService.Tare();
        }

        /// <summary>
        /// On the first click the device query runs off the UI thread. Execution resumes after the
        /// await in the captured UI context, where the picker controls are built. Data must come
        /// first because PreparingSettingsControl hands the new data connector to the list.
        /// </summary>
        private async void btnSettings_Click(object sender, EventArgs e)
        {
            if (_cmbPickerDeviceList == null)
            {
                await Task.Run(() => PreparingDataForCmbPickerDeviceList());
                PreparingSettingsControl();
            }
            ShowFormSelectionDevice();
        }

        private void Click_MouseDown(object sender, MouseEventArgs e)
        {
            _timer.Start();
        }

        /// <summary>
        /// A hold of 300 ms or more switches to add mode, but only when no copy is pending. The
        /// stopwatch is reset so the next press is timed from zero.
        /// </summary>
        private void Click_MouseUp(object sender, MouseEventArgs e)
        {
            _timer.Stop();
            if (_timer.Elapsed.TotalMilliseconds >= 300 && !_loadingValueToControl)
            {
                _sumValueStatus = true;
            }
            _timer.Reset();
            CopyValueToControl();
        }

        #endregion

        #region [Events]

        /// <summary>
        /// Called for each reading. The update is skipped if any label has been disposed, and
        /// exceptions from the UI update are logged rather than thrown back to the service.
        /// </summary>
        private void WeightEvent(string scaleId, WeightMeasurement e)
        {
            if (!lblNetWeight.IsDisposed && !lblGrossWeight.IsDisposed && !lblUoM.IsDisposed)
            {
                try
                {
                    lblGrossWeight.InvokeIfRequired(lbl => { lbl.Text = e.GrossWeight.ToString(); });
                    lblNetWeight.InvokeIfRequired(lbl => { lbl.Text = e.NetWeight.ToString(); });
                    lblUoM.InvokeIfRequired(lbl => { lbl.Text = e.UoM; });
                }
                catch (Exception ex)
                {
                    LogManager.GetLogger("CTWeightScale").Error(ex.Message, ex);
                }
            }
        }

        /// <summary>
        /// Control.Invoke is synchronous, so the lambda has read _controlToCopyValue before it is
        /// set to null below. Example: with the field at 2.5 and a net weight of 1.2, add mode
        /// gives 3.7 and normal mode gives 1.2. The flags are reset even when there is no target,
        /// which ends the pending state.
        /// </summary>
        private void WeightStableEvent(string scaleId, WeightMeasurement e)
        {
            if (_controlToCopyValue != null)
            {
                _controlToCopyValue.Invoke(new ThreadStart(() =>
                {
                    if (_sumValueStatus)
                    {
                        _controlToCopyValue.Value += (decimal)e.NetWeight;
                    }
                    else
                    {
                        _controlToCopyValue.Value = (decimal) e.NetWeight;
                    }
                }));
            }
            _sumValueStatus = false;
            _loadingValueToControl = false;
            _controlToCopyValue = null;
        }
        /// <summary>
        /// Nothing happens while a request is outstanding. When the focused control is not a
        /// NumericUpDown, no weight is requested and add mode is cancelled.
        /// </summary>
        private void CopyValueToControl()
        {
            if (!_loadingValueToControl)
            {
                if (ActiveControl is NumericUpDown)
                {
                    _loadingValueToControl = true;
                    _controlToCopyValue = ActiveControl as NumericUpDown;
                    WeightScaleManager.Manager.WeightScaleService.GetStableWeight();
                }
                else
                {
                    _sumValueStatus = false;
                }
            }
        }            
        
        private void FormSelectionDevice_SelectValue(object sender, EventArgs e)
        {
            WeightScaleSettings.Manager.SetWeightScaleID(_cmbPickerDeviceList.Value, _cmbPickerDeviceList.TextBox.Text);
            WeightScaleManager.Manager.WeightScaleService.StartRead();
        }

        /// <summary>
        /// Clears the previous selection and refreshes the title with the current scale name. It
        /// hooks the keyboard-emulation scanner into the picker form's key presses and suspends the
        /// global scanner while the modal dialog is open. After the dialog closes, the same
        /// handlers are removed and the global scanner is restored.
        /// </summary>
        private void ShowFormSelectionDevice()
        {
            _cmbPickerDeviceList.CTList.SelectedRow = null;
            _cmbPickerDeviceList.TitleText = $"Scale: {WeightScaleSettings.Manager.WeightScaleName}";
            var scanner = OpenNETCF.IoC.RootWorkItem.Services.Get<BarcodeScanner>();
            scanner = new USBKeyboardEmulation(CylaLia.Tools.Desktop.Tools.ScannerConfig.Manager.GetPrefix(), CylaLia.Tools.Desktop.Tools.ScannerConfig.Manager.GetSufix());
            _cmbPickerDeviceList.FormComboPickerList.KeyPress += ((USBKeyboardEmulation)(object)scanner).KeyPress;
            if (scanner != null)
            {
                scanner.BarcodeScan += Scanner_BarcodeScan;
                RemoveGlobalScannerAction();
            }
            // The settings are saved only for OK with a non-empty value. Reading is stopped before
            // the new ID is stored and restarted afterwards, so the service reads the newly
            // selected scale.
            if (_cmbPickerDeviceList.FormComboPickerList.ShowDialog() == DialogResult.OK && !string.IsNullOrEmpty(_cmbPickerDeviceList.Value))
            {
                WeightScaleManager.Manager.WeightScaleService.StopRead();
                WeightScaleSettings.Manager.SetWeightScaleID(_cmbPickerDeviceList.Value, _cmbPickerDeviceList.TextBox.Text);
                WeightScaleManager.Manager.WeightScaleService.StartRead();
                MessageBoxEx.Show(Translator.CurrentTranslator.Translate($"Weight Scale was change to {_cmbPickerDeviceList.TextBox.Text}"));
            }
            _cmbPickerDeviceList.FormComboPickerList.KeyPress -= ((USBKeyboardEmulation)(object)scanner).KeyPress;
            if (scanner != null)
            {
                scanner.BarcodeScan -= Scanner_BarcodeScan;
                AddGlobalScannerAction();
            }

        }
      
        #endregion

        #region [Preparing data]

        /// <summary>
        /// The column aliases match the property names written in
        /// PreparingDataForCmbPickerDeviceList. FldValue is hidden and serves as the value field,
        /// and Desc is the text the user sees.
        /// </summary>
        private void PreparingSettingsControl()
        {
            _cmbPickerDeviceList = new CTComboPicker($"Scale: {WeightScaleSettings.Manager.WeightScaleName}");
            _cmbPickerDeviceList.DisableDeactive = true;
            _cmbPickerDeviceList.CTList = new CTList();
            _cmbPickerDeviceList.CTList.RowHeight = 30;
            _cmbPickerDeviceList.CTList.Columns = new AppDescription.DisplayColumn[]
            {
                new AppDescription.DisplayColumn
                {
                    Alias = "FldValue",
                    ColumnType = CylaLia.WebAPI.Client.Model.ColumnType.Text,
                    Visible = false,
                    Bounds = "0,0,-1,30"
                },
                new AppDescription.DisplayColumn()
                {
                    Alias = "Desc",
                    ColumnType = CylaLia.WebAPI.Client.Model.ColumnType.Text,
                    Visible = true,
                    Bounds = "0,0,-1,30"
                }
            };
            _cmbPickerDeviceList.CTList.InitUI();
            _cmbPickerDeviceList.CTList.ValueField = "FldValue";
            _cmbPickerDeviceList.CTList.DataConnector = _dataConnectorDeviceList;
            _cmbPickerDeviceList.CTList.LoadData();
        }

        /// <summary>
        /// Each device becomes one row, with FldValue set to its ID and Desc set to its name. An
        /// empty device list produces an empty picker.
        /// </summary>
        private void PreparingDataForCmbPickerDeviceList()
        {
            _listDevices = WeightScaleManager.Manager.WeightScaleService.GetDevices();
            var businessObject = new SubBusinessItem { Properties = new SubBusinessItemContainers() };
            foreach (var device in _listDevices)
            {
                var businessProperties = new BusinessProperties()
                {
                    new BusinessProperty
                        { Name = "FldValue", Value = device.ID },
                    new BusinessProperty
                        { Name = "Desc", Value = device.Name }
                };
                businessObject.Properties.Add(new SubBusinessItemContainer { Properties = businessProperties });
            }
            _dataConnectorDeviceList = new LocalDataSource(businessObject, new[] {"FldValue", "Desc"}, new string[0]);
        }


        #endregion

        /// <summary>
        /// On a match, Value and the text are cleared before the dialog result is set to OK.
        /// ShowDialog then returns OK with an empty Value, so its save branch and message are
        /// skipped after a scan.
        /// </summary>
        private void Scanner_BarcodeScan(object sender, BarcodeScannerEventArgs e)
        {
            if (WeightScaleManager.Manager.ScannerAction(e.Data, _listDevices))
            {
                _cmbPickerDeviceList.Value = "";
                _cmbPickerDeviceList.TextBox.Text = "";
                _cmbPickerDeviceList.FormComboPickerList.DialogResult = DialogResult.OK;
            }
            else
            {
                MessageBoxEx.Show("Weight Scale not found");
            }
        }

        /// <summary>
        /// Depth-first search that returns the first focused control, starting with the given
        /// control itself. Returns null when nothing in the tree has focus.
        /// </summary>
        private Control GetFocusedControl(Control parent)
        {
            if (parent.Focused)
            {
                return parent;
            }
            foreach (Control control in parent.Controls)
            {
                Control focusedControl = GetFocusedControl(control);
                if (focusedControl != null)
                {
                    return focusedControl;
                }
            }
            return null;
        }

        #endregion
     
        #region [Public Properties]

        /// <summary>
        /// Looks for focus across the whole parent smart part, not only among this control's own
        /// children, so a NumericUpDown elsewhere on the form can be the copy target.
        /// </summary>
        public virtual Control ActiveControl
        {
            get { return GetFocusedControl(Parent as CTSmartPart); }
            set { if (!value.Focused) { value.Focus(); } }
        }

        #endregion
       
        #region [Public Methods]

        /// <summary>
        /// Stores the action called when the picker dialog opens; RegisterAddGlobalScannerAction
        /// stores the action called when it closes.
        /// </summary>
        public void RegisterRemoveGlobalScannerAction(Action action) 
        { 
            this.RemoveGlobalScannerAction = action; 
        }

        public void RegisterAddGlobalScannerAction(Action action)
        { 
            this.AddGlobalScannerAction = action; 
        }
        #endregion
    }
}
