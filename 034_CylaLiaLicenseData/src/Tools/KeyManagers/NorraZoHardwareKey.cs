/*
 * Derives a hardware key for one product from CPU and motherboard IDs supplied by the base class.
 * The IDs are joined by a newline, hashed with HMAC-SHA1 keyed on the motherboard ID, and printed
 * as dash-grouped hex. It also names the product's storage files and data paths, and offers keys
 * from both the new and old ID mechanisms so either can be matched.
 */
using CylaLia.License.Data.Tools.Hardware;
using System;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace CylaLia.License.Data.Tools.KeyManagers
{
	public class NorraZoHardwareKey: HardwareComponents
	{
		/// <summary>
		/// Last key computed by this class, shared by all its instances; returned when a hardware
		/// ID comes back empty, and "" until one succeeds.
		/// </summary>
		private static String hwkey = "";

		public override InstallDate InstallDate { get; set; }

		public NorraZoHardwareKey()
		{
			DiskFileName = "wwjdhdd";
			CPUFileName = "wwjdhdc.dat";
			MotherBoardFileName = "wwjdhdm.dat";
			BiosFileName = "wwjdhdhb";
			InstallDate = new InstallDate(this);
		}

		public static string DateLocation { get {return Path.Combine(FileManager.CreateLicenceServiceDataDirectory(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData),"ServerData"), "labelsettings.dat");} }
		public static string HotsLocation { get {return Path.Combine(FileManager.CreateWindowsDataDirectory(Environment.GetFolderPath(Environment.SpecialFolder.Windows),"Hots"), "labelsettings.dat");} }

		public override string GetDateKey()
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
		
		private String GetUniqueId(bool newMechanism = false)
		{
		
			string currentHardwareKey = GetCPUId(newMechanism);
			string biosID = GetMotherBoardID(newMechanism);
			if (String.IsNullOrEmpty(currentHardwareKey) || String.IsNullOrEmpty(biosID))
			{
				// After requesting a service restart the method still returns the cached key
				// instead of failing.
				new Restarter().RestartCurrentService();
				//needed for client as sometimes hardware ID is unknown
				return hwkey;
			}
			string key = String.Join("\n", new string[] { currentHardwareKey, biosID });

			HMAC hmac = new HMACSHA1();
			hmac.Key = Encoding.ASCII.GetBytes(GetMotherBoardID(newMechanism));
			hmac.ComputeHash(Encoding.ASCII.GetBytes(key));
			StringBuilder result = new StringBuilder();
			for (int i = 0; i < hmac.Hash.Length; i++)
			{
				// A dash goes before every fourth byte, so the 20-byte SHA-1 hash becomes five
				// groups of eight hex digits, 44 characters in all.
				if (i > 0 && i % 4 == 0)
					result.Append("-");
				result.Append(hmac.Hash[i].ToString("X2"));
			}
			hwkey = result.ToString();
			return result.ToString();
		}


		protected override string[] GetAllPossibleIds()
		{
			// New mechanism first, then old.
			return new List<string> {
				GetUniqueId(true),
				GetUniqueId(false)}.ToArray();
		}
	} 
}
