/*
 * Fixed paths and names for app engine data, all under the machine-wide common application data
 * folder: CylaLia, then AppEngine, which holds the plugin, temporary plugin, job and custom view
 * folders and the common.db database.
 */
using System;
using System.IO;

namespace CylaLia.AppEngine.Base.Infrastructure
{
	internal class SystemConfiguration
	{
		private static readonly string ProgramDataPath = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);

		internal static readonly string CylaLiaDataFolder = Path.Combine(ProgramDataPath, "CylaLia");
		internal static readonly string AEDataFolder = Path.Combine(CylaLiaDataFolder, "AppEngine");

		internal static readonly string PluginFolderName = "Plugins";
		internal static readonly string PluginDataFolder = Path.Combine(AEDataFolder, PluginFolderName);

		internal static readonly string PluginTmpDataFolder = Path.Combine(AEDataFolder, "PluginsTmp");

		internal static readonly string JobsFolderName = "Jobs";
		internal static readonly string JobsDataFolder = Path.Combine(AEDataFolder, JobsFolderName);

		/// <summary>
		/// Given without a leading dot.
		/// </summary>
		internal static readonly string JobsCacheExtension = "jobcache";

		internal static readonly string CustomViewsDataFolder = Path.Combine(AEDataFolder, "CustomViews");

		internal static readonly string CommonDataBase = Path.Combine(AEDataFolder, "common.db");
		/// <summary>
		/// Built once from the full common.db path after a URI=file: prefix, so it follows wherever
		/// CommonApplicationData points on the machine.
		/// </summary>
		internal static readonly string CommonDataBaseConnectionString = $"URI=file:{CommonDataBase}";
		internal static readonly string CommonDataBaseConnectionStringName = "ae_core_db";

		internal static readonly string ManifestFileName = "manifest.json";
	}
}
