/*
 * Works out who is logged on to this Windows machine and the machine's fully qualified name.
 * GetCurrentLoggedUser first asks Remote Desktop Services (Wtsapi32) for the user of the current
 * process's session. If that gives nothing, it tries the WMI Win32_ComputerSystem UserName and
 * then Environment.UserName, and it lowercases whatever it finds. GetTerminalName returns GetFQDN,
 * which joins the DNS host name with the IP domain name. The helper methods rethrow their
 * exceptions and leave recovery to GetCurrentLoggedUser.
 */
using System;
using System.Diagnostics;
using System.Linq;
using System.Management;
using System.Runtime.InteropServices;

namespace CylaLia.Core.DI.Tools
{
    public class TerminalHelper
    {
        /// <summary>
        /// Members are numbered from 0 in declaration order, and that number is what
        /// WTSQuerySessionInformation receives, so the order must match the native WTS_INFO_CLASS
        /// enumeration; reordering or inserting a member would query a different field.
        /// </summary>
        public enum WtsInfoClass
        {
            WTSInitialProgram,
            WTSApplicationName,
            WTSWorkingDirectory,
            WTSOEMId,
            WTSSessionId,
            WTSUserName,
            WTSWinStationName,
            WTSDomainName,
            WTSConnectState,
            WTSClientBuildNumber,
            WTSClientName,
            WTSClientDirectory,
            WTSClientProductId,
            WTSClientHardwareId,
            WTSClientAddress,
            WTSClientDisplay,
            WTSClientProtocolType,
            WTSIdleTime,
            WTSLogonTime,
            WTSIncomingBytes,
            WTSOutgoingBytes,
            WTSIncomingFrames,
            WTSOutgoingFrames,
            WTSClientInfo,
            WTSSessionInfo
        }

        /// <summary>
        /// CharSet.Ansi binds the ANSI entry point, so the returned buffer holds single-byte text,
        /// which is why it is read with PtrToStringAnsi.
        /// </summary>
        [DllImport("Wtsapi32.dll", CharSet = CharSet.Ansi)]
        private static extern bool WTSQuerySessionInformation(IntPtr hServer, int sessionId, WtsInfoClass wtsInfoClass, out IntPtr ppBuffer, out int pBytesReturned);

        /// <summary>
        /// Each buffer filled by WTSQuerySessionInformation is released through this call after its
        /// text has been copied.
        /// </summary>
        [DllImport("Wtsapi32.dll")]
        private static extern void WTSFreeMemory(IntPtr pointer);

        public static string GetCurrentLoggedUser()
        {
            try
            {
                var username = GetUsernameBySessionId(Process.GetCurrentProcess().SessionId, true);
                if (string.IsNullOrEmpty(username))
                {
                    username = GetUserNameByComputerSystemTable();
                    if (string.IsNullOrEmpty(username))
                        username = Environment.UserName;
                }

                return username.ToLower();
            }
            catch (Exception)
            {
                // Any exception above goes to WMI directly; if WMI returns a null UserName,
                // ToLower throws and the inner catch falls back to Environment.UserName.
                try
                {
                    return GetUserNameByComputerSystemTable().ToLower();
                }
                catch (Exception)
                {
                    return Environment.UserName.ToLower();
                }
            }
        }

        public static string GetTerminalName()
        {
            try
            {
                var terminalName = GetFQDN();

                return terminalName;
            }
            catch (Exception)
            {
                throw;
            }
        }

        public static string GetFQDN()
        {
            try
            {
                string ipDomainName = System.Net.NetworkInformation.IPGlobalProperties.GetIPGlobalProperties().DomainName;
                string computername = System.Net.Dns.GetHostName();
                string computerUsername = TerminalHelper.GetCurrentLoggedUser();
                string hostName = "";
                // An empty domain name counts as contained, so the bare host name is returned;
                // "pc01" with "corp.local" gives "pc01.corp.local".
                if (!computername.Contains(ipDomainName))
                    hostName = computername + "." + ipDomainName;
                else
                    hostName = computername;

                var fqdn = hostName;

                return fqdn;
            }
            catch (Exception)
            {
                throw;
            }
        }

        public static string GetUsernameBySessionId(int sessionId, bool prependDomain)
        {
            try
            {
                string username = string.Empty;
                int length;
                IntPtr buffer;
                // A returned length of 1 or less means an empty string (only the terminator), so
                // the name stays empty, which lets the caller's fallbacks run.
                if (TerminalHelper.WTSQuerySessionInformation(IntPtr.Zero, sessionId, WtsInfoClass.WTSUserName, out buffer, out length) && length > 1)
                {
                    // The native text is copied into a managed string before the buffer is freed,
                    // so the string stays valid after the free.
                    username = Marshal.PtrToStringAnsi(buffer);
                    TerminalHelper.WTSFreeMemory(buffer);

                    if (prependDomain && TerminalHelper.WTSQuerySessionInformation(IntPtr.Zero, sessionId, WtsInfoClass.WTSDomainName, out buffer, out length) && length > 1)
                    {
                        username = Marshal.PtrToStringAnsi(buffer) + "\\" + username;
                        TerminalHelper.WTSFreeMemory(buffer);
                    }
                }

                return username;
            }
            catch (Exception)
            {
                throw;
            }
        }

        public static string GetUserNameByComputerSystemTable()
        {
            try
            {
                var searcher = new ManagementObjectSearcher("SELECT UserName FROM Win32_ComputerSystem");
                var collection = searcher.Get();
                // First throws when the query returns no rows, and that exception goes up to the
                // caller.
                var username = (string)collection.Cast<ManagementBaseObject>().First()["UserName"];
                return username;
            }
            catch (Exception)
            {
                throw;
            }
        }
    }
}
