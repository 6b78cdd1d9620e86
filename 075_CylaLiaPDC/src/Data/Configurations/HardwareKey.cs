/*
 * Builds an identifier for this machine, or for the user on a remote session, and returns it as an
 * HMAC-SHA1 hash in dash-separated hex. On a local console GetNewUniqueId joins the processor,
 * baseboard and BIOS identifiers read through WMI; on a remote session it uses the logged-on user
 * name instead. When a WMI lookup fails, a file of random bytes is written under the common
 * application data folder, and a fixed slice of that file is hex-encoded in place of the
 * identifier. Once such a file exists it is read instead of WMI on every later call, so the value
 * stays the same. GetTerminalName makes the same host-or-user choice but returns readable text.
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

namespace CylaLia.PDC.Data.Configurations
{
    public class HardwareKey
    {
        /// <summary>
        /// Root of the folder tree that FolderCreation builds; it is shared by all users of the
        /// machine rather than kept per user.
        /// </summary>
        private static readonly string CommonFolder = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);

        /// <summary>
        /// Allocates a buffer that the caller must release with WTSFreeMemory. Passing IntPtr.Zero
        /// as the server handle queries the local server.
        /// </summary>
        [DllImport("Wtsapi32.dll")]
        private static extern bool WTSQuerySessionInformation(
                            IntPtr hServer,
                            int sessionId,
                            WtsInfoClass wtsInfoClass,
                            out IntPtr ppBuffer,
                            out int pBytesReturned
                        );

        [DllImport("Wtsapi32.dll")]
        private static extern void WTSFreeMemory(IntPtr pointer);

        /// <summary>
        /// Members follow the native WTS_INFO_CLASS order, because each member's position is the
        /// number passed to the call. Inserting or reordering members would query a different
        /// field.
        /// </summary>
        public enum WtsInfoClass : int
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
            WTSSessionInfo,
        }

        [DllImport("user32.dll")]
        public static extern int GetSystemMetrics(int nIndex);

        /// <summary>
        /// Writes 4094 non-zero random bytes, overwriting any existing file. The Read*ID helpers
        /// hex-encode fixed slices of this file, and every slice lies inside this length.
        /// </summary>
        private static void SaveRandomBytes(string path)
        {
            using (var rng = RandomNumberGenerator.Create())
            {
                var randomBytes = new byte[4094];
                rng.GetNonZeroBytes(randomBytes);
                File.WriteAllBytes(path, randomBytes);
            }
        }

        /// <summary>
        /// Resolves the user in this order: the session user of this process with its domain, then
        /// the Win32_ComputerSystem user, then Environment.UserName. The result is lower-cased so
        /// that casing does not change the hash.
        /// </summary>
        private static string GetCurrentLoggedUser()
        {
            try
            {
                int sessionId = Process.GetCurrentProcess().SessionId;
                string userName = GetUsernameBySessionId(sessionId, true);

                if (string.IsNullOrEmpty(userName))
                {
                    userName = GetUserNameByComputerSystemTable();
                    if (string.IsNullOrEmpty(userName))
                        userName = Environment.UserName;
                }

                return userName.ToLower();
            }
            catch (Exception exc)
            {
                try
                {
                    NLog.LogManager.GetCurrentClassLogger().Log(NLog.LogLevel.Error, exc.Message, exc);
                    // If WMI returns a null UserName, ToLower throws here, which hands control to
                    // the final Environment.UserName fallback.
                    return GetUserNameByComputerSystemTable().ToLower();
                }
                catch (Exception exc2)
                {
                    NLog.LogManager.GetCurrentClassLogger().Log(NLog.LogLevel.Error, exc2.Message, exc2);
                    return Environment.UserName.ToLower();
                };
            };
        }

        /// <summary>
        /// Reads 8 bytes at a fixed offset in the fallback file and returns them as 16 upper-case
        /// hex digits, two per byte.
        /// </summary>
        private static string ReadBiosID(string path)
        {
            StringBuilder biosId = new StringBuilder();

            using (Stream stream = File.OpenRead(path))
            {
                stream.Seek(0x46b, SeekOrigin.Begin);
                using (BinaryReader reader = new BinaryReader(stream))
                {
                    byte[] id = reader.ReadBytes(8);
                    for (var i = 0; i < id.Length; i++)
                    {
                        biosId.Append(id[i].ToString("X2"));
                    }
                }

            }

            return biosId.ToString();
        }

        /// <summary>
        /// Uses the same scheme with 5 bytes, giving 10 hex digits, then appends 'A' for 11
        /// characters in all.
        /// </summary>
        private static string ReadMotherboardID(string path)
        {
            StringBuilder mbId = new StringBuilder();

            using (Stream stream = File.OpenRead(path))
            {
                stream.Seek(0x7cf, SeekOrigin.Begin);
                using (BinaryReader reader = new BinaryReader(stream))
                {
                    byte[] id = reader.ReadBytes(5);
                    for (var i = 0; i < id.Length; i++)
                    {
                        mbId.Append(id[i].ToString("X2"));
                    }
                }
            }
            mbId.Append('A');
            return mbId.ToString();
        }


        /// <summary>
        /// Uses the same scheme as ReadBiosID at its own offset: 8 bytes become 16 hex digits.
        /// </summary>
        private static string ReadCpuID(string path)
        {
            StringBuilder cpuId = new StringBuilder();

            using (Stream stream = File.OpenRead(path))
            {
                stream.Seek(0xd53, SeekOrigin.Begin);
                using (BinaryReader reader = new BinaryReader(stream))
                {
                    byte[] id = reader.ReadBytes(8);
                    for (var i = 0; i < id.Length; i++)
                    {
                        cpuId.Append(id[i].ToString("X2"));
                    }
                }
            }
            return cpuId.ToString();
        }

        /// <summary>
        /// Ensures CylaLia\License Server\ServerData exists under the common folder and returns its
        /// path, creating each level only when it is absent.
        /// </summary>
        public static string FolderCreation()
        {

            string path = Path.Combine(CommonFolder, @"CylaLia\License Server\ServerData");
            if (!Directory.Exists(path))
            {
                string Cylalia = Path.Combine(CommonFolder, @"CylaLia");
                if (!Directory.Exists(Cylalia))
                {
                    Directory.CreateDirectory(Cylalia);
                }
                string License = Path.Combine(Cylalia, @"License Server");
                if (!Directory.Exists(License))
                {
                    Directory.CreateDirectory(License);
                }
                string Serverdata = Path.Combine(License, "ServerData");
                if (!Directory.Exists(Serverdata))
                {
                    Directory.CreateDirectory(Serverdata);
                }
            }
            return path;
        }



        /// <summary>
        /// A stored fallback file takes priority over WMI. Otherwise this returns the SerialNumber
        /// of the first Win32_BaseBoard instance. If any step throws, including on a null serial,
        /// random bytes are saved and read back.
        /// </summary>
        public static string GetMotherBoardID()
        {
            string path = Path.Combine(FolderCreation(), "wwjhdfskh84ds84.dat");
            try
            {

                if (File.Exists(path))
                {
                    return ReadMotherboardID(path);
                }

                var myObject = new ManagementClass("Win32_BaseBoard");
                var moc = myObject.GetInstances().GetEnumerator();
                moc.MoveNext();
                return ((ManagementObject)moc.Current).Properties["SerialNumber"].Value.ToString();
            }
            catch (Exception)
            {
                // Writing the file here sends later calls down the File.Exists branch, so the
                // returned value stays the same from then on.
                SaveRandomBytes(path);
                return ReadMotherboardID(path);
            }
        }

        /// <summary>
        /// Follows the same order as GetMotherBoardID, using ProcessorId from the first
        /// Win32_Processor row. An empty result makes First throw, which also leads to the
        /// random-byte fallback.
        /// </summary>
        public static String GetCPUId()
        {
            var path = Path.Combine(FolderCreation(), "wajhdfskh84ds84.dat");

            try
            {
                if (File.Exists(path))
                {
                    return ReadCpuID(path);
                }
                var mbs = new ManagementObjectSearcher("Select ProcessorId FROM WIN32_Processor");
                var moS = mbs.Get().OfType<ManagementObject>().First();
                if (moS != null)
                {
                    return moS["ProcessorId"].ToString();
                }
                SaveRandomBytes(path);
                return ReadCpuID(path);
            }
            catch (Exception)
            {
                SaveRandomBytes(path);
                return ReadCpuID(path);
            }
        }

        /// <summary>
        /// Returns the first BIOS SerialNumber found. When WMI returns no rows, the result is an
        /// empty string and no fallback file is written.
        /// </summary>
        public static string GetBiosId()
        {
            var path = Path.Combine(FolderCreation(), "lkihdfskh84ds84.dat");
            try
            {
                if (File.Exists(path))
                {
                    return ReadBiosID(path);
                }
                var serial = string.Empty;

                ManagementObjectSearcher MOS = new ManagementObjectSearcher(" Select * From Win32_BIOS ");

                foreach (ManagementObject getserial in MOS.Get())
                {
                    // Only the first row's serial is kept; every later row is still disposed.
                    if (serial == string.Empty)
                    {
                        serial = getserial["SerialNumber"].ToString();
                    }
                    getserial.Dispose();
                }
                return serial;

            }
            catch (Exception)
            {
                SaveRandomBytes(path);
                return ReadBiosID(path);
            }
        }

        /// <summary>
        /// Any failure of the native call counts as a local console session.
        /// </summary>
        private static bool IsRemoteTerminal()
        {
            try
            {
                var nRet = GetSystemMetrics(/*SM_REMOTESESSION*/0x1000);
                return nRet == 1;
            }
            catch { return false; }
        }

        public static string GetNewUniqueId()
        {
            string concatenatedString = string.Empty;
            if (IsRemoteTerminal())
            {
                concatenatedString = GetCurrentLoggedUser();
            }
            else
            {
                concatenatedString = string.Join("\n", new string[]
                {
                GetCPUId(),        // processor id
                GetMotherBoardID(), // motherboard serial number
                GetBiosId()
                }
                );
            }
            // The \pdc suffix and the fixed "PDC" key feed into every id, so changing either one
            // changes the id on every machine.
            concatenatedString = concatenatedString + @"\pdc";
            HMACSHA1 hmac = new HMACSHA1();
            hmac.Key = Encoding.ASCII.GetBytes("PDC");
            hmac.ComputeHash(Encoding.ASCII.GetBytes(concatenatedString));
            StringBuilder sb = new StringBuilder();

            // HMAC-SHA1 produces 20 bytes. A dash goes before bytes 4, 8, 12 and 16, giving five
            // groups of eight hex digits, 44 characters in all.
            for (int i = 0; i < hmac.Hash.Length; i++)
            {
                if (i > 0 && (i % 4) == 0)
                {
                    sb.Append("-");
                }
                sb.Append(hmac.Hash[i].ToString("X2"));
            }

            return sb.ToString();
        }
        /// <summary>
        /// The result is not hashed. Example: host "pc1" in domain "corp.local" gives
        /// "pc1.corp.local\pdc".
        /// </summary>
        public static string GetTerminalName()
        {
            string concatenatedString = string.Empty;
            if (HardwareKey.IsRemoteTerminal())
                concatenatedString = GetCurrentLoggedUser();
            else
            {
                var domainName = IPGlobalProperties.GetIPGlobalProperties().DomainName;
                var hostName = Dns.GetHostName();
                // When the domain name is empty, Contains("") is true, so only the bare host name
                // is kept.
                if (!hostName.Contains(domainName)) concatenatedString = hostName + "." + domainName;
                else concatenatedString = hostName;
            }
            concatenatedString = concatenatedString + @"\pdc";
            return concatenatedString;
        }

        /// <summary>
        /// Queries the gritty details of who is logged on from the session manager over interop
        /// </summary>
        /// <param name="sessionId"></param>
        /// <param name="prependDomain"></param>
        /// <returns></returns>
        public static string GetUsernameBySessionId(int sessionId, bool prependDomain)
        {
            IntPtr buffer;
            int strLen;
            // This value is returned unchanged when the name query fails. The check strLen > 1
            // rejects a buffer holding only the terminating null, that is, an empty name.
            string username = "SYSTEM";
            if (WTSQuerySessionInformation(IntPtr.Zero, sessionId, WtsInfoClass.WTSUserName, out buffer, out strLen) && strLen > 1)
            {
                username = Marshal.PtrToStringAnsi(buffer);
                // The buffer is freed right after being copied into a managed string, so the
                // domain query can reuse the same out variables.
                WTSFreeMemory(buffer);
                if (prependDomain)
                {
                    if (WTSQuerySessionInformation(IntPtr.Zero, sessionId, WtsInfoClass.WTSDomainName, out buffer, out strLen) && strLen > 1)
                    {
                        username = Marshal.PtrToStringAnsi(buffer) + "\\" + username;
                        WTSFreeMemory(buffer);

                    }
                }
            }
            return username;
        }

        /// <summary>
        /// Returns the UserName of the first Win32_ComputerSystem row, which may be null. First
        /// throws when no row comes back.
        /// </summary>
        public static string GetUserNameByComputerSystemTable()
        {
            ManagementObjectSearcher searcher = new ManagementObjectSearcher("SELECT UserName FROM Win32_ComputerSystem");
            ManagementObjectCollection collection = searcher.Get();
            string username = (string)collection.Cast<ManagementBaseObject>().First()["UserName"];
            return username;
        }
    }
}
