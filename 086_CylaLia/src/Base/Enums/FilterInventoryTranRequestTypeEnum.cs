using System.ComponentModel;
namespace CylaLia.Base.Enums
{
	/// <summary>
	/// Defines inventory transfer request types
	/// </summary>
	public enum FilterInventoryTranRequestTypeEnum
	{
		/// <summary>
		/// ToAndFromBinCode is first, so unmatched lookups fall back to filtering on both bins.
		/// </summary>
		[Description("To and From Bin Code")]
		ToAndFromBinCode,
		[Description("To Bin Code")]
		ToBinCode,
		[Description("From Bin Code")]
		FromBinCode
	}
}
