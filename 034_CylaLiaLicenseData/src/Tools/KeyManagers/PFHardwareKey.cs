/*
 * Derives a hardware key for one product from disk, CPU and motherboard IDs. The IDs are joined by
 * newlines, hashed with HMAC-SHA1 keyed on the motherboard ID, and printed as 40 hex digits with
 * no dashes. It names the product's storage files and data paths, and returns keys from both the
 * old and new ID mechanisms so either can be matched.
 */
using CylaLia.License.Data.Tools.Hardware;
using System;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace CylaLia.License.Data.Tools.KeyManagers
{
	public class PFHardwareKey: HardwareComponents
	{
		/// <summary>
		/// Last key from either GetUniqueId overload, shared across instances; returned as the
		/// fallback when an ID read is empty.
		/// </summary>
		private static String hwkey = "";

		public override InstallDate InstallDate { get; set; }
		public PFHardwareKey()
		{
			DiskFileName = "ir948shtw7.dat";
			CPUFileName = "neiw9375jdu78.dat";
			MotherBoardFileName = "qdjhdfskh84ds84.dat";
			BiosFileName = "";
			VIMID = "";
			InstallDate = new InstallDate(this);
		}

		public static string DateLocation { get { return Path.Combine(FileManager.CreateLicenceServiceDataDirectory(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData),"ServerData"), "settings.dat"); } }
		public static string HotsDateLocation { get { return Path.Combine(FileManager.CreateWindowsDataDirectory(Environment.GetFolderPath(Environment.SpecialFolder.Windows),"Hots"), "pff.dat"); } }

		/// <summary>
		/// The old locations resolve to the same paths as the current ones.
		/// </summary>
		public static string OldDateLocation { get { return DateLocation; } }
		public static string OldHotsDateLocation { get { return HotsDateLocation; } }

		public override String GetDateKey()
		{
			return GetCPUId(false);
		}

		public override String GetDateAlgorithm()
		{
			return GetDiskID(false);
		}

		/// <summary>
		/// Hashes IDs passed in by the caller, with no empty check and no restart, and writes the
		/// same cache as the parameterless path.
		/// </summary>
		protected override string GetUniqueId(string diskId, string cpuId, string mbID)
		{
			string key = String.Join("\n", new string[] { diskId, cpuId, mbID });
			HMAC hmac = new HMACSHA1();
			hmac.Key = Encoding.ASCII.GetBytes(mbID);
			hmac.ComputeHash(Encoding.ASCII.GetBytes(key));
			StringBuilder result = new StringBuilder();
			for (int i = 0; i < hmac.Hash.Length; i++)
				result.Append(hmac.Hash[i].ToString("X2"));
			hwkey = result.ToString();
			return result.ToString();
		}

		protected override string GetUniqueId()
		{
			return GetUniqueId(true);
		}
		
		private String GetUniqueId(bool newMechanism = false)
		{
			string diskId = GetDiskID(newMechanism);
			string cpuId = GetCPUId(newMechanism);
			string mbId = GetMotherBoardID(newMechanism);
			// An empty ID triggers a restart request and returns the cached key, which stays ""
			// until a key has been computed.
			if (String.IsNullOrEmpty(diskId) || String.IsNullOrEmpty(cpuId) || String.IsNullOrEmpty(mbId))
			{
				new Restarter().RestartCurrentService();
				return hwkey;
			}
			string key = String.Join("\n", new string[] { diskId, cpuId, mbId });

			HMAC hmac = new HMACSHA1();
			hmac.Key = Encoding.ASCII.GetBytes(mbId);
			hmac.ComputeHash(Encoding.ASCII.GetBytes(key));
			StringBuilder result = new StringBuilder();
			for (int i = 0; i < hmac.Hash.Length; i++)
				result.Append(hmac.Hash[i].ToString("X2"));
			hwkey = result.ToString();
			return result.ToString();
		}

		protected override string[] GetAllPossibleIds()
		{
			// Old mechanism first, then new.
			return new List<string> {
				GetUniqueId(false),
				GetUniqueId(true)}.ToArray();
		}
	} 
}
