/*
 * Serial driver for a scale that relies on the base DataReceived handler. Each command writes
 * bytes from RadwagConstants, spins in WaitForCommandExecutionOrTimeout, and reads the reply from
 * DataReceived if CommandExecuted is set. Continuous mode is tracked in _cintinuesReading. Command
 * methods switch it off first and restore it afterwards, so streamed frames are not taken as
 * command replies. While the mode is on, each complete frame arrives through the internal
 * ContinuesReading event, is parsed into a weight and is raised as ScaleContinuesReading. Weights
 * come from a 21-character frame starting at "SI", and tare values from a 19-character frame
 * starting at "OT".
 */
using System;
using System.Linq;
using System.Text.RegularExpressions;
using System.IO.Ports;
using CylaLia.WebAPI.Model;

namespace CylaLia.Scales.Radwag
{
    internal class RadwagSerialScale : BaseSerialPortScale
    {
        /// <summary>
        /// True between EnableContinuesReading and DisableContinuesReading. Command methods save it
        /// and re-enable the mode when it was set.
        /// </summary>
        private bool _cintinuesReading;

        private Regex r = new Regex(@"(\d+(.\d+)?)");

        /// <summary>
        /// The port is opened here; an open failure is logged and flagged, not thrown.
        /// </summary>
        internal RadwagSerialScale(string comPort, int baudRate, Parity parity, StopBits stopBits, int dataBits)
        {
            SetPort(comPort, baudRate, parity, stopBits, dataBits);
        }

        #region IScale Members

        /// <summary>
        /// Gets only the latest fragment. A response counts as complete once it ends in LF, so a
        /// partial frame never sets CommandExecuted, and a reply split between CR and LF still
        /// completes.
        /// </summary>
        protected sealed override bool CheckIfDataFinishDownloading(string readData)
        {
            return readData.EndsWith("\n");
        }

        /// <summary>
        /// Returns the parsed weight, -1 when no complete reply came before the wait ended, and -3
        /// when the port is closed. It returns 0 when the reply holds no usable SI frame, which a
        /// real zero reading also gives.
        /// </summary>
        public sealed override double GetStableWeight()
        {
            double result = 0;
            if (Port.IsOpen)
            {
                bool isContinoues = _cintinuesReading;
                if (isContinoues)
                {
                    DisableContinuesReading();
                    WaitForCommandExecutionOrTimeout();
                }

                Port.Write(RadwagConstants.GetStableWeightCommand, 0, RadwagConstants.GetStableWeightCommand.Length);
                WaitForCommandExecutionOrTimeout();

                if (CommandExecuted)
                {
                    Log.Debug("Data from scale: {0}", DataReceived);
                    result = parseWeight(DataReceived);
                }
                else
                {
                    result = -1;
                }

                if (isContinoues)
                {
                    EnableContinuesReading();
                }
            }
            else
            {
                result = -3;
            }

            Log.Debug("result: {0}", result);

            return result;
        }

        /// <summary>
        /// Sends the tare command and then the tare value request, and raises TareReading with the
        /// parsed text. A reply that does not arrive is only logged.
        /// </summary>
        public override void Tare()
        {
            bool isContinoues = _cintinuesReading;
            if (isContinoues)
            {
                DisableContinuesReading();
            }
            WaitForCommandExecutionOrTimeout();
            Port.Write(RadwagConstants.TareCommand, 0, RadwagConstants.TareCommand.Length);
            WaitForCommandExecutionOrTimeout();
            if (CommandExecuted)
            {
                Log.Info("Tare resopnse: {0}", DataReceived);
            }
            else
            {
                Log.Info("Tare command not executed");
            }

            Port.Write(RadwagConstants.TareValueCommand, 0, RadwagConstants.TareValueCommand.Length);
            WaitForCommandExecutionOrTimeout();
            if (CommandExecuted)
            {
                // parseTareValue returns an empty string when no OT frame is found, so TareReading
                // can carry empty text.
                string tvalue = parseTareValue(DataReceived);
                this.OnTareReading(new Events.ScaleReadingEventArgs() { ScaleReadingAsString = tvalue });
                Log.Info("Tare value resopnse: {0}", DataReceived);
            }
            else
            {
                Log.Info("Tare command not executed");
            }


            if (isContinoues)
            {
                EnableContinuesReading();
            }
        }

        public override void TareValue()
        {
            bool isContinoues = _cintinuesReading;
            if (isContinoues)
            {
                DisableContinuesReading();
            }
            WaitForCommandExecutionOrTimeout();

            Port.Write(RadwagConstants.TareValueCommand, 0, RadwagConstants.TareValueCommand.Length);
            WaitForCommandExecutionOrTimeout();
            if (CommandExecuted)
            {
                string tvalue = parseTareValue(DataReceived);
                this.OnTareReading(new Events.ScaleReadingEventArgs() { ScaleReadingAsString = tvalue });
                Log.Info("Tare value resopnse: {0}", DataReceived);
            }
            else
            {
                Log.Info("Tare command not executed");
            }


            if (isContinoues)
            {
                EnableContinuesReading();
            }
        }

        /// <summary>
        /// Unlike the other commands, this disables continuous reading unconditionally and clears
        /// CommandExecuted before each wait. A flag left from an earlier reply therefore does not
        /// end the wait early.
        /// </summary>
        public override void Zeroing()
        {
            bool isContinoues = _cintinuesReading;
            DisableContinuesReading();
            CommandExecuted = false;
            WaitForCommandExecutionOrTimeout();
            // Drops bytes still pending on the port that the DataReceived handler has not taken,
            // before the zeroing command is sent.
            Port.ReadExisting();
            CommandExecuted = false;
            Port.Write(RadwagConstants.ZeroingCommand, 0, RadwagConstants.ZeroingCommand.Length);
            WaitForCommandExecutionOrTimeout();
            if (CommandExecuted)
            {
                Log.Info("Zeroing resopnse: {0}", DataReceived);
            }
            else
            {
                Log.Info("Zeriong command not executed");
            }

            // Continuous reading is off at this point, so TareValue does not toggle it. TareValue
            // publishes the tare after zeroing, and the mode is restored below.
            TareValue();

            if (isContinoues)
            {
                EnableContinuesReading();
            }
        }
        #endregion
        /// <summary>
        /// Does nothing when the port is closed. Otherwise the mode flag is set and the frame
        /// handler subscribed, even if no reply arrived within the wait.
        /// </summary>
        public override void EnableContinuesReading()
        {
            if (Port.IsOpen)
            {

                Port.Write(RadwagConstants.ContinouesReading, 0, RadwagConstants.ContinouesReading.Length);
                WaitForCommandExecutionOrTimeout();
                if (CommandExecuted)
                {
                    Log.Info("Enable continuous reading resopnse: {0}", DataReceived);
                }

                _cintinuesReading = true;
                this.ContinuesReading += RadwagSerialScale_ContinuesReading;
            }

        }

        void RadwagSerialScale_ContinuesReading(object sender, Events.ScaleReadingEventArgs e)
        {
            Log.Debug("Data from scale: {0}", e.ScaleReadingAsString);

            // Shorter texts, such as command replies, are skipped; 21 is the frame length that
            // parseWeight needs.
            if (e.ScaleReadingAsString.Length < 21)
            {
                return;
            }
            double weight = parseWeight(e.ScaleReadingAsString);
            Log.Debug("Parsed: {0}", weight);
            this.OnScaleContinuesReading(new Events.ScaleReadingEventArgs() { ScaleReading = weight });
        }

        /// <summary>
        /// Write errors are logged and swallowed. The flag is cleared and the handler removed in
        /// every case, so the driver treats the mode as off.
        /// </summary>
        public override void DisableContinuesReading()
        {

            try
            {
                if (Port.IsOpen)
                {
                    Port.Write(RadwagConstants.DisableContinouesReading, 0, RadwagConstants.DisableContinouesReading.Length);
                    WaitForCommandExecutionOrTimeout();
                    if (CommandExecuted)
                    {
                        Log.Info("Disable continuous reading resopnse: {0}", DataReceived);
                    }
                }
            }
            catch (Exception ex)
            {
                Log.Error("disableread", ex);
            }

            _cintinuesReading = false;
            this.ContinuesReading -= RadwagSerialScale_ContinuesReading;
        }

        /// <summary>
        /// Worked example: in "SI ? -   12.345 g  \r\n", the 21 characters starting at SI put the
        /// sign '-' at index 5 and the nine characters "   12.345" at indices 6 to 14. Those nine
        /// are trimmed, parsed by NumberParser and negated. A missing or short frame, or a parse
        /// exception, yields 0.
        /// </summary>
        private double parseWeight(string scaleResponse)
        {
            try
            {
                int startIndex = scaleResponse.IndexOf("SI");
                if (startIndex >= 0 && scaleResponse.Length >= startIndex + 21)
                {
                    string weight = scaleResponse.Substring(startIndex, 21);
                    char sign = weight[5];
                    string digits = weight.Substring(6, 9);
                    double parsed = NumberParser.ParseToDouble(digits.Trim());
                    if (sign == '-')
                        parsed *= -1;
                    return parsed;
                }
            }
            catch (Exception ex)
            {
                Log.Error("parseWeight error", ex);
            }
            return 0;
        }

        /// <summary>
        /// Takes the 19 characters starting at OT and returns the 12 at indices 3 to 14, untrimmed.
        /// Returns an empty string when the frame is missing or short.
        /// </summary>
        private string parseTareValue(string scaleResponse)
        {
            try
            {
                int startIndex = scaleResponse.IndexOf("OT");
                if (startIndex >= 0 && scaleResponse.Length >= startIndex + 19)
                {
                    string tareValue = scaleResponse.Substring(startIndex, 19);
                    string digits = tareValue.Substring(3,12);
 
                    return digits;
                }
            }
            catch (Exception ex)
            {
                Log.Error("parseWeight error", ex);
            }
            return "";
        }
    }
}
