/*
 * Sends a Message to a named-pipe server on the local machine and, in the second overload, reads
 * back a Response. Both overloads share one static lock, so only one send runs at a time in the
 * process. Each connects with a 2000 ms timeout, writes a login Message carrying the password,
 * waits for the server to read it, then writes the real message. Exceptions inside that sequence
 * are wrapped in SendMessageException, and the stream is disposed in finally.
 */
using System;
using System.IO.Pipes;
using System.Linq;
using System.Reflection;
using System.Security.Principal;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.Core.UI.PipeEvents.Client
{
    public class EventClient
    {
        //This is default timeout for pipe stream for client and server, 10 times tested, worked every time, not always with 500ms.
        private const int connectTimeoutMs = 2000;
        /// <summary>
        /// Shared by both overloads, so sends from different threads never interleave on the pipe.
        /// </summary>
        private static object lockObj = new object();

        [Log("extreeme")]
        public static void SendMessage(string serverName, string Password, Message message)
        {
            lock (lockObj)
            {
                NamedPipeClientStream pipeStream = null;
                try
                {
                    // GetEntryAssembly can return null, which the check allows for; when the entry
                    // assembly name starts with WpfApplication1, the method returns without
                    // sending and without an error.
                    Assembly a = System.Reflection.Assembly.GetEntryAssembly();
                    //Cant easily obtain Type here on a production machine (wont compile), Thats why Assembly comparference.
                    if (a != null && a.FullName.StartsWith("WpfApplication1")) return;

                    ////Look up for server pipestream.
                    pipeStream = new NamedPipeClientStream(".", serverName, PipeDirection.InOut, PipeOptions.None, TokenImpersonationLevel.Identification);
                    // If no server answers within the timeout, this throws and the catch below
                    // wraps it.
                    pipeStream.Connect(connectTimeoutMs);
                    {
                        Message loginMsg = new Message()
                        {
                            MessageText = Password
                        };
                        loginMsg.Serialize(pipeStream);//login
                        // Blocks until the server has read the login bytes, so the payload is
                        // written only after the login is consumed.
                        pipeStream.WaitForPipeDrain();
                    }
                    message.Serialize(pipeStream);//Send message
                    pipeStream.Close();

                }
                catch (Exception e)
                {
                    throw new SendMessageException("Message send failed", e);
                }
                finally
                {
                    pipeStream?.Dispose();
                }
            }
        }
        /// <summary>
        /// Same handshake as the overload above, then reads a Response from the same stream.
        /// </summary>
        [Log("extreeme")]
        public static void SendMessage(string serverName, string Password, Message message, out Response resonse)
        {
            lock (lockObj)
            {
                // The out parameter must be assigned before any exit; it stays null unless
                // deserialization succeeds.
                resonse = null;
                // Changes the caller's Message object before it is serialized, and the flag
                // remains set after the call.
                message.WaitForResponse = true;
    
                NamedPipeClientStream pipeStream = null;
                try
                {
                    //Look up for server pipestream.
                    pipeStream = new NamedPipeClientStream(".", serverName, PipeDirection.InOut, PipeOptions.None, TokenImpersonationLevel.Identification);
                    pipeStream.Connect(connectTimeoutMs);
                    {
                        var loginMsg = new Message() { MessageText = Password };
                        loginMsg.Serialize(pipeStream);//login
                        pipeStream.WaitForPipeDrain();

                    }
                    //Send message
                    message.Serialize(pipeStream);
                    // Waits for the server to read the message before this side starts reading the
                    // reply.
                    pipeStream.WaitForPipeDrain();
                    //Get response from server
                    resonse = Response.Deserialize(pipeStream);
                }
                catch (Exception e)
                {
                    throw new SendMessageException("Message send failed", e);
                }
                finally
                {
                    pipeStream?.Dispose();
                }
            }
        }
    }
}
