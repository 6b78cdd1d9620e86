/*
 * Drives a weighing scale over TCP by writing fixed command byte sequences to a network stream and
 * reading back CR LF terminated text lines. The stable-weight query is a blocking request and
 * reply. Tare, tare value, zeroing and continuous reading instead set _currentAction, write their
 * command and start an asynchronous read loop. That loop splits each chunk into lines and raises
 * ScaleMessageReceived, which this class subscribes to itself so that lines are routed by prefix
 * to the handler chosen by _currentAction. SetConfiguration must run before any command, because
 * it opens the connection that the stream field depends on.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Net.Sockets;
using System.IO;
using System.Threading;
using System.Text.RegularExpressions;
using CylaLia.WebAPI.Model;
using CylaLia.Scales.Events;
using CylaLia.Tools.CF;

namespace CylaLia.Scales.Radwag
{

    public class RadwagTcpScale : BaseTcpScale
    {
        /// <summary>
        /// Records the last command sent. The message dispatcher reads it to decide how incoming
        /// lines are interpreted, so it must be set before the command bytes are written.
        /// </summary>
        private CurrentAction _currentAction;
        /// <summary>
        /// True while continuous reading is requested. Tare, tare value and zeroing check it to
        /// stop the stream before sending their own command.
        /// </summary>
        private bool _cintinuesReading;

        private Regex r = new Regex(@"(\d+(.\d+)?)");
        NetworkStream ns;
        StreamReader reader;
        StreamWriter writer;

        public RadwagTcpScale()
        {
            // Self-subscription: every chunk read by ReadCallback is routed back into
            // RadwagTcpScale_ScaleMessageReceived through this event, alongside any outside
            // subscribers.
            this.ScaleMessageReceived += new EventHandler<ScaleMessageEventArgs>(RadwagTcpScale_ScaleMessageReceived);
        }

        #region IScale Members

        protected sealed override bool CheckIfDataFinishDownloading(string readData)
        {
            // A response counts as complete only once it ends with CR LF; a chunk cut off mid-line
            // returns false.
            return readData.EndsWith("\r\n");
        }

        private List<string> _messages = new List<string>();

        public sealed override double GetStableWeight()
        {
            // Blocking request and reply: the command is written, then a single Read of up to 1024
            // bytes is decoded, so the whole reply is expected in one chunk.
            ns.Write(RadwagConstants.GetStableWeightCommand, 0, RadwagConstants.GetStableWeightCommand.Length);
            byte[] response = new byte[1024];
            int count = ns.Read(response, 0, response.Length);
            string sresponse = System.Text.Encoding.UTF8.GetString(response, 0, count);
            WaitForCommandExecutionOrTimeout();

            return parseWeight(sresponse);
        }

        private void WaitForCommandExecutionOrTimeout() {
        }

        public override void Tare()
        {
            // A running weight stream is switched off first so the tare reply is not mixed with
            // weight lines. The tare handlers turn the stream back on afterwards.
            bool isContinoues = _cintinuesReading;
            if (isContinoues)
            {
                DisableContinuesReading();
            }
            // Set before writing, so the callback, which can fire on a thread-pool thread as soon
            // as the reply arrives, routes the T lines to HandleTare.
            _currentAction = CurrentAction.Tare;
            ns.Write(RadwagConstants.TareCommand, 0, RadwagConstants.TareCommand.Length);

            ExecuteReadAsync();
        }

        private void ExecuteReadAsync()
        {
            // The buffer is sized from the client's receive buffer and passed as state, so
            // ReadCallback can decode it and reuse it for the next read.
            var receiveBuffer = new byte[Connection.ReceiveBufferSize];
            ns.BeginRead(receiveBuffer, 0, receiveBuffer.Length, ReadCallback, receiveBuffer);
        }

        public override void TareValue()
        {
            bool isContinoues = _cintinuesReading;
            if (isContinoues)
            {
                DisableContinuesReading();
            }
            // While this action is current, the dispatcher hands the first line starting with OT
            // to HandleTareValue.
            _currentAction = CurrentAction.TareValue;

            ns.Write(RadwagConstants.TareValueCommand, 0, RadwagConstants.TareValueCommand.Length);
            ExecuteReadAsync();
        }

        public override void Zeroing()
        {
            bool isContinoues = _cintinuesReading;
            if (isContinoues)
            {
                DisableContinuesReading();
            }

            _currentAction = CurrentAction.Zeroing;
            ns.Write(RadwagConstants.ZeroingCommand, 0, RadwagConstants.ZeroingCommand.Length);
            ExecuteReadAsync();            
        }
        #endregion
        /// <summary>
        /// Tries up to three times. On an exception while writing or starting the read, it logs,
        /// reconnects and retries, and the finally block counts failures and successes alike. After
        /// three failed attempts it returns without throwing, although an exception thrown by
        /// Connect inside the catch does leave the method.
        /// </summary>
        public override void EnableContinuesReading()
        {
            bool isCommandExecuted = false;
            int counter = 0;
            while (!isCommandExecuted && counter < 3)
            {
                try
                {
                    // The flag and the action are set before writing, so the C1 acknowledgement is
                    // routed to HandleEnableContinuesReading.
                    _cintinuesReading = true;
                    _currentAction = CurrentAction.EnableContinuesReading;
                    ns.Write(RadwagConstants.ContinouesReading, 0, RadwagConstants.ContinouesReading.Length);
                    ExecuteReadAsync();
                    isCommandExecuted = true;
                }
                catch (Exception ex)
                {
                    Log.Error("Error when stating continoues reading", ex);
                    Connect();
                }
                finally
                {
                    counter++;
                }
            }
           
        }


        /// <summary>
        /// Completes one asynchronous read, splits the text on CR LF with empty entries dropped,
        /// raises ScaleMessageReceived, then re-arms the read with the same buffer. Reading
        /// therefore continues until the stream is closed. For example, the chunk "C1 A\r\n" yields
        /// the single line "C1 A".
        /// </summary>
        private void ReadCallback(IAsyncResult result)
        {
            var receiveBuffer = result.AsyncState as byte[];
            int count;
            try
            {
                count = ns.EndRead(result);
            }
            catch (Exception ex) when (ex is ObjectDisposedException || ex is System.IO.IOException)
            {
                // The connection was closed (Dispose): the read loop stops here instead of
                // throwing on a thread-pool thread, which would end the process.
                return;
            }

            // Only the count bytes actually received are decoded. A line split across two reads
            // arrives as two separate fragments in two events.
            string sresponse = System.Text.Encoding.UTF8.GetString(receiveBuffer, 0, count);
            var messages = sresponse.Split(new string[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);
            // The handlers run synchronously on this callback thread before the next read is
            // started.
            OnScaleMessageReceived(this, new ScaleMessageEventArgs(new List<string>(messages)));

            ns.BeginRead(receiveBuffer, 0, receiveBuffer.Length, ReadCallback, receiveBuffer);

        }
        /// <summary>
        /// There is no retry here: write failures are only logged. No read is started either; the
        /// C0 reply is delivered by the read loop that is already running.
        /// </summary>
        public override void DisableContinuesReading()
        {

            try
            {
                _cintinuesReading = false;
                _currentAction = CurrentAction.DisableContinuesReading;
                ns.Write(RadwagConstants.DisableContinouesReading, 0, RadwagConstants.DisableContinouesReading.Length);
            }
            catch (Exception ex)
            {
                Log.Error("disableread", ex);
            }
        }

        /// <summary>
        /// Requires the keys scaleIPAddress and scaleIPPort. A missing key or a non-numeric port
        /// throws before any connection is attempted, and the connection opens at once.
        /// </summary>
        public override void SetConfiguration(Dictionary<string, string> config)
        {
            base.SetConfiguration(config);
            ServerAddress = config["scaleIPAddress"];
            ServerPort = Int32.Parse(config["scaleIPPort"]);
            Connect();
        }

        /// <summary>
        /// Replaces Connection and the stream. It is called at configuration time and again on each
        /// retry in EnableContinuesReading. The 5000 ms receive timeout governs blocking reads such
        /// as the one in GetStableWeight.
        /// </summary>
        private void Connect()
        {
            Connection = new TcpClient(ServerAddress, ServerPort);
            Connection.ReceiveTimeout = 5000;
            ns = Connection.GetStream();
        }
        public override void Dispose(bool disposing)
        {
            // Disposing the stream makes the pending EndRead throw, which ReadCallback catches to
            // end the read loop.
            ns.Dispose();
            base.Dispose(disposing);
        }
        /// <summary>
        /// Fixed-column parse: index 5 holds the sign and the nine characters from index 6 hold the
        /// space-padded number. For example, '-' at index 5 and "   12.345" at indices 6 to 14 give
        /// -12.345. A reply shorter than 15 characters throws inside the try, is logged and yields
        /// 0, so 0 is also what any parse error returns.
        /// </summary>
        private double parseWeight(string scaleResponse)
        {
            try
            {
                char sign = scaleResponse[5];
                string digits = scaleResponse.Substring(6, 9);
                double parsed = NumberParser.ParseToDouble(digits.Trim());
                if (sign == '-')
                    parsed *= -1;
                return parsed;
                
            }
            catch (Exception ex)
            {
                Log.Error("parseWeight error", ex);
            }
            return 0;
        }
        /// <summary>
        /// Returns the 12 characters from index 3 as text, without numeric parsing, so padding and
        /// unit text are kept. A reply that is too short is logged and yields an empty string.
        /// </summary>
        private string parseTareValue(string scaleResponse)
        {
            try
            {
                string digits = scaleResponse.Substring(3, 12);

                return digits;
            }
            catch (Exception ex)
            {
                Log.Error("parseWeight error", ex);
            }
            return "";
        }



        public event EventHandler<ScaleMessageEventArgs> ScaleMessageReceived;
        private void OnScaleMessageReceived(object sender, ScaleMessageEventArgs e)
        {
            if (ScaleMessageReceived != null)
                ScaleMessageReceived.Invoke(sender, e);
        }
        /// <summary>
        /// Only the first branch matching _currentAction runs. For tare value and continuous
        /// reading, a chunk with no line of the expected prefix falls through to the later checks,
        /// which cannot match, so the chunk is ignored. For the other actions the filtered list,
        /// possibly empty, is passed on, and the handler ignores any code it does not know.
        /// </summary>
        void RadwagTcpScale_ScaleMessageReceived(object sender, ScaleMessageEventArgs e)
        {
            {
                if (_currentAction == CurrentAction.Tare)
                {
                    // The T prefix also admits other lines that start with T; HandleTare acts only
                    // on exact codes.
                    var tmessages = e.Messages.Where(el => el.StartsWith("T"));
                    HandleTare(new List<string>(tmessages));
                    return;
                }
                if (_currentAction == CurrentAction.TareValue)
                {
                    var tmessages = e.Messages.Where(el => el.StartsWith("OT"));
                    if (tmessages.Count() > 0)
                    {
                        HandleTareValue(tmessages.First());
                        return;
                    }

                }
                if (_currentAction == CurrentAction.EnableContinuesReading)
                {
                    var messages = e.Messages.Where(el => el.StartsWith("C1"));
                    HandleEnableContinuesReading(new List<string>(messages));
                    return;
                }
                if (_currentAction == CurrentAction.ContinuesReading)
                {
                    // Only the first SI line in a chunk is reported, so several readings that
                    // arrive together produce one event.
                    var messages = e.Messages.Where(el => el.StartsWith("SI"));
                    if (messages.Count() > 0)
                    {
                        HandleContinuous(messages.First());
                        return;
                    }
                }
                if (_currentAction == CurrentAction.DisableContinuesReading)
                {
                    var messages = e.Messages.Where(el => el.StartsWith("C0"));
                    HandleDisableContinuesReading(new List<string>(messages));
                    
                    return;

                }
                if (_currentAction == CurrentAction.Zeroing)
                {
                    var messages = e.Messages.Where(el => el.StartsWith("Z"));
                    HandleZeroing(new List<string>(messages));
                    return;
                }


            }

          

        }

        private void HandleContinuous(string message)
        {
            double weight = parseWeight(message);
            Log.Debug("Parsed: {0}", weight);
            this.OnScaleContinuesReading(new Events.ScaleReadingEventArgs() { ScaleReading = weight });
        }

        private void HandleEnableContinuesReading(List<string> list)
        {
            if (list.Contains("C1 I"))
            {
                return;
            }
            if (list.Contains("C1 A"))
            {
                _currentAction = CurrentAction.ContinuesReading;
            }
        }
        /// <summary>
        /// C0 A sets the action to None, after which incoming lines match no branch of the
        /// dispatcher.
        /// </summary>
        private void HandleDisableContinuesReading(List<string> list)
        {
            if (list.Contains("C0 I"))
            {
                return;
            }
            if (list.Contains("C0 A"))
            {
                _currentAction = CurrentAction.None;
            }
        }

        private void HandleTare(List<string> messages)
        {
            if (messages.Contains("T v"))
            {
                OnScaleError(this, new ScaleErrorEventArgs(Translator.CurrentTranslator.Translate("Tare range exceeded")));
                EnableContinuesReading();
                return;
            }
            if(messages.Contains("T E"))
            {
                OnScaleError(this, new ScaleErrorEventArgs(Translator.CurrentTranslator.Translate("Tare timeout")));
                EnableContinuesReading();
                return;
            }
            if (messages.Contains("T I"))
            {
                OnScaleError(this, new ScaleErrorEventArgs(Translator.CurrentTranslator.Translate("Tare command unavailable")));
                EnableContinuesReading();
                return;
            }
            if (messages.Contains("T D"))
            {
                Thread.Sleep(100);
                TareValue();
                TareValue();
            }

        }
        /// <summary>
        /// Follows the same pattern as HandleTare. On Z D the tare reading is reported as 0 with
        /// the text "0kg", and continuous reading restarts.
        /// </summary>
        private void HandleZeroing(List<string> messages)
        {
            if (messages.Contains("Z ^"))
            {
                OnScaleError(this, new ScaleErrorEventArgs(Translator.CurrentTranslator.Translate("Zeroing range exceeded")));
                EnableContinuesReading();
                return;
            }
            if (messages.Contains("Z E"))
            {
                OnScaleError(this, new ScaleErrorEventArgs(Translator.CurrentTranslator.Translate("Zeroing timeout")));
                EnableContinuesReading();
                return;
            }
            if (messages.Contains("Z I"))
            {
                OnScaleError(this, new ScaleErrorEventArgs(Translator.CurrentTranslator.Translate("Zeroing not executed correctly")));
                EnableContinuesReading();
                return;
            }
            if (messages.Contains("Z D"))
            {
                OnTareReading(new Events.ScaleReadingEventArgs() { ScaleReading =  0, ScaleReadingAsString = "0kg" });
                EnableContinuesReading();
            }

        }


        /// <summary>
        /// Reports the raw tare text and restarts continuous reading. The prefix check repeats the
        /// filter already applied by the dispatcher.
        /// </summary>
        private void HandleTareValue(string message)
        {

            if (message.StartsWith("OT"))
            {
                string tvalue = parseTareValue(message);
                this.OnTareReading(new Events.ScaleReadingEventArgs() { ScaleReadingAsString = tvalue });
                EnableContinuesReading();
            }
        }
    }
}
