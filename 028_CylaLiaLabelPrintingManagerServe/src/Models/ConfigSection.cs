/*
 * Names the six configuration sections. ConfigSectionInfo pairs a section with a caption, a record
 * count and a selection flag, and ConfigSectionCaptions maps each section to a message id string.
 */
using System.Collections.Generic;

namespace CylaLia.LabelPrinting.Manager.ServerInfo.Models
{
	public enum ConfigSection
	{
		PrinterTypes,

		Printers,

		PrinterParameters,

		Templates,

		LabelReports,

		EmailAccounts,
	}

	/// <summary>
	/// Human readable captions for the exportable configuration sections.
	/// </summary>
	public class ConfigSectionInfo
	{
		public ConfigSectionInfo(ConfigSection section, string caption, int recordCount, bool selected)
		{
			Section = section;
			Caption = caption;
			RecordCount = recordCount;
			Selected = selected;
		}

		public ConfigSection Section { get; private set; }

		public string Caption { get; private set; }

		public int RecordCount { get; private set; }

		/// <summary>
		/// Only Selected can still be set after construction.
		/// </summary>
		public bool Selected { get; set; }
	}

	public static class ConfigSectionCaptions
	{
		static readonly Dictionary<ConfigSection, string> MessageIds = new Dictionary<ConfigSection, string>
		{
			{ ConfigSection.PrinterTypes, "SectionPrinterTypes" },
			{ ConfigSection.Printers, "SectionPrinters" },
			{ ConfigSection.PrinterParameters, "SectionPrinterParameters" },
			{ ConfigSection.Templates, "SectionTemplates" },
			{ ConfigSection.LabelReports, "SectionLabelReports" },
			{ ConfigSection.EmailAccounts, "SectionEmailAccounts" },
		};

		public static string GetMessageId(ConfigSection section)
		{
			string id;
			// Every defined member has an entry in the table. Any other value falls back to its
			// enum name, and for an undefined value such as (ConfigSection)42, Enum.ToString gives
			// "42".
			return MessageIds.TryGetValue(section, out id) ? id : section.ToString();
		}
	}
}
