using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Xml.Serialization;
using CylaLia.Scanner;
using NLog;

namespace CylaLia.PDC.Data.Model
{
    // The terminal model's periodic refresh of the employee's tiles, its saved filters, the badge scan and the label
    // printing of pick and pack and the printer dialog.
    public partial class BaseModel
    {
        internal static Printing.LabelPrintingManager LabelPrinting { get; } = new Printing.LabelPrintingManager();

        /// <summary>
        /// Refreshes the employee's tiles (BackgroundWorkerModel every interval, and once at log-in): each tile reloads
        /// its data and times; a tile that is closed (or a finished downtime) leaves the panel.
        /// </summary>
        public async Task UpdateTimes()
        {
            var model = EmployeeModel;
            if (model?.TimeEntries == null)
                return;
            await Task.Run(() =>
            {
                foreach (var entry in model.TimeEntries.ToList())
                {
                    try
                    {
                        if (entry.Refresh())
                        {
                            if (Application.Current != null)
                                Application.Current.Dispatcher.Invoke(new Action(() => model.TimeEntries.Remove(entry)));
                            else
                                model.TimeEntries.Remove(entry);
                        }
                        else if (!entry.IsDownTimeTile)
                        {
                            entry.CalculateTimes();
                        }
                    }
                    catch (AggregateException ex)
                    {
                        if (ex.InnerException != null)
                            logger.LogException(LogLevel.Error, ex.InnerException.Message, ex.InnerException);
                        else
                            logger.LogException(LogLevel.Error, ex.Message, ex);
                    }
                    catch (Exception ex)
                    {
                        logger.Log(LogLevel.Error, ex.Message, ex);
                    }
                }
            }).ConfigureAwait(false);
        }

        /// <summary>
        /// Reads the saved filters (Settings.FilterConfiguration, as QuickBookingModel saves them: an XML list of
        /// FilterCollection); none when nothing is saved or the text does not read.
        /// </summary>
        public static void InitFilterCollections()
        {
            FilterCollections = new List<FilterCollection>();
            string saved = Properties.Settings.Default.FilterConfiguration;
            if (string.IsNullOrEmpty(saved))
                return;
            try
            {
                using (var reader = new StringReader(saved))
                {
                    FilterCollections = (List<FilterCollection>)new XmlSerializer(typeof(List<FilterCollection>)).Deserialize(reader);
                }
            }
            catch (InvalidOperationException ex)
            {
                logger.Log(LogLevel.Error, "InitFilterCollections: " + ex.Message, ex);
            }
        }

        /// <summary>A scan on the terminal: an employee's badge logs the employee in (or out, CustomBarcodeConnectionMehanism).</summary>
        public async void BarcodeScan(object sender, BarcodeScannerEventArgs e)
        {
            try
            {
                if (!string.IsNullOrEmpty(e.Data))
                    await CustomBarcodeConnectionMehanism(e.Data);
            }
            catch (Exception ex)
            {
                logger.Log(LogLevel.Error, ex.Message, ex);
            }
        }

        /// <summary>
        /// Lets the window's typed characters reach the keyboard-wedge scanner (MainBarcodeScanner, when it is the USB
        /// keyboard emulation), which takes the characters between its prefix and suffix as a scan. WPF gives a control
        /// character (the scanner's STX and ETX) as ControlText, the others as Text.
        /// </summary>
        public static void SetScannerKey(Window window)
        {
            if (window == null || !(MainBarcodeScanner is CylaLia.Scanner.USBKeyboardEmulation.USBKeyboardEmulation scanner))
                return;
            window.PreviewTextInput += (s, e) =>
            {
                foreach (char c in string.IsNullOrEmpty(e.Text) ? e.ControlText : e.Text)
                {
                    var key = new System.Windows.Forms.KeyPressEventArgs(c);
                    scanner.KeyPress(s, key);
                    e.Handled |= key.Handled;
                }
            };
        }
    }
}
