/*
 * Serial driver that reads its own replies. CollectsRepliesOnDataReceived returns false, so the
 * base handler stays off. Each command clears the port buffers, writes bytes from RadwagConstants
 * and calls Port.Read in a loop, decoding each chunk as UTF-8, until the latest chunk ends in LF.
 * The 5-second ReadTimeout that Connect sets makes Port.Read throw a TimeoutException when the
 * scale stays silent; in GetStableWeight, Tare, TareValue and Zeroing that exception reaches the
 * caller. Tare and Zeroing expect an acknowledgment reply and then a result reply, and throw
 * TareScaleException or ZeroingScaleException with translated text when the prefixes do not match.
 * Continuous mode subscribes Port_DataReceived directly, and command methods switch it off first
 * and restore it afterwards.
 */
using NLog;
using System;
using System.IO.Ports;
using System.Text.RegularExpressions;

namespace CylaLia.Scales.Radwag
{
    internal class RadwagSerialScale2 : BaseSerialPortScale
    {
        #region Privates

        /// <summary>
        /// Set to true only after EnableContinuesReading has read the scale's reply.
        /// Port_DataReceived also checks it to stop collecting once the mode is turned off.
        /// </summary>
        private bool _cintinuesReading = false;
        private Regex _numberRegex = new Regex(@"(\d+(.\d+)?)");

        #endregion Privates

        #region Constructors

        internal RadwagSerialScale2(string comPort, int baudRate, Parity parity, StopBits stopBits, int dataBits)
        {
            SetPort(comPort, baudRate, parity, stopBits, dataBits);
        }

        #endregion Constructors

        #region Communication

        /// <summary>
        /// Replies are read with Port.Read, so the base DataReceived handler stays unsubscribed.
        /// </summary>
        protected override bool CollectsRepliesOnDataReceived
        {
            get { return false; }
        }

        protected sealed override bool CheckIfDataFinishDownloading(string readData)
        {
            // Checks only the latest fragment. A reply split between CR and LF still completes,
            // because the final fragment then ends with the LF.
            return readData.EndsWith("\n");
        }

        /// <summary>
        /// Returns -3 when the port is closed; otherwise it returns the parsed weight, which is 0
        /// when the reply has no usable SI frame. An exception from Port.Read leaves this method
        /// before continuous reading is re-enabled.
        /// </summary>
        public sealed override double GetStableWeight()
        {
            double result = 0;
            if (Port.IsOpen)
            {
                var wasContinuesSet = _cintinuesReading;
                if (wasContinuesSet)
                {
                    DisableContinuesReading();
                }
                // Discarding both buffers drops streamed frames or stale bytes, so the first Read
                // returns bytes of this command's reply.
                Port.DiscardInBuffer();
                Port.DiscardOutBuffer();
                Port.Write(RadwagConstants.GetStableWeightCommand, 0, RadwagConstants.GetStableWeightCommand.Length);
                var buffer = new byte[1024];
                // Reads until the reply ends with the line terminator.
                int bytesRead = Port.Read(buffer, 0, buffer.Length);
                string data = System.Text.Encoding.UTF8.GetString(buffer, 0, bytesRead);
                var readBuilder = new System.Text.StringBuilder(data);
                // Completion is judged on the newest chunk only, while earlier chunks are kept in
                // readBuilder. A reply split into "SI ...\r" and "\n" is therefore joined whole.
                while (!CheckIfDataFinishDownloading(data))
                {
                    buffer = new byte[1024];
                    bytesRead = Port.Read(buffer, 0, buffer.Length);
                    data = System.Text.Encoding.UTF8.GetString(buffer, 0, bytesRead);
                    readBuilder.Append(data);
                }
                data = readBuilder.ToString();
                // This resolves to the empty private method below, so it returns at once; the
                // reply is already complete at this point.
                WaitForCommandExecutionOrTimeout();
                if (wasContinuesSet)
                {
                    EnableContinuesReading();
                }
                return parseWeight(data);
            }
            else
            {
                result = -3;
            }
            Log.Debug("result: {0}", result);
            return result;
        }

        /// <summary>
        /// Hides the base busy-wait for calls made from this class, because every reply here is
        /// collected by the Port.Read loops and not through CommandExecuted.
        /// </summary>
        private new void WaitForCommandExecutionOrTimeout()
        {
        }

        #endregion Communication

        #region Continues Reading

        /// <summary>
        /// Two replies follow the tare command. If the first does not start with "T A", "Tare not
        /// executed correctly" is thrown. A second reply starting with "T v" or "T E" throws for
        /// range or timeout, and any other second reply counts as success. The tare value is then
        /// requested and raised through TareReading. When an exception is thrown, continuous
        /// reading stays off.
        /// </summary>
        public override void Tare()
        {
            var wasContinuesSet = _cintinuesReading;
            if (wasContinuesSet)
            {
                DisableContinuesReading();
            }
            Port.DiscardInBuffer();
            Port.DiscardOutBuffer();
            Port.Write(RadwagConstants.TareCommand, 0, RadwagConstants.TareCommand.Length);
            var buffer = new byte[1024];
            int bytesRead = Port.Read(buffer, 0, buffer.Length);
            string data = System.Text.Encoding.UTF8.GetString(buffer, 0, bytesRead);
            var readBuilder = new System.Text.StringBuilder(data);
            while (!CheckIfDataFinishDownloading(data))
            {
                buffer = new byte[1024];
                bytesRead = Port.Read(buffer, 0, buffer.Length);
                data = System.Text.Encoding.UTF8.GetString(buffer, 0, bytesRead);
                readBuilder.Append(data);
            }
            data = readBuilder.ToString();
            Log.Info("Tare response1: {0}", data);
            if (data.StartsWith("T A"))
            {
                buffer = new byte[1024];
                bytesRead = Port.Read(buffer, 0, buffer.Length);
                data = System.Text.Encoding.UTF8.GetString(buffer, 0, bytesRead);
                // A new builder keeps the second reply apart from the first, so the prefix checks
                // look at it alone.
                readBuilder = new System.Text.StringBuilder(data);
                while (!CheckIfDataFinishDownloading(data))
                {
                    buffer = new byte[1024];
                    bytesRead = Port.Read(buffer, 0, buffer.Length);
                    data = System.Text.Encoding.UTF8.GetString(buffer, 0, bytesRead);
                    readBuilder.Append(data);
                }
                data = readBuilder.ToString();
                if (data.StartsWith("T v"))
                {
                    // Messages are passed through Translator.CurrentTranslator before being
                    // thrown.
                    throw new Exceptions.TareScaleException(CylaLia.Tools.CF.Translator.CurrentTranslator.Translate("Tare range exceeded"));
                }
                else if (data.StartsWith("T E"))
                {
                    throw new Exceptions.TareScaleException(Tools.CF.Translator.CurrentTranslator.Translate("Tare timeout"));
                }
            }
            else
            {
                throw new Exceptions.TareScaleException(Tools.CF.Translator.CurrentTranslator.Translate("Tare not executed correctly"));
            }
            Log.Info("Tare response2: {0}", data);
            // The reply to the value request is collected the same way. Its 12-character field, or
            // an empty string when there is no OT frame, goes out through TareReading.
            Port.Write(RadwagConstants.TareValueCommand, 0, RadwagConstants.TareValueCommand.Length);
            buffer = new byte[1024];
            bytesRead = Port.Read(buffer, 0, buffer.Length);
            data = System.Text.Encoding.UTF8.GetString(buffer, 0, bytesRead);
            readBuilder = new System.Text.StringBuilder(data);
            while (!CheckIfDataFinishDownloading(data))
            {
                buffer = new byte[1024];
                bytesRead = Port.Read(buffer, 0, buffer.Length);
                data = System.Text.Encoding.UTF8.GetString(buffer, 0, bytesRead);
                readBuilder.Append(data);
            }
            data = readBuilder.ToString();

            string netValue = parseTareValue(data);
            OnTareReading(new Events.ScaleReadingEventArgs() { ScaleReadingAsString = netValue });
            if (wasContinuesSet)
            {
                EnableContinuesReading();
            }
        }

        /// <summary>
        /// Single-reply command. The reply to the tare value request is parsed and raised through
        /// TareReading without any prefix check. Zeroing calls this after a successful zeroing.
        /// </summary>
        public override void TareValue()
        {
            var wasContinuesSet = _cintinuesReading;
            if (wasContinuesSet)
            {
                DisableContinuesReading();
            }
            Port.DiscardInBuffer();
            Port.DiscardOutBuffer();
            Port.Write(RadwagConstants.TareValueCommand, 0, RadwagConstants.TareValueCommand.Length);
            var buffer = new byte[1024];
            int bytesRead = Port.Read(buffer, 0, buffer.Length);
            string data = System.Text.Encoding.UTF8.GetString(buffer, 0, bytesRead);
            var readBuilder = new System.Text.StringBuilder(data);
            while (!CheckIfDataFinishDownloading(data))
            {
                buffer = new byte[1024];
                bytesRead = Port.Read(buffer, 0, buffer.Length);
                data = System.Text.Encoding.UTF8.GetString(buffer, 0, bytesRead);
                readBuilder.Append(data);
            }
            data = readBuilder.ToString();
            Log.Info("Tare value response: {0}", data);
            string netValue = parseTareValue(data);
            OnTareReading(new Events.ScaleReadingEventArgs() { ScaleReadingAsString = netValue });
            if (wasContinuesSet)
            {
                EnableContinuesReading();
            }
        }

        /// <summary>
        /// Mirrors Tare. If the first reply does not start with "Z A", "Zeroing not executed
        /// correctly" is thrown. A second reply starting with "Z ^" or "Z E" throws for range or
        /// timeout, anything else counts as success, and the new tare value is then published.
        /// </summary>
        public override void Zeroing()
        {
            var wasContinuesSet = _cintinuesReading;
            if (wasContinuesSet)
            {
                DisableContinuesReading();
            }
            Port.DiscardInBuffer();
            Port.DiscardOutBuffer();
            Port.Write(RadwagConstants.ZeroingCommand, 0, RadwagConstants.ZeroingCommand.Length);
            var buffer = new byte[1024];
            int bytesRead = Port.Read(buffer, 0, buffer.Length);
            string data = System.Text.Encoding.UTF8.GetString(buffer, 0, bytesRead);
            var readBuilder = new System.Text.StringBuilder(data);
            while (!CheckIfDataFinishDownloading(data))
            {
                buffer = new byte[1024];
                bytesRead = Port.Read(buffer, 0, buffer.Length);
                data = System.Text.Encoding.UTF8.GetString(buffer, 0, bytesRead);
                readBuilder.Append(data);
            }
            data = readBuilder.ToString();
            Log.Info("Zeroing response1: {0}", data);
            if (data.StartsWith("Z A"))
            {
                buffer = new byte[1024];
                bytesRead = Port.Read(buffer, 0, buffer.Length);
                data = System.Text.Encoding.UTF8.GetString(buffer, 0, bytesRead);
                readBuilder = new System.Text.StringBuilder(data);
                while (!CheckIfDataFinishDownloading(data))
                {
                    buffer = new byte[1024];
                    bytesRead = Port.Read(buffer, 0, buffer.Length);
                    data = System.Text.Encoding.UTF8.GetString(buffer, 0, bytesRead);
                    readBuilder.Append(data);
                }
                data = readBuilder.ToString();
                if (data.StartsWith("Z ^"))
                {
                    throw new Exceptions.ZeroingScaleException(CylaLia.Tools.CF.Translator.CurrentTranslator.Translate("Zeroing range exceeded"));
                }
                else if (data.StartsWith("Z E"))
                {
                    throw new Exceptions.ZeroingScaleException(Tools.CF.Translator.CurrentTranslator.Translate("Zeroing timeout"));
                }
            }
            else
            {
                throw new Exceptions.ZeroingScaleException(Tools.CF.Translator.CurrentTranslator.Translate("Zeroing not executed correctly"));
            }
            Log.Info("Zeroing response2: {0}", data);
            // Continuous reading is already off here, so TareValue does not toggle it; this method
            // restores it afterwards.
            this.TareValue();
            if (wasContinuesSet)
            {
                EnableContinuesReading();
            }
        }

        /// <summary>
        /// Makes up to three attempts. Each attempt clears the buffers, sends the command and reads
        /// the reply. Any exception, including a TimeoutException or an InvalidOperationException
        /// from a closed port, is logged, and Connect reopens the port before the next attempt.
        /// After three failures it returns with the mode still off and nothing thrown.
        /// </summary>
        public override void EnableContinuesReading()
        {
            bool result = false;
            int counter = 0;
            while (!result && counter < 3)
            {
                try
                {
                    Port.DiscardInBuffer();
                    Port.DiscardOutBuffer();
                    Port.Write(RadwagConstants.ContinouesReading, 0, RadwagConstants.ContinouesReading.Length);
                    var buffer = new byte[1024];
                    int bytesRead = Port.Read(buffer, 0, buffer.Length);
                    string data = System.Text.Encoding.UTF8.GetString(buffer, 0, bytesRead);
                    var allData = new System.Text.StringBuilder();
                    allData.Append(data);
                    while (!CheckIfDataFinishDownloading(data))
                    {
                        buffer = new byte[1024];
                        bytesRead = Port.Read(buffer, 0, buffer.Length);
                        data = System.Text.Encoding.UTF8.GetString(buffer, 0, bytesRead);
                        allData.Append(data);
                    }
                    data = allData.ToString();
                    Log.Info("Enable continues reading response: {0}", data);
                    _cintinuesReading = true;
                    // The handler is attached only after the reply is read, so it cannot consume
                    // the enable acknowledgment.
                    Port.DataReceived += new SerialDataReceivedEventHandler(Port_DataReceived);
                    result = true;
                }
                catch (Exception ex)
                {
                    Log.Error<Exception>("Error when stating continoues reading", ex);
                    // retry
                    Connect();
                }
                finally
                {
                    // The counter rises in finally, so both successful and failed attempts count,
                    // and the loop ends after the first success.
                    counter++;
                }
            }
        }

        /// <summary>
        /// Runs on the port's event thread while EnableContinuesReading has it subscribed. Chunks
        /// are gathered until one ends in LF, and texts of at least 21 characters are parsed into a
        /// weight and raised as ScaleContinuesReading. Any exception detaches this handler. If the
        /// mode is still on, it then calls EnableContinuesReading to send the command again and
        /// reattach the handler.
        /// </summary>
        private void Port_DataReceived(object sender, SerialDataReceivedEventArgs e)
        {
            try
            {
                if (Port.IsOpen)
                {
                    if (Port.BytesToRead > 0)
                    {
                        var buffer = new byte[1024];
                        int bytesRead = Port.Read(buffer, 0, buffer.Length);
                        if (bytesRead == 0) { return; }
                        string data = System.Text.Encoding.UTF8.GetString(buffer, 0, bytesRead);
                        var allData = new System.Text.StringBuilder();
                        allData.Append(data);
                        // The loop also stops when _cintinuesReading turns false, so
                        // DisableContinuesReading on another thread ends the collection after the
                        // current Read returns.
                        while (!CheckIfDataFinishDownloading(data) && (_cintinuesReading))
                        {
                            buffer = new byte[1024];
                            bytesRead = Port.Read(buffer, 0, buffer.Length);
                            if (bytesRead == 0) { continue; }
                            data = System.Text.Encoding.UTF8.GetString(buffer, 0, bytesRead);
                            allData.Append(data);
                        }
                        data = allData.ToString();
                        Log.Info("Data from scale: {0}", data);
                        // Shorter texts, such as partial collections or command replies, are not
                        // parsed.
                        if (data.Length < 21) { return; }
                        double weight = parseWeight(data);
                        Log.Trace("Parsed: {0}", weight);
                        OnScaleContinuesReading(new Events.ScaleReadingEventArgs() { ScaleReading = weight });
                    }
                }
            }
            catch (Exception ex)
            {
                Log.Error<Exception>("Error on bg worker2", ex);
                // A new delegate for the same method and target compares equal, so this removes
                // the existing subscription.
                Port.DataReceived -= new SerialDataReceivedEventHandler(Port_DataReceived);
                if (_cintinuesReading)
                {
                    EnableContinuesReading();
                }
            }
        }

        public override void DisableContinuesReading()
        {
            try
            {
                // Detaching and clearing the flag before writing keeps Port_DataReceived from
                // taking the disable reply.
                Port.DataReceived -= new SerialDataReceivedEventHandler(Port_DataReceived);
                _cintinuesReading = false;
                Port.DiscardInBuffer();
                Port.DiscardOutBuffer();
                Port.Write(RadwagConstants.DisableContinouesReading, 0, RadwagConstants.DisableContinouesReading.Length);
                var buffer = new byte[1024];
                int bytesRead = Port.Read(buffer, 0, buffer.Length);
                string data = System.Text.Encoding.UTF8.GetString(buffer, 0, bytesRead);
                var allData = new System.Text.StringBuilder();
                allData.Append(data);
                while (!CheckIfDataFinishDownloading(data))
                {
                    buffer = new byte[1024];
                    bytesRead = Port.Read(buffer, 0, buffer.Length);
                    data = System.Text.Encoding.UTF8.GetString(buffer, 0, bytesRead);
                    allData.Append(data);
                }
                data = allData.ToString();
                Log.Info("Disable continues reading response: {0}", data);
            }
            catch (Exception ex)
            {
                // Errors while sending or reading are only logged; the mode counts as off either
                // way.
                Log.Error("disable continues read", ex);
            }
            _cintinuesReading = false;
        }

        #endregion Continues Reading

        #region Parsing

        /// <summary>
        /// Same frame layout as RadwagSerialScale: 21 characters from "SI", the sign at index 5 and
        /// nine value characters at indices 6 to 14. A missing or short frame, or a parse error,
        /// gives 0.
        /// </summary>
        private double parseWeight(string scaleResponse)
        {
            try
            {
                int sIndex = scaleResponse.IndexOf("SI");
                if (sIndex >= 0 && scaleResponse.Length >= sIndex + 21)
                {
                    string normalizedString = scaleResponse.Substring(sIndex, 21);
                    char sign = normalizedString[5];
                    string weightVal = normalizedString.Substring(6, 9);

                    double resultValue = WebAPI.Model.NumberParser.ParseToDouble(weightVal.Trim());

                    if (sign == '-')
                    {
                        resultValue *= -1;
                    }

                    return resultValue;
                }
            }
            catch (Exception ex)
            {
                Log.Error<Exception>("parseWeight error", ex);
            }
            return 0;
        }

        /// <summary>
        /// Returns the 12 untrimmed characters at indices 3 to 14 of the 19 starting at "OT".
        /// Returns an empty string when that frame is absent or short.
        /// </summary>
        private string parseTareValue(string scaleResponse)
        {
            try
            {
                int sIndex = scaleResponse.IndexOf("OT");
                if (sIndex >= 0 && scaleResponse.Length >= sIndex + 19)
                {
                    string normalizedString = scaleResponse.Substring(sIndex, 19);
                    string weightVal = normalizedString.Substring(3, 12);

                    return weightVal;
                }
            }
            catch (Exception ex)
            {
                Log.Error<Exception>("parseWeight error", ex);
            }
            return "";
        }

        #endregion Parsing
    }

    /// <summary>
    /// Each getter builds a new array, so a caller that changes one cannot alter later commands.
    /// Every command ends with 0x0D 0x0A, the same pair as Constants.CrLf.
    /// </summary>
    public class RadwagConstants
    {
        public static byte[] GetStableWeightCommand
        {
            get
            {
                return new byte[] { 0x53, 0x49, 0x0D, 0x0A };
            }
        }

        public static byte[] TareCommand
        {
            get
            {
                return new byte[] { 0x54, 0x0D, 0x0A };
            }
        }

        public static byte[] ZeroingCommand
        {
            get
            {
                return new byte[] { 0x5A, 0x0D, 0x0A };
            }
        }

        public static byte[] ContinouesReading
        {
            get
            {
                return new byte[] { 0x43, 0x31, 0x0D, 0x0A };
            }
        }

        public static byte[] DisableContinouesReading
        {
            get
            {
                return new byte[] { 0x43, 0x30, 0x0D, 0x0A };
            }
        }

        public static byte[] TareValueCommand
        {
            get
            {
                return new byte[] { 0x4F, 0x54, 0x0D, 0x0A };
            }
        }
    }
}
