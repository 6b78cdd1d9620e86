/*
 * Derives a hardware key for one product from disk and motherboard IDs, joined with the
 * motherboard ID first. The result is hashed with HMAC-SHA1 keyed on the motherboard ID and
 * printed as dash-grouped hex. It names the product's storage files and data paths, and returns
 * keys for both the old and new ID mechanisms so either can be matched.
 */
using CylaLia.License.Data.Tools.Hardware;
using System;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace CylaLia.License.Data.Tools.KeyManagers
{
	public class PremiumHardwareKey : HardwareComponents
	{
		public override InstallDate InstallDate { get; set; }
		public PremiumHardwareKey()
		{
			DiskFileName = "ppjdhdd";
			CPUFileName = "ppjdhdc.dat";
			MotherBoardFileName = "ppjdhdm.dat";
			BiosFileName = "ppjdhdhb";
			VIMID = "";
			InstallDate = new InstallDate(this);
		}

		public static string DateLocation { get { return Path.Combine(FileManager.CreateLicenceServiceDataDirectory(System.Environment.GetFolderPath(System.Environment.SpecialFolder.CommonApplicationData),"ServerData"), "prsettings.dat"); } }
		public static string HotsDateLocation { get { return Path.Combine(FileManager.CreateWindowsDataDirectory(System.Environment.GetFolderPath(System.Environment.SpecialFolder.Windows),"Hots"), "prsettings.dat"); } }

		public override String GetDateKey()
		{
			return GetCPUId(false);
		}

		public override String GetDateAlgorithm()
		{
			return GetDiskID(false);
		}

		protected override string GetUniqueId()
		{
			return GetUniqueId(true);
		}


		/// <summary>
		/// Last key computed, shared across instances and returned when an ID read is empty; ""
		/// until the first success.
		/// </summary>
		private static String hwkey = "";
		
		private String GetUniqueId(bool newMechanism = false)
		{
			string diskID = GetDiskID(newMechanism);
			string biosID = GetMotherBoardID(newMechanism);
			if (String.IsNullOrEmpty(diskID) || String.IsNullOrEmpty(biosID))
			{
				new Restarter().RestartCurrentService();
				return hwkey;
			}
			// The motherboard ID comes before the disk ID, so swapping them would change every
			// key.
			string key = String.Join("\n", new string[] { biosID, diskID });

			HMAC hmac = new HMACSHA1();
			hmac.Key = Encoding.ASCII.GetBytes(GetMotherBoardID(newMechanism));
			hmac.ComputeHash(Encoding.ASCII.GetBytes(key));
			StringBuilder result = new StringBuilder();
			for (int i = 0; i < hmac.Hash.Length; i++)
			{
				// Gives five dash-separated groups of eight hex digits from the 20-byte hash.
				if (i > 0 && i % 4 == 0)
					result.Append("-");
				result.Append(hmac.Hash[i].ToString("X2"));
			}
			hwkey = result.ToString();
			return result.ToString();
		}

		/// <summary>
		/// Old mechanism first, then new.
		/// </summary>
		protected override string[] GetAllPossibleIds()
		{
			return new List<string> {
				GetUniqueId(false),
				GetUniqueId(true)}.ToArray();
		}
	} 
}
