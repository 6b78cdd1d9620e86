/*
 * Holds one resource row, filled by setters or from a dynamic record whose fields expose Value,
 * and builds a label flagging downtime.
 */
using System;
namespace CylaLia.PDC.Data.Model
{
	public class ResourceRecord
	{
		public string RscCode { get; set; }
		public string ResourceName { get; set; }
		public string RscGrp { get; set; }
		public int LineNum { get; set; }
		/// <summary>
		/// Adds the translated downtime note only when IsInDowntime is set.
		/// </summary>
		public string Text => !IsInDowntime ? $"{RscCode}-{ResourceName}" : $"{RscCode}-{ResourceName} - {CylaLia.PDC.UI.Resources.Translations.Translations.IsInDowntime}";
		public string Remarks { get; set; }
		public bool IsInDowntime { get; set; }

		public ResourceRecord() {}

		public ResourceRecord(dynamic fields)
		{
			RscCode = fields.U_RscCode.Value;
			ResourceName = fields.U_RscName.Value;
			// int.Parse throws unless the value is numeric text.
			LineNum = int.Parse(fields.U_LineNum.Value);
			Remarks = fields.U_Remarks.Value;
			// Any non-empty status counts as downtime.
			IsInDowntime = !String.IsNullOrEmpty(fields.DownTimeStatus.Value);
		}
	}
}
