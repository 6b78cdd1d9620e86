/*
 * Derives machine identifiers for license hardware keys. The disk, CPU and motherboard getters try
 * a saved random file in FileManager.ServerDataFolder first, then an AWS instance id, then the VM
 * UUID when newMechanism is set, then WMI on Windows or DMI and /proc/cpuinfo on Linux. As a last
 * step they write a random file and read a fixed slice of it, so later calls return the same id.
 * The BIOS getter reads hardware first and writes the file only after an exception. Subclasses
 * supply the file names, the InstallDate store and the key composition through GetUniqueId and
 * GetAllPossibleIds.
 */
using System;
using System.IO;
using System.Linq;
using System.Management;
using System.Net;
using System.Net.NetworkInformation;
using System.Security.Cryptography;
using System.Security.Principal;
using System.Text;
using NLog;

namespace CylaLia.License.Data.Tools.Hardware
{
    public abstract class HardwareComponents
    {
        #region Files

        // Motherboard
        public string MotherBoardFileName;

        // HardDrive
        public string DiskFileName;

        // CPU
        public string CPUFileName;

        // Bios
        public string BiosFileName;
        public string VIMID;

        /// <summary>
        /// Records exceptions swallowed by the ID getters and logs an instance id detected by
        /// CheckIfAWS.
        /// </summary>
        private static NLog.Logger log = NLog.LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Per-instance cache for CheckIfAWS: the first call sets both fields, and later calls
        /// return isAwsSystem without another lookup.
        /// </summary>
        private bool isAwsSystemChecked;
        private bool isAwsSystem;

        #endregion

        #region Interface

        /// <summary>
        /// The license classes read trial install dates through this store.
        /// </summary>
        public abstract InstallDate InstallDate { get; set; }
        /// <summary>
        /// Subclass-defined composition of the machine key, returned by GetKey().
        /// </summary>
        protected abstract string GetUniqueId();

        /// <summary>
        /// Returned unchanged by GetProperKeys; each subclass decides which candidate keys it
        /// lists.
        /// </summary>
        protected abstract string[] GetAllPossibleIds();

        public abstract string GetDateKey();
        public abstract string GetDateAlgorithm();

        /// <summary>
        /// Default for key types that do not build a key from given component ids: the string "-"
        /// whatever the arguments.
        /// </summary>
        protected virtual string GetUniqueId(string diskId, string cpuId, string mbID)
        {
            return "-";
        }

        #endregion

        public string GetKey()
        {
            return GetUniqueId();
        }

        public string GetKey(string diskId, string cpuId, string mbID)
        {
            return GetUniqueId(diskId, cpuId, mbID);
        }

      
        #region Zmiany w 5.09 

        #region VM checking
        /// <summary>
        /// Reports a VM when the manufacturer is Microsoft Corporation and the model contains
        /// VIRTUAL, when the manufacturer contains vmware, or when the model equals VirtualBox
        /// exactly; the other checks ignore case. The result is not cached, so each call queries
        /// WMI or DMI again.
        /// </summary>
        private static bool CheckIfVM()
        {
            if (!IsWindows)
            {
                // Missing DMI values become empty strings, so such a machine is reported as not
                // virtual.
                string vendor = (LinuxWmi("Win32_ComputerSystem.Manufacturer") ?? "").ToLower(), model = LinuxWmi("Win32_ComputerSystem.Model") ?? "";
                return (vendor == "microsoft corporation" && model.ToUpperInvariant().Contains("VIRTUAL")) || vendor.Contains("vmware") || model == "VirtualBox";
            }

            using (var searcher = new ManagementObjectSearcher("Select * from Win32_ComputerSystem"))
            {
                using (var items = searcher.Get())
                {
                    // The first matching Win32_ComputerSystem instance returns true, and no match
                    // falls through to false.
                    foreach (var item in items)
                    {
                        string manufacturer = item["Manufacturer"].ToString().ToLower();
                        if ((manufacturer == "microsoft corporation" && item["Model"].ToString().ToUpperInvariant().Contains("VIRTUAL"))
                         || (manufacturer.Contains("vmware"))
                         || item["Model"].ToString() == "VirtualBox")
                        {
                            return true;
                        }
                    }
                }
            }
            return false;
        }

        #endregion VM checking

        #region Linux
        /// <summary>
        /// WMI exists only on Windows (Mono does not implement it). On Linux the same facts are read
        /// from /sys/class/dmi/id and /proc/cpuinfo; null where Linux does not offer the fact (the C:
        /// volume serial), so the callers take their own fallback.
        /// </summary>
        private static bool IsWindows { get { return Environment.OSVersion.Platform == PlatformID.Win32NT; } }

        /// <summary>
        /// Maps a WMI Class.Property name to its Linux source. An unmapped name, an empty value or
        /// any read failure yields null.
        /// </summary>
        private static string LinuxWmi(string wmiClassProperty)
        {
            try
            {
                // Reads only the first processor block of /proc/cpuinfo, up to the first blank
                // line. It keeps lines whose key is exactly vendor_id, cpu family, model or
                // stepping, and joins their values with single spaces in file order; a "model
                // name" line does not match "model".
                if (wmiClassProperty == "Win32_Processor.ProcessorId")
                    return String.Join(" ", File.ReadLines("/proc/cpuinfo").TakeWhile(l => l.Trim() != "")
                        .Where(l => new[] { "vendor_id", "cpu family", "model", "stepping" }.Contains(l.Split(':')[0].Trim())).Select(l => l.Split(':')[1].Trim()));
                string file = wmiClassProperty == "Win32_ComputerSystem.Manufacturer" ? "sys_vendor"
                    : wmiClassProperty == "Win32_ComputerSystem.Model" ? "product_name"
                    : wmiClassProperty == "Win32_ComputerSystemProduct.UUID" ? "product_uuid"
                    : wmiClassProperty == "Win32_BaseBoard.SerialNumber" ? "board_serial"
                    : wmiClassProperty == "Win32_BIOS.SerialNumber" ? "product_serial" : null;
                // Trimming means a file holding only a newline counts as empty and returns null.
                string value = file == null ? null : File.ReadAllText(Path.Combine("/sys/class/dmi/id", file)).Trim();
                return String.IsNullOrEmpty(value) ? null : value;
            }
            catch (Exception)
            {
                return null;
            }
        }
        #endregion Linux

        #region Keys Helpers
        public string [] GetProperKeys()
        {
            return GetAllPossibleIds();
        }
        #endregion Key Helpers
        
        #region Components
        
        #region HDD

        /// <summary>
        /// On a VM the disk key is the first 8 characters of the system UUID; elsewhere it is
        /// GetDiskID() with the old mechanism.
        /// </summary>
        public string GetDiskKey()
        {
            if (CheckIfVM())
            {
                return UUID().Substring(0, 8);
            }
            return GetDiskID();
        }

        /// <summary>
        /// Same switch as GetDiskKey, but keeps 16 UUID characters.
        /// </summary>
        public string GetCpuKey()
        {
            if (CheckIfVM())
            {
                return UUID().Substring(0, 16);
            }
            return GetCPUId();

        }

        /// <summary>
        /// HMAC-SHA1 keyed with the UUID's ASCII bytes over those same bytes. The 20-byte digest
        /// becomes 40 uppercase hex characters, so the same UUID always gives the same string.
        /// </summary>
        public string GetUniqueVMID()
        {
            string UIID = UUID();
            var alg = new HMACSHA1();
            alg.Key = Encoding.ASCII.GetBytes(UIID);
            alg.ComputeHash(Encoding.ASCII.GetBytes(UIID));
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < alg.Hash.Length; i++)
            {
                sb.Append(alg.Hash[i].ToString("X2"));
            }
            return sb.ToString();
        }

        /// <summary>
        /// Only the final random-file step persists anything. Once that file exists it wins on
        /// every later call, while the other sources are queried again each time. Any exception is
        /// logged and returns null.
        /// </summary>
        public string GetDiskID(bool newMechanism = false)
        {

            string fileWithHdd = Path.Combine(FileManager.ServerDataFolder, DiskFileName);

            try
            {
                if (File.Exists(fileWithHdd))
                {
                    return ReadDiskID(fileWithHdd);
                }

                if (CheckIfAWS())
                {
                    // Takes the first 15 characters of the instance id. A shorter id makes
                    // Substring throw, which the catch turns into null.
                    return GetAwsInstanceID().Substring(0, 15);
                }
                // With newMechanism false, a VM is identified the same way as physical hardware.
                if (newMechanism && CheckIfVM())
                {
                    string uuid = UUID();
                    if (!String.IsNullOrEmpty(uuid))
                    {
                        return uuid;
                    }
                }
                
                // Linux has no volume serial for C:, so control drops to the random file.
                if (IsWindows)
                {
                ManagementObjectSearcher searcher = new ManagementObjectSearcher("SELECT VolumeSerialNumber FROM Win32_LogicalDisk WHERE DeviceID = 'C:'");
                var item = searcher.Get().OfType<ManagementObject>().FirstOrDefault();

                if (item != null)
                {
                    return item.Properties["VolumeSerialNumber"].Value.ToString();
                }
                }

                // Reached when WMI returns no C: drive, or on Linux. Reading 4 bytes at offset 156
                // gives a stable 8-hex-character id.
                SaveRandomBytes(fileWithHdd);

                return ReadDiskID(fileWithHdd);
            }
            catch (Exception ex)
            {
                log.ErrorException(ex.Message, ex);
            	// ignored
                return null;
            }
        }

        /// <summary>
        /// Same source order as GetDiskID, using the WMI ProcessorId or, on Linux, the
        /// /proc/cpuinfo fields. The random-file fallback yields 16 hex characters.
        /// </summary>
        public string GetCPUId(bool newMechanism = false)
        {
            string fileWithCpuId = Path.Combine(FileManager.ServerDataFolder, CPUFileName);

            try
            {
                if (File.Exists(fileWithCpuId))
                {
                    return ReadCpuID(fileWithCpuId);
                }

                if (CheckIfAWS())
                {
                    return GetAwsInstanceID().Substring(0, 15);
                }
                if (newMechanism && CheckIfVM())
                {
                    string uuid = UUID();
                    if (!String.IsNullOrEmpty(uuid))
                    {
                        return uuid;
                    }
                }

                // An empty Linux result falls through to the random file.
                if (!IsWindows)
                {
                    string fact = LinuxWmi("Win32_Processor.ProcessorId");
                    if (!String.IsNullOrEmpty(fact))
                        return fact;
                }
                else
                {
                ManagementObjectSearcher searcher = new ManagementObjectSearcher("Select ProcessorId FROM WIN32_Processor");

                var item = searcher.Get().OfType<ManagementObject>().FirstOrDefault();

                if (item != null)
                {
                    return item["ProcessorId"].ToString();
                }
                }

                SaveRandomBytes(fileWithCpuId);

                return ReadCpuID(fileWithCpuId);
            }
            catch (Exception ex)
            {
                log.ErrorException(ex.Message, ex);
            	// ignored
                return null;
            }
        }

        /// <summary>
        /// Returns the first Win32_ComputerSystemProduct UUID on Windows or the DMI product_uuid on
        /// Linux. It gives an empty string when none is found and null on an exception, so callers
        /// must handle both.
        /// </summary>
        public string UUID()
        {
            try
            {
                string UUID = string.Empty;
                if (!IsWindows)
                    return LinuxWmi("Win32_ComputerSystemProduct.UUID") ?? UUID;
                ManagementClass systemMgmtClass = new ManagementClass("Win32_ComputerSystemProduct");
                foreach (ManagementObject queryObj in systemMgmtClass.GetInstances())
                {
                    UUID = queryObj.Properties["UUID"].Value.ToString();
                    break;
                }
                return UUID;
            }
            catch (Exception)
            {

                return null;
            }
        }
        
        /// <summary>
        /// Reads the same 5 bytes at offset 1999 as ReadMotherboardID and returns the same 11
        /// characters: 10 hex digits and a trailing 'A'.
        /// </summary>
        public string ReadVMKey(string path)
        {
            StringBuilder sb = new StringBuilder();

            using (Stream strm = File.OpenRead(path))
            {
                strm.Seek(1999, SeekOrigin.Begin);
                using (BinaryReader rdr = new BinaryReader(strm))
                {
                    byte[] result = rdr.ReadBytes(5);
                    for (int idx = 0; idx < result.Length; idx++)
                    {
                        sb.Append(result[idx].ToString("X2"));
                    }
                    sb.Append('A');
                }
            }
            return sb.ToString();
        }

        #endregion

        #region AWS
        private string GetAwsInstanceID()
        {
            return AwsDetect.GetAwsInstanceID();
        }

        /// <summary>
        /// Checks if server is an AWS instance.
        /// Caches check for time after windows restart.
        /// </summary>
        /// <returns>true if aws is detected (no proof).</returns>
        public bool CheckIfAWS()
        {
            // The AWS lookup runs only on this instance's first call, and any non-empty instance
            // id counts as AWS.
            if (!isAwsSystemChecked)
            {
                string instanceId = GetAwsInstanceID();

                isAwsSystem = !string.IsNullOrEmpty(instanceId);
                isAwsSystemChecked = true;

                if (isAwsSystem)
                {
                    log.Info("InstanceId has been detected with uuid: " + instanceId);
                }
            }

            return isAwsSystem;
        }
		
        #endregion
        #region MotherBoard

        /// <summary>
        /// Reads only the saved file or the board serial. It makes no AWS or VM check, creates no
        /// random file and logs nothing, so it can return null where GetMotherBoardID would create
        /// a file.
        /// </summary>
        public string GetMotherBoardIDSilent()
        {
            string fileWithCpuId = Path.Combine(FileManager.ServerDataFolder, MotherBoardFileName);
            try
            {
                if (File.Exists(fileWithCpuId))
                {
                    return ReadMotherboardID(fileWithCpuId);
                }

                if (!IsWindows)
                    return LinuxWmi("Win32_BaseBoard.SerialNumber");

                ManagementObjectSearcher searcher = new ManagementObjectSearcher("Select * FROM Win32_BaseBoard");

                // First() throws when WMI returns no board, and the catch turns that into null.
                return searcher.Get().OfType<ManagementObject>().First().Properties["SerialNumber"].Value.ToString();
            }
            catch (Exception ex)
            {
                return null;
            }
        }

        /// <summary>
        /// Same source order as GetDiskID, using the board serial number. The random-file fallback
        /// returns 10 hex digits plus 'A'.
        /// </summary>
        public string GetMotherBoardID(bool newMechanism = false)
        {
            string fileWithCpuId = Path.Combine(FileManager.ServerDataFolder, MotherBoardFileName);

            try
            {
                if (File.Exists(fileWithCpuId))
                {
                    return ReadMotherboardID(fileWithCpuId);
                }

                if (CheckIfAWS())
                {
                    return GetAwsInstanceID().Substring(0, 15);
                }

                if (newMechanism && CheckIfVM())
                {
                    string uuid = UUID();
                    if (!String.IsNullOrEmpty(uuid))
                    {
                        return uuid;
                    }
                }

                if (!IsWindows)
                {
                    string fact = LinuxWmi("Win32_BaseBoard.SerialNumber");
                    if (!String.IsNullOrEmpty(fact))
                        return fact;
                }
                else
                {
                ManagementObjectSearcher searcher = new ManagementObjectSearcher("Select * FROM Win32_BaseBoard");

                var item = searcher.Get().OfType<ManagementObject>().FirstOrDefault();

                if (item != null)
                {
                    return item.Properties["SerialNumber"].Value.ToString();
                }
                }

                SaveRandomBytes(fileWithCpuId);

                return ReadMotherboardID(fileWithCpuId);
            }
            catch (Exception ex)
            {
                log.ErrorException(ex.Message, ex);
            	// ignored
                return null;
            }
        }

        #endregion

        /// <summary>
        /// Unlike the other getters, this one writes the random file only when an exception occurs.
        /// No BIOS rows or an empty serial return an empty string, and on Linux a missing DMI
        /// serial also gives an empty string.
        /// </summary>
        public string GetBiosId(bool newMechanism = false)
        {
            string fileWithCpuId = Path.Combine(FileManager.ServerDataFolder, BiosFileName);

            try
            {
                if (File.Exists(fileWithCpuId))
                {
                    return ReadBiosID(fileWithCpuId);
                }

                if (CheckIfAWS())
                {
                    return GetAwsInstanceID().Substring(0, 15);
                }
                if (newMechanism && CheckIfVM())
                {
                    string uuid = UUID();
                    if (!String.IsNullOrEmpty(uuid))
                    {
                        return uuid;
                    }
                }
                string strBiosNo = String.Empty;
                if (!IsWindows)
                    return LinuxWmi("Win32_BIOS.SerialNumber") ?? strBiosNo;
                // Create managements objects class
                var searcher = new ManagementObjectSearcher(" Select * From Win32_BIOS ");
                foreach (var o in searcher.Get())
                {
                    var queryObj = (ManagementObject) o;
                    // Keeps the first instance's serial, and every returned object is disposed.
                    if (strBiosNo == String.Empty)
                    {
                        strBiosNo = queryObj["SerialNumber"].ToString();
                    }

                    queryObj.Dispose();
                }

                return strBiosNo;
            }
            catch (Exception ex)
            {
                // An exception thrown inside this catch propagates to the caller.
                SaveRandomBytes(fileWithCpuId);

                return ReadBiosID(fileWithCpuId);
            }
        }

        #region Windows Username

        /// <summary>
        /// Returns the domain part of the current Windows user's SID.
        /// </summary>
        public string GetWindowsSID()
        {
            return WindowsIdentity.GetCurrent().User.AccountDomainSid.Value;
        }

        public string GetWindowsUsername()
        {
            return WindowsIdentity.GetCurrent().Name;
        }

        public string GetTerminalName()
        {

            string hostName = Dns.GetHostName(); // Retrive the Name of HOST

            string domainName = IPGlobalProperties.GetIPGlobalProperties().DomainName;

            string terminalName = "";
            // Appends the DNS domain when the host name does not contain it: host srv1 in domain
            // corp.local gives srv1.corp.local. An empty domain name is contained in every string,
            // so the bare host name is returned.
            if (!hostName.Contains(domainName))
                terminalName = hostName + "." + domainName;
            else
                terminalName = hostName;

            return terminalName;
        }

        #endregion

        #region Save/Read methods

        /// <summary>
        /// Writes 4094 random non-zero bytes and replaces any existing file. Every Read*ID slice
        /// lies inside this length, and the furthest read ends at byte 3429.
        /// </summary>
        public static void SaveRandomBytes(string path)
        {
            // Random byte file
            using (RandomNumberGenerator rng = RandomNumberGenerator.Create())
            {
                byte[] data = new byte[4094];
                rng.GetNonZeroBytes(data);

                File.WriteAllBytes(path, data);
            }
        }

        /// <summary>
        /// Seeks to a fixed offset and hex-encodes what it reads, so 4 bytes at 156 give 8
        /// characters. A file shorter than offset plus length yields fewer bytes and a shorter
        /// string.
        /// </summary>
        public string ReadDiskID(string path)
        {
            StringBuilder sb = new StringBuilder();

            using (Stream strm = File.OpenRead(path))
            {
                strm.Seek(156, SeekOrigin.Begin);
                using (BinaryReader rdr = new BinaryReader(strm))
                {
                    byte[] result = rdr.ReadBytes(4);

                    for (int idx = 0; idx < result.Length; idx++)
                    {
                        sb.Append(result[idx].ToString("X2"));
                    }
                }
            }

            return sb.ToString();
        }

        /// <summary>
        /// 5 bytes at 1999 give 10 hex digits, followed by a literal 'A'.
        /// </summary>
        public string ReadMotherboardID(string path)
        {
            StringBuilder sb = new StringBuilder();

            using (Stream strm = File.OpenRead(path))
            {
                strm.Seek(1999, SeekOrigin.Begin);
                using (BinaryReader rdr = new BinaryReader(strm))
                {
                    byte[] result = rdr.ReadBytes(5);

                    for (int idx = 0; idx < result.Length; idx++)
                    {
                        sb.Append(result[idx].ToString("X2"));
                    }
                    sb.Append('A');
                }
            }

            return sb.ToString();
        }

        /// <summary>
        /// 8 bytes at offset 3421 give 16 hex characters.
        /// </summary>
        public string ReadCpuID(string path)
        {
            StringBuilder sb = new StringBuilder();

            using (Stream strm = File.OpenRead(path))
            {
                strm.Seek(3421, SeekOrigin.Begin);
                using (BinaryReader rdr = new BinaryReader(strm))
                {
                    byte[] result = rdr.ReadBytes(8);

                    for (int idx = 0; idx < result.Length; idx++)
                    {
                        sb.Append(result[idx].ToString("X2"));
                    }
                }
            }

            return sb.ToString();
        }

        /// <summary>
        /// 8 bytes at offset 1131 give 16 hex characters.
        /// </summary>
        public string ReadBiosID(string path)
        {
            StringBuilder sb = new StringBuilder();

            using (Stream strm = File.OpenRead(path))
            {
                strm.Seek(1131, SeekOrigin.Begin);
                using (BinaryReader rdr = new BinaryReader(strm))
                {
                    byte[] result = rdr.ReadBytes(8);

                    for (int idx = 0; idx < result.Length; idx++)
                    {
                        sb.Append(result[idx].ToString("X2"));
                    }
                }
            }

            return sb.ToString();
        }

        #endregion

        #endregion

        #endregion
    }
}
