/*
 * Produces an identity string for either the machine or the signed-in user and hashes it into an
 * HMAC-SHA1 identifier. Each hardware value comes from a WMI query, unless a cache file for it
 * already exists under the common application data folder. In that case, hex digits read at a
 * fixed offset of the file are used instead. A failed query writes a new random file and reads
 * from it, so that value stays fixed from then on. IsConsoleApp decides between hardware and user
 * name, and GetFQDN and GetNewUniqueId both follow that same switch.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Management;
using System.Net;
using System.Net.NetworkInformation;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Text;

using NLog;

namespace CylaLia.ProcessForce.WorkRegistration.Data.Configurations
{
    public class HardwareKey
    {
        /// <summary>
        /// Resolved once when the type initializes; FolderCreation builds the license data folder
        /// beneath it.
        /// </summary>
        private static readonly string CommonFolder = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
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
        [DllImport("Wtsapi32.dll")]
        static extern bool WTSQuerySessionInformation(IntPtr hServer, int sessionId, WtsInfoClass wtsInfoClass, out IntPtr ppBuffer, out int pBytesReturned);

        [DllImport("Wtsapi32.dll")]
        static extern void WTSFreeMemory(IntPtr pointer);

        [DllImport("user32.dll")]
        static extern int GetSystemMetrics(int nIndex);
        /// <summary>
        /// Writes 4094 non-zero random bytes and overwrites any file already at the path. Every
        /// Read* offset plus its length falls inside that size, the furthest reaching 3421 + 8
        /// bytes.
        /// </summary>
        private static void SaveRandomBytes(string path)
        {
            using (RandomNumberGenerator generator = RandomNumberGenerator.Create())
            {
                var rnd = new byte[4094];
                generator.GetNonZeroBytes(rnd);
                File.WriteAllBytes(path, rnd);
            }
        }
        /// <summary>
        /// Tries the WTS session user with its domain, then the Win32_ComputerSystem user, then
        /// Environment.UserName, and lowercases whichever it gets.
        /// </summary>
        private static string GetCurrentLoggedUser()
        {
            try
            {
                // When the WTS query fails, this call yields "SYSTEM", which is not empty, so it
                // comes back as "system" instead of falling through to the next source.
                string username = GetUsernameBySessionId(Process.GetCurrentProcess().SessionId, true);
                if (string.IsNullOrEmpty(username))
                {
                    username = GetUserNameByComputerSystemTable();
                    if (string.IsNullOrEmpty(username))
                        username = Environment.UserName;
                }
                return username.ToLower();
            }
            catch (Exception ex)
            {
                // If the WMI user name is null, ToLower throws and the inner catch falls back to
                // Environment.UserName.
                try
                {

                    var _log = LogManager.GetCurrentClassLogger();
                    _log.Log(LogLevel.Error, ex.Message, ex);
                    return GetUserNameByComputerSystemTable().ToLower();
                }
                catch (Exception ex2)
                {
                    var _log = LogManager.GetCurrentClassLogger();
                    _log.Log(LogLevel.Error, ex2.Message, ex2);

                    return Environment.UserName.ToLower();
                }

            }

        }

        private static string ReadBiosID(string path)
        {
            StringBuilder builder = new StringBuilder();

            using (var stream = File.OpenRead(path))
            {
                // Eight bytes from offset 1131 become 16 uppercase hex characters, two per byte.
                stream.Seek(1131, SeekOrigin.Begin);
                using (var reader = new BinaryReader(stream))
                {
                    var bytes = reader.ReadBytes(8);
                    for (int i = 0; i < bytes.Length; i++)
                    {
                        builder.Append(bytes[i].ToString("X2"));
                    }
                }
            }
            return builder.ToString();
        }

        private static string ReadMotherboardID(string path)
        {
            StringBuilder builder = new StringBuilder();

            using (var stream = File.OpenRead(path))
            {
                stream.Seek(1999, SeekOrigin.Begin);
                using (var reader = new BinaryReader(stream))
                {
                    // Five bytes give ten hex characters, and the trailing 'A' makes the result 11
                    // characters long.
                    var bytes = reader.ReadBytes(5);
                    for (int i = 0; i < bytes.Length; i++)
                    {
                        builder.Append(bytes[i].ToString("X2"));
                    }
                    builder.Append('A');
                }
            }
            return builder.ToString();
        }

        private static string ReadCpuID(string path)
        {
            StringBuilder builder = new StringBuilder();

            using (var stream = File.OpenRead(path))
            {
                // Eight bytes from offset 3421 give 16 hex characters.
                stream.Seek(3421, SeekOrigin.Begin);
                using (var reader = new BinaryReader(stream))
                {
                    var bytes = reader.ReadBytes(8);
                    for (int i = 0; i < bytes.Length; i++)
                    {
                        builder.Append(bytes[i].ToString("X2"));
                    }
                }
            }
            return builder.ToString();
        }

        /// <summary>
        /// Builds the ServerData folder one level at a time and returns its path whether or not
        /// anything had to be created. Every Get* ID method calls this first to form its cache file
        /// path.
        /// </summary>
        public static string FolderCreation()
        {
            string local = Path.Combine(CommonFolder, @"CylaLia\License Server\ServerData");

            if (!Directory.Exists(local))
            {
                //Create CylaLia folder
                var cylaliaFolderPath = Path.Combine(CommonFolder, "CylaLia");
                if (!Directory.Exists(cylaliaFolderPath))
                    Directory.CreateDirectory(cylaliaFolderPath);
                //Create License Server Folder
                var licenseServerFolderPath = Path.Combine(cylaliaFolderPath, "License Server");
                if (!Directory.Exists(licenseServerFolderPath))
                    Directory.CreateDirectory(licenseServerFolderPath);

                //Create data folder
                var serverDataFolderPath = Path.Combine(licenseServerFolderPath, "ServerData");
                if (!Directory.Exists(serverDataFolderPath))
                    Directory.CreateDirectory(serverDataFolderPath);

            }
            return local;
        }
        public static string GetMotherBoardID()
        {
            string path = Path.Combine(FolderCreation(), "wwjhdfskh84ds84.dat");

            try
            {
                // An existing cache file takes priority over WMI. A successful query writes
                // nothing, so only the fallback path makes a value stick.
                if (File.Exists(path))
                {
                    return ReadMotherboardID(path);
                }
                else
                {
                    var baseboard = new ManagementClass("Win32_BaseBoard").GetInstances().GetEnumerator();
                    baseboard.MoveNext();
                    // If the board has no instance or a null serial, this line throws and control
                    // goes to the catch.
                    return ((ManagementObject)baseboard.Current).Properties["SerialNumber"].Value.ToString();

                }
            }
            catch (Exception)
            {

                // Writes the random file and reads it back, so later calls find the file and
                // return the same 11 characters.
                SaveRandomBytes(path);
                return ReadMotherboardID(path);
            }
        }

        public static string GetCPUId()
        {
            string cpuId;
            string path = Path.Combine(FolderCreation(), "wajhdfskh84ds84.dat");
            try
            {
                if (File.Exists(path))
                    return ReadCpuID(path);
                // First throws when no processor row comes back, which sends control to the catch
                // and the random-file fallback.
                var managClass = new ManagementObjectSearcher("Select ProcessorId FROM WIN32_Processor");
                var managCollection = managClass.Get();
                var mo = managCollection.OfType<ManagementObject>().First();

                if (mo != null)
                {
                    cpuId = mo["ProcessorId"].ToString();
                }
                else
                {
                    SaveRandomBytes(path);
                    cpuId = ReadCpuID(path);
                }

            }
            catch (Exception)
            {
                SaveRandomBytes(path);
                cpuId = ReadCpuID(path);
            }

            return cpuId;
        }

        private static string ReadMacID(string path)
        {
            StringBuilder builder = new StringBuilder();

            using (var stream = File.OpenRead(path))
            {
                stream.Seek(1131, SeekOrigin.Begin);
                using (var reader = new BinaryReader(stream))
                {
                    // Reads 11 bytes, giving 22 hex characters, starting at the same offset
                    // ReadBiosID uses.
                    var bytes = reader.ReadBytes(11);
                    for (int i = 0; i < bytes.Length; i++)
                    {
                        builder.Append(bytes[i].ToString("X2"));
                    }
                }
            }
            return builder.ToString();
        }
        public static string GetBiosId()
        {
            string path = Path.Combine(FolderCreation(), "lkihdfskh84ds84.dat");
            try
            {
                if (File.Exists(path))
                {
                    return ReadBiosID(path);
                }
                else
                {
                    var mbs = new ManagementObjectSearcher(" Select * From Win32_BIOS ");
                    var mbsList = mbs.Get();
                    string id = string.Empty;
                    // Only the first instance's serial is kept, but every returned object is
                    // disposed. With no instances, the result is an empty string and no cache file
                    // is written.
                    foreach (ManagementObject mo in mbsList)
                    {
                        if (id == string.Empty)
                            id = mo["SerialNumber"].ToString();
                        mo.Dispose();
                    }
                    return id;
                }

            } catch (Exception)
            {
                SaveRandomBytes(path);
                return ReadBiosID(path);
            }
        }
        public static string GetMacId()
        {
            string path = Path.Combine(FolderCreation(), "xxjhdfskh84ds84.dat");

            try
            {
                if (File.Exists(path))
                {
                    return ReadMacID(path);
                }
                else
                {
                    var mc = new ManagementClass("Win32_NetworkAdapterConfiguration");
                    var moc = mc.GetInstances();
                    string macAddress = string.Empty;
                    foreach (ManagementObject mo in moc)
                    {
                        if (macAddress == string.Empty)
                        {
                            // The first adapter with IPEnabled true supplies the address; the
                            // adapters after it are only disposed.
                            if ((bool)mo["IPEnabled"] == true) macAddress = mo["MacAddress"].ToString();
                        }
                        mo.Dispose();
                    }
                    // "00:1A:2B:3C:4D:5E" becomes "001A2B3C4D5E". With no IP-enabled adapter, an
                    // empty string is returned.
                    macAddress = macAddress.Replace(":", "");
                    return macAddress;
                }
            }
            catch (Exception)
            {
                SaveRandomBytes(path);
                return ReadMacID(path);
            }
        }

        /// <summary>
        /// In machine mode, hashes the CPU, board and BIOS IDs joined by newlines, keyed by the
        /// board ID. In user mode, hashes the user name, keyed by that same name. The MAC ID takes
        /// no part.
        /// </summary>
        public static string GetNewUniqueId()
        {
            string bufferedString;
            if (IsConsoleApp())
                bufferedString = string.Join("\n", new string[] { GetCPUId(), GetMotherBoardID(), GetBiosId() });
            else
                bufferedString = string.Join("\n", new string[] { GetCurrentLoggedUser() });

            HMACSHA1 hmacsha1 = new HMACSHA1();
            // GetMotherBoardID or GetCurrentLoggedUser runs a second time here, so the key agrees
            // with the hashed text only while that source returns the same value on both calls.
            hmacsha1.Key = IsConsoleApp() ? Encoding.ASCII.GetBytes(GetMotherBoardID()) : Encoding.ASCII.GetBytes(GetCurrentLoggedUser());
            // The appended text is a literal backslash followed by wms.
            hmacsha1.ComputeHash(Encoding.ASCII.GetBytes(bufferedString + "\\wms"));
            StringBuilder builder = new StringBuilder(85);

            for (int index = 0; index < hmacsha1.Hash.Length; ++index)
            {
                // The 20-byte hash gives 40 hex characters. A dash before bytes 4, 8, 12 and 16
                // splits them into five groups of eight, 44 characters in all.
                if (index > 0 && index % 4 == 0)
                {
                    builder.Append("-");
                }
                builder.Append(hmacsha1.Hash[index].ToString("X2"));
            }

            return builder.ToString();
        }
        public static string GetTerminalName()
        {
            // The result keeps the "\wms" suffix that GetFQDN adds, lowercased along with the
            // rest.
            return GetFQDN().ToLower();
        }
        /// <summary>
        /// A zero from GetSystemMetrics for this index is what counts as a console session here.
        /// That decides whether identity is per machine or per user. Without user32 (Mono off
        /// Windows) it is no console session, so the identity is the user's.
        /// </summary>
        private static bool IsConsoleApp()
        {
            try { return GetSystemMetrics(0x1000) == 0; }
            catch (EntryPointNotFoundException) { return false; }
            catch (DllNotFoundException) { return false; }
        }
        public static string GetFQDN()
        {
            string FQDN;
            if (IsConsoleApp())
            {
                string domainName = IPGlobalProperties.GetIPGlobalProperties().DomainName;
                string hostName = Dns.GetHostName();

                // An empty domain counts as contained in any string, so then the host name is used
                // alone. Host "pc1" with domain "corp.local" gives "pc1.corp.local".
                if (!hostName.Contains(domainName))
                    FQDN = hostName + "." + domainName;
                else
                    FQDN = hostName;
            }
            else
                FQDN = GetCurrentLoggedUser();
            return FQDN + @"\wms";
        }
        /// <summary>
        /// IntPtr.Zero as the server handle addresses the local server. The result stays "SYSTEM"
        /// when the user-name query fails.
        /// </summary>
        public static string GetUsernameBySessionId(int sessionId, bool prependDomain)
        {
            IntPtr buf;
            int len;
            string username = "SYSTEM";
            // len > 1 demands more than a lone terminator, so an empty session user leaves
            // "SYSTEM" in place.
            if (WTSQuerySessionInformation(IntPtr.Zero, sessionId, WtsInfoClass.WTSUserName, out buf, out len) && len > 1)
            {
                username = Marshal.PtrToStringAnsi(buf);
                // Each buffer filled by WTSQuerySessionInformation is released with WTSFreeMemory
                // after its string is copied out.
                WTSFreeMemory(buf);
                if (prependDomain)
                {
                    if (WTSQuerySessionInformation(IntPtr.Zero, sessionId, WtsInfoClass.WTSDomainName, out buf, out len) && len > 1)
                    {
                        username = Marshal.PtrToStringAnsi(buf) + "\\" + username;
                        WTSFreeMemory(buf);
                    }
                }
            }
            return username;
        }

        /// <summary>
        /// Uses the first Win32_ComputerSystem row. First throws when no row comes back, and
        /// UserName can be null; GetCurrentLoggedUser checks for null and catches the exception.
        /// </summary>
        public static string GetUserNameByComputerSystemTable()
        {
            var managClass = new ManagementObjectSearcher("SELECT UserName FROM Win32_ComputerSystem");
            var managCollection = managClass.Get();
            var mo = managCollection.OfType<ManagementObject>().First();

            return (string)mo["UserName"];

        }
    }
}
