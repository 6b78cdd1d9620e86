/*
 * Inspects exceptions raised while using a WMS connection for COM failure signs and, when the
 * connection is set to stop on lost connection and a probe confirms the SAP link is gone, restarts
 * the Windows service. Detection searches the message of the exception and then each inner
 * exception in turn; the company status check only feeds the log.
 */
using NLog;
using OpenNETCF.IoC;
using System;
using System.Diagnostics;

namespace CylaLia.Connection
{
    public class ExceptionConnectionManager
    {
        Logger _log = LogManager.GetLogger("CylaLia WMS Server");
        private static ExceptionConnectionManager _manager { get; set; }
        /// <summary>
        /// Created on first access and reused afterwards.
        /// </summary>
        public static ExceptionConnectionManager Manager
        {
            get
            {
                if (_manager == null)
                    _manager = new ExceptionConnectionManager();

                return _manager;
            }
        }

        public void CheckException_HRESULT(WMSConnection connection, Exception ex)
        {
            if (IsExceptionHRESULT(ex))
            {
                _log.Error($"ExceptionConnectionManager - CheckException_HRESULT - Error HRESULT");
                _log.Error($"ExceptionConnectionManager - Connection to Company status - {CheckCompanyConnected(connection)}");

                // The setting is checked first, so the probe call is skipped when restarting is
                // disabled.
                if (connection.StopServiceLostConnection && IsSapConnectionLost(connection))
                {
                    _log.Error("Stop Application - Error HRESULT");
                    RestartService();
                }
            }
            else if (IsRCWException(ex))
            {
                _log.Error($"ExceptionConnectionManager - CheckException_HRESULT - Error COM object that has been separated from its underlying RCW cannot be used");

                if (connection.StopServiceLostConnection && IsSapConnectionLost(connection))
                {
                    _log.Error("Stop Application - Error RCW");
                    RestartService();
                }
            }
        }

        /// <summary>
        /// Matches " HRESULT:" anywhere after the first character of a message, walking inner
        /// exceptions until one matches or the chain ends.
        /// </summary>
        private bool IsExceptionHRESULT(Exception ex)
        {
            if (ex.Message.IndexOf(" HRESULT:", StringComparison.InvariantCulture) > 0)
                return true;
            
            if (ex.InnerException != null)
            {
                return IsExceptionHRESULT(ex.InnerException);
            }
            
            return false;
        }

        /// <summary>
        /// Both " RCW " and " COM " must appear in the same message; one in an outer and one in an
        /// inner exception does not count.
        /// </summary>
        private bool IsRCWException(Exception ex)
        {
            string message = ex.Message;
            if (message.IndexOf(" RCW ", StringComparison.InvariantCulture) > 0 && message.IndexOf(" COM ", StringComparison.InvariantCulture) > 0)
                return true;

            if (ex.InnerException != null)
            {
                return IsRCWException(ex.InnerException);
            }
            
            return false;
        }

        /// <summary>
        /// Requests a BoBridge business object only as a probe; any exception means lost, and the
        /// returned object is discarded.
        /// </summary>
        private bool IsSapConnectionLost(WMSConnection connection)
        {
            bool isSapConnectionLost = false;
            try
            {
                connection.Company.GetBusinessObject(CylaLia.BaseLayer.DI.BoObjectTypes.BoBridge);
            }
            catch (Exception)
            {
                isSapConnectionLost = true;
            }
            return isSapConnectionLost;
        }

        /// <summary>
        /// cmd /C runs net start after net stop whether or not the stop succeeded, because the
        /// commands are joined with a single &amp;.
        /// </summary>
        public static void RestartService()
        {
            string pars = "/C net stop \"CylaLia WMS Server\" &net start \"CylaLia WMS Server\"";
            Process.Start("CMD.exe", pars);
        }

        /// <summary>
        /// False for a null or disconnected connection, a failed test query on the WMS config
        /// table, or an exception, which is logged.
        /// </summary>
        private bool CheckCompanyConnected(WMSConnection conn)
        {
            try
            {
                string res;
                if (conn != null && conn.Connected && conn.TestExecuteQuery($"Select \"U_DbVer\" From \"@CT_WMS_CONFIG\"", out res))
                    return true;
            }
            catch (Exception ex)
            {
                _log.Error(ex, ex.Message);
                return false;
            }

            return false;
        }
    }
}
