using System.Collections.Generic;
using System.Linq;
using CylaLia.LabelPrinting.Core.Database.Models;

namespace CylaLia.LabelPrinting.Manager.ServerInfo.Models
{
	/// <summary>
	/// One logical unit of printer configuration: a set of printer types, installed
	/// printers, per-printer parameters and templates, plus label reports and e-mail
	/// accounts.
	/// </summary>
	public class PrinterConfigBundle
	{
		/// <summary>
		/// Version 1 has no Sections list; version 2 and later list the present sections.
		/// </summary>
		public const int CurrentFormatVersion = 3;

		/// <summary>
		/// Oldest format that can still be imported.
		/// </summary>
		public const int MinimalSupportedFormatVersion = 1;

		// Format versions before this one only carried the four printer sections;
		// a backup of such a version does not say which ones it holds.
		static readonly ConfigSection[] LegacySections = new[]
		{
			ConfigSection.PrinterTypes,
			ConfigSection.Printers,
			ConfigSection.PrinterParameters,
			ConfigSection.Templates,
		};

		/// <summary>
		/// Order in which the sections are cleared.
		/// </summary>
		public static readonly ConfigSection[] DeleteOrder = new[]
		{
			ConfigSection.PrinterParameters,
			ConfigSection.LabelReports,
			ConfigSection.Printers,
			ConfigSection.PrinterTypes,
			ConfigSection.Templates,
			ConfigSection.EmailAccounts,
		};

		/// <summary>
		/// Order in which the sections are inserted.
		/// </summary>
		public static readonly ConfigSection[] InsertOrder = new[]
		{
			ConfigSection.PrinterTypes,
			ConfigSection.Printers,
			ConfigSection.PrinterParameters,
			ConfigSection.Templates,
			ConfigSection.LabelReports,
			ConfigSection.EmailAccounts,
		};

		/// <summary>
		/// Sections that label reports are attached to.
		/// </summary>
		public static readonly ConfigSection[] LabelReportParents = new[]
		{
			ConfigSection.Printers,
			ConfigSection.Templates,
		};

		/// <summary>
		/// Starts with empty lists, not null, so a new bundle counts zero records per section.
		/// </summary>
		public PrinterConfigBundle()
		{
			Sections = new List<string>();
			PrinterTypes = new List<PrinterTypeTR>();
			Printers = new List<InstalledPrinterTR>();
			PrinterParameters = new List<PrinterParametersTR>();
			Templates = new List<TemplateTR>();
			LabelReports = new List<ReportFileTR>();
			EmailAccounts = new List<EmailAccountTR>();
		}

		/// <summary>
		/// Which sections of the bundle carry data, as written by <see cref="ConfigSection"/>.
		/// Format older than 2 do not have the list: they only ever held the four printer
		/// sections, which <see cref="GetPresentSections"/> then falls back on.
		/// </summary>
		public List<string> Sections { get; set; }

		public int FormatVersion { get; set; }

		public string ExportedOnUtc { get; set; }

		public List<PrinterTypeTR> PrinterTypes { get; set; }
		public List<InstalledPrinterTR> Printers { get; set; }
		public List<PrinterParametersTR> PrinterParameters { get; set; }
		public List<TemplateTR> Templates { get; set; }
		public List<ReportFileTR> LabelReports { get; set; }
		public List<EmailAccountTR> EmailAccounts { get; set; }

		public static bool IsSupportedFormatVersion(int formatVersion)
		{
			return formatVersion >= MinimalSupportedFormatVersion && formatVersion <= CurrentFormatVersion;
		}

		/// <summary>
		/// Null lists count as 0, which can happen after deserializing a backup missing a section.
		/// </summary>
		public int GetRecordCount(ConfigSection section)
		{
			switch (section)
			{
				case ConfigSection.PrinterTypes:
					return PrinterTypes == null ? 0 : PrinterTypes.Count;
				case ConfigSection.Printers:
					return Printers == null ? 0 : Printers.Count;
				case ConfigSection.PrinterParameters:
					return PrinterParameters == null ? 0 : PrinterParameters.Count;
				case ConfigSection.Templates:
					return Templates == null ? 0 : Templates.Count;
				case ConfigSection.LabelReports:
					return LabelReports == null ? 0 : LabelReports.Count;
				case ConfigSection.EmailAccounts:
					return EmailAccounts == null ? 0 : EmailAccounts.Count;
				default:
					return 0;
			}
		}

		public List<ConfigSection> GetPresentSections()
		{
			// Old backups do not say which sections they carry, so all four printer sections are
			// assumed.
			if (FormatVersion < 2)
				return LegacySections.ToList();

			// A null list means no section is reported present, rather than all of them.
			if (Sections == null)
				return new List<ConfigSection>();

			var present = new List<ConfigSection>();
			// Walking InsertOrder keeps the result in insert order and drops unknown or duplicate
			// names; the match ignores case.
			foreach (var section in InsertOrder)
			{
				if (Sections.Any(s => string.Equals(s, section.ToString(), System.StringComparison.OrdinalIgnoreCase)))
					present.Add(section);
			}

			return present;
		}

		/// <summary>
		/// Drops everything that was not asked for and refreshes <see cref="Sections"/>.
		/// </summary>
		public void KeepOnly(IEnumerable<ConfigSection> sections)
		{
			// Duplicate requested sections collapse; an empty request empties every list.
			var keep = new HashSet<ConfigSection>(sections);

			if (!keep.Contains(ConfigSection.PrinterTypes)) PrinterTypes = new List<PrinterTypeTR>();
			if (!keep.Contains(ConfigSection.Printers)) Printers = new List<InstalledPrinterTR>();
			if (!keep.Contains(ConfigSection.PrinterParameters)) PrinterParameters = new List<PrinterParametersTR>();
			if (!keep.Contains(ConfigSection.Templates)) Templates = new List<TemplateTR>();
			if (!keep.Contains(ConfigSection.LabelReports)) LabelReports = new List<ReportFileTR>();
			if (!keep.Contains(ConfigSection.EmailAccounts)) EmailAccounts = new List<EmailAccountTR>();

			// Rewritten in insert order so Sections always matches the data actually kept.
			Sections = InsertOrder.Where(keep.Contains).Select(s => s.ToString()).ToList();
		}
	}
}
