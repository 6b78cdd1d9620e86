/*
 * Runs a named-pipe server on background threads, each serving one client at a time. A client
 * first sends a password message and then a content message. One-way content raises
 * MessageRecived. Content that asks for a reply goes to the FeedbackMessageRecived handler, and
 * its Response is written back on the same pipe. StartListening spawns NumberOfTrhreads threads
 * that loop over ServerThread forever. An error in one pass is registered and the loop continues.
 */
using System;
using System.IO.Pipes;
using System.Threading;
using System.Windows;
using System.Windows.Threading;
namespace CylaLia.Core.UI.PipeEvents.Server
{
    public class EventServer
    {
        public event PipeEventHandler MessageRecived;
        public event PipeEventResponseHandler FeedbackMessageRecived;
        public static Dispatcher DispDispatcher;
        public string ServerName;
        public Thread[] ThreadsPool;
        internal static Thread Mainthread;
        public int NumberOfTrhreads = 1;
        public int MaxNumberOfServerInstances = 24;
        private string _serverPassword = null;
        /// <summary>
        /// The getter creates a random GUID string the first time it is read while unset, so
        /// clients must learn that value. Assigning null or empty makes the next read generate a
        /// new one.
        /// </summary>
        public string ServerPassword
        {
            get
            {
                if (string.IsNullOrEmpty(_serverPassword))
                    _serverPassword = Guid.NewGuid().ToString();
                return _serverPassword;
            }
            set
            {
                 _serverPassword = value;
            }
        }
        public EventServer(string serverName)
        {
            ServerName = serverName;
        }
        private void ServerThread(object param)
        {
            // Each pass serves exactly one connection and then closes the pipe. Across all
            // threads, at most MaxNumberOfServerInstances instances may share this name.
            while (true)
            {
                #region
                NamedPipeServerStream pipeStream = null;
                try
                {
                    pipeStream = new NamedPipeServerStream(ServerName, PipeDirection.InOut, MaxNumberOfServerInstances, PipeTransmissionMode.Byte, PipeOptions.None);
                    pipeStream.WaitForConnection();
                    Message message = Message.Deserialize(pipeStream);
                    // A failed comparison disconnects the client without reading its content
                    // message.
                    if (message.MessageText == ServerPassword)
                    {
                        Message messageContent = Message.Deserialize(pipeStream);
                        // A Response is written back only when the sender asked for one; otherwise
                        // the pipe is disconnected without a reply.
                        if (messageContent.WaitForResponse == true)
                        {
                            if (FeedbackMessageRecived == null)
                            {
                                // With no feedback subscriber, the client still receives a
                                // Response carrying an error text.
                                Response responseError = new Response();
                                responseError.ResponseObject = "There is no Handler Implemented";
                                responseError.Serialize(pipeStream);
                                pipeStream.Disconnect();
                            }
                            else
                            {
                                Response responseImplemented = new Response();
                                // The handler gets a null sender and must assign the out response,
                                // which replaces the instance created above.
                                FeedbackMessageRecived(null, messageContent, out responseImplemented);

                                pipeStream.WaitForPipeDrain();
                                responseImplemented.Serialize(pipeStream);
                                pipeStream.Disconnect();
                            }
                        }
                        else
                        {
                            // With no subscriber, the content is read and dropped.
                            if (MessageRecived != null)
                                MessageRecived(null, messageContent);
                            pipeStream.Disconnect();
                        }
                    }
                    else
                    {
                        pipeStream.Disconnect();
                    }
                }
                catch (Exception ex)
                {
                    try
                    {
                        // If registering the error itself fails, the original exception is
                        // rethrown, which ends this thread's loop.
                        Exceptions.ExceptionHandler.RegisterError(Translations.Translation.GetTranslatedMessage("CT_PIPE_Server_Exceptions"), true, ex);
                    }
                    catch
                    {
                        throw ex;
                    }
                    
                }
                finally
                {
                    // Runs after every pass, including failed ones, so each connection's pipe
                    // instance is released before the next is created.
                    if (pipeStream != null)
                        pipeStream.Close();
                }
                #endregion
            }
        }

        public void StartListening()
        {
            try
            {
                #region
                DispDispatcher = System.Windows.Threading.Dispatcher.CurrentDispatcher;

                // NumberOfTrhreads must be set before this call. Zero starts no listeners, and a
                // negative count makes this allocation throw, which is wrapped below.
                ThreadsPool = new Thread[NumberOfTrhreads];

                for (int i = 0; i < NumberOfTrhreads; i++)
                {
                    var t = new Thread(ServerThread);
                    // Background threads do not keep the process alive.
                    t.IsBackground = true;

                    ThreadsPool[i] = t;
                    t.Start(System.Windows.Threading.Dispatcher.CurrentDispatcher);
                }
                #endregion
            }
            
            catch (Exception ex)
            {
                throw new EventServerInitializationException("Start Listening Error", ex);
            }
        }
    }
}
