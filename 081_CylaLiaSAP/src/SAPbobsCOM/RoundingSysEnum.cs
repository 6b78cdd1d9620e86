/*
 * Chooses the rounding system by position: rsNoRounding is 0, followed by four rounding steps at 1
 * to 4.
 */
using System;
using System.Runtime.InteropServices;

namespace SAPbobsCOM
{
	[Guid("52A0826D-BA48-4944-A11D-94C87209969F")]
	[TypeIdentifier("FC8030BE-F5D2-4B8E-8F92-44228FE30100", "SAPbobsCOM.RoundingSysEnum")]
	public enum RoundingSysEnum
	{
		rsNoRounding,
		rsRoundToTenHundredth,
		rsRoundToOne,
		rsRoundToTen,
		rsRoundToFiveHundredth,
	}
}
