/*
 * Tells an external listener that a form has loaded by writing "EVENT_ID|FORM_UID" to a local
 * named pipe. The public entry point caches the application id and user names on first use, packs
 * them into an argument dictionary and passes it to a background task. That task builds the pipe
 * name from those values, connects and writes; all errors are logged and none reach the caller.
 */
using NLog;

using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Pipes;
using System.Threading.Tasks;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.Core.UI.Integrations
{
  public static class BoyumExternalEventSender
  {
    private static Logger logger = LogManager.GetCurrentClassLogger();

    private static string APpID { get; set; }
    private static string SapUserName { get; set; }
    private static string WinUserName { get; set; }

    /// <summary>
    /// Setting this to false makes InformEventToBoyumAddonLoad return without doing anything.
    /// </summary>
    public static bool SendingEnabled = true;
    /// <summary>
    /// Set only at the end of Initialize, so Initialize runs again on each call until it completes
    /// without throwing.
    /// </summary>
    private static bool initialized = false;

    public static void InformEventToBoyumAddonLoad(string FormUID)
    {
      try
      {
        if (SendingEnabled)
        {
          if (!initialized)
          {
            Initialize();
          }

          var arguments = new Dictionary<string, string>()
          {
            {"EVENT_ID","ADDON_FORM_LOADED" },
            {"SAP_APP_ID",APpID },
            {"FORM_UID",FormUID },
            {"TARGET_UID","BOY_USABILITY"},
            {"SAP_USER_NAME",SapUserName },
            {"WIN_USER_NAME",WinUserName}
          };
          // The task is not awaited, so the caller returns at once; InformEventToBoyumDoWork
          // catches its own exceptions.
          var task = Task.Run(() =>
          {
            InformEventToBoyumDoWork(arguments);
          });
        }
      }
      catch (Exception e)
      {
        ReactToGeneralException(e);
      }
    }

    private static void Initialize()
    {
      APpID = CylaLia.Core.Connection.ConnectionHolder.Application.AppId.ToString();
      SapUserName = Connection.ConnectionHolder.GetCompany(string.Empty).UserName;
      WinUserName = Environment.UserName;
      initialized = true;
    }

    private static void InformEventToBoyumDoWork(Dictionary<string, string> arguments)
    {
      try
      {
        #region Pipe

        // For example, AppId 5, SAP user "u1" and Windows user "w1" give
        // "BOY_USABILITY_5_u1_w1_NAMED_PIPE"; the listener must serve a pipe of exactly this name.
        var pipeStreamName = arguments["TARGET_UID"] + "_" + arguments["SAP_APP_ID"] + "_" + arguments["SAP_USER_NAME"] + "_" + arguments["WIN_USER_NAME"] + "_" + "NAMED_PIPE";
        using (NamedPipeClientStream _Stream = new NamedPipeClientStream(".", pipeStreamName, PipeDirection.Out))
        {
          try
          {
            // Waits up to 3000 ms for a server; if none appears, TimeoutException is logged by its
            // own handler.
            _Stream.Connect((int)TimeSpan.FromSeconds(3).TotalMilliseconds);
            // Disposing the writer flushes the message to the pipe.
            using (StreamWriter Writer = new StreamWriter(_Stream))
            {
              Writer.Write("{0}|{1}", arguments["EVENT_ID"], arguments["FORM_UID"]);
            }
          }
          catch (TimeoutException e)
          {
            ReactToTimeoutException(e);
          }
        }

        #endregion Pipe
      }
      catch (Exception e)
      {
        ReactToGeneralException(e);
      }
    }

    private static void ReactToGeneralException(System.Exception exception)
    {
      logger.Error(exception, "Sending Informations to Boyum Pipe Failed");
    }

    private static void ReactToTimeoutException(System.TimeoutException exception)
    {
      logger.Error(exception, "Sending Informations to Boyum Pipe Timeouted");
    }
  }
}
