/*
 * Derives a hardware key for one product from CPU and motherboard IDs, hashed with HMAC-SHA1 keyed
 * on the motherboard ID and printed as dash-grouped hex. The current key comes from the new ID
 * mechanism alone. The accepted-key list holds four variants, old and new mechanism each with and
 * without the BIOS ID, so a key stored in any of those forms still matches. The class also names
 * the product's storage files and data paths.
 */
using CylaLia.License.Data.Tools.Hardware;
using CylaLia.License.Data.Tools.KeyManagers;
using System;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace CylaLia.License.Data.Tools.KeyManagers
{
	public class TerminalHardwareKey: HardwareComponents
	{
		public override InstallDate InstallDate { get; set; }

		public TerminalHardwareKey()
		{
			DiskFileName = "";
			CPUFileName = "wajhdfskh84ds84.dat";
			MotherBoardFileName = "wwjhdfskh84ds84.dat";
			BiosFileName = "lkihdfskh84ds84.dat";
			VIMID = "qqwrskh84ds84.dat";
			InstallDate = new InstallDate(this);
		}

		public static string DateLocation { get {return Path.Combine(FileManager.CreateLicenceServiceDataDirectory(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData),"ServerData"), "etadslanimret.dat");} }
		/// <summary>
		/// The current and Hots date files use one file name under two different base directories.
		/// </summary>
		public static string HotsDateLocation { get {return Path.Combine(FileManager.CreateWindowsDataDirectory(Environment.GetFolderPath(Environment.SpecialFolder.Windows),"Hots"), "etadslanimret.dat");} }

		public static string OldDateLocation { get {return Path.Combine(FileManager.CreateLicenceServiceDataDirectory(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData),"ServerData"), "logsettings.dat");} }
		public static string OldHotsDateLocation { get { FileManager.CreateWindowsDataDirectory(Environment.GetFolderPath(Environment.SpecialFolder.Windows), "Hots"); return Path.Combine("ter.dat"); } }

		public override string GetDateKey()
		{
			return GetCPUId(false);
		}
		public override String GetDateAlgorithm()
		{
			return GetDiskID(false);
		}

		/// <summary>
		/// Only the new mechanism is used here, and the BIOS ID does not enter the key.
		/// </summary>
		protected override string GetUniqueId()
		{
			string currentHardwareKey = GetCPUId(true);
			string biosID = GetMotherBoardID(true);
			// If either ID is empty, a service restart is requested and the cached key is
			// returned, "" before any key has been computed.
			if (String.IsNullOrEmpty(currentHardwareKey) || String.IsNullOrEmpty(biosID))
			{
				new Restarter().RestartCurrentService();
				//needed for client as sometimes hardware ID is unknown
				return hwkey;
			}
			string key = String.Join("\n", new string[] { currentHardwareKey, biosID });

			HMAC hmac = new HMACSHA1();
			hmac.Key = Encoding.ASCII.GetBytes(biosID);
			hmac.ComputeHash(Encoding.ASCII.GetBytes(key));
			StringBuilder result = new StringBuilder();
			for (int i = 0; i < hmac.Hash.Length; i++)
			{
				// A dash is inserted before every fourth byte: the 20-byte hash prints as five
				// groups of eight hex digits, 44 characters total.
				if (i > 0 && i % 4 == 0)
					result.Append("-");
				result.Append(hmac.Hash[i].ToString("X2"));
			}
			hwkey = result.ToString();
			return result.ToString();
		}

		protected override string[] GetAllPossibleIds()
		{
			// These four keys skip the empty check and the restart, and none of them writes the
			// cached key.
			List<string> lst = new List<string>();
			string key = String.Join("\n", new string[] { GetCPUId(false), GetMotherBoardID(false) });
			HMAC hmac = new HMACSHA1();
			hmac.Key = Encoding.ASCII.GetBytes(GetMotherBoardID(false));
			hmac.ComputeHash(Encoding.ASCII.GetBytes(key));
			StringBuilder result = new StringBuilder();
			for (int i = 0; i < hmac.Hash.Length; i++)
			{
				if (i > 0 && i % 4 == 0)
					result.Append("-");
				result.Append(hmac.Hash[i].ToString("X2"));
			}

			lst.Add(result.ToString());
			// The BIOS ID as a third joined line changes the key, while the motherboard ID still
			// keys the HMAC.
			key = String.Join("\n", new string[] { GetCPUId(false), GetMotherBoardID(false), GetBiosId(false) });
			hmac = new HMACSHA1();
			hmac.Key = Encoding.ASCII.GetBytes(GetMotherBoardID(false));
			hmac.ComputeHash(Encoding.ASCII.GetBytes(key));
			result = new StringBuilder();
			for (int i = 0; i < hmac.Hash.Length; i++)
			{
				if (i > 0 && i % 4 == 0)
					result.Append("-");
				result.Append(hmac.Hash[i].ToString("X2"));
			}

			lst.Add(result.ToString());
			// The two forms repeated with IDs from the new mechanism.
			key = String.Join("\n", new string[] { GetCPUId(true), GetMotherBoardID(true) });
			hmac = new HMACSHA1();
			hmac.Key = Encoding.ASCII.GetBytes(GetMotherBoardID(true));
			hmac.ComputeHash(Encoding.ASCII.GetBytes(key));
			result = new StringBuilder();
			for (int i = 0; i < hmac.Hash.Length; i++)
			{
				if (i > 0 && i % 4 == 0)
					result.Append("-");
				result.Append(hmac.Hash[i].ToString("X2"));
			}

			lst.Add(result.ToString());
			key = String.Join("\n", new string[] { GetCPUId(true), GetMotherBoardID(true), GetBiosId(true) });
			hmac = new HMACSHA1();
			hmac.Key = Encoding.ASCII.GetBytes(GetMotherBoardID(true));
			hmac.ComputeHash(Encoding.ASCII.GetBytes(key));
			result = new StringBuilder();
			for (int i = 0; i < hmac.Hash.Length; i++)
			{
				if (i > 0 && i % 4 == 0)
					result.Append("-");
				result.Append(hmac.Hash[i].ToString("X2"));
			}

			lst.Add(result.ToString());
			// Order: old two-part, old three-part, new two-part, new three-part.
			return lst.ToArray();
		}

		/// <summary>
		/// Last key from GetUniqueId, shared by every instance of this class and returned when an
		/// ID read is empty.
		/// </summary>
		private static string hwkey = "";
	} 
}
