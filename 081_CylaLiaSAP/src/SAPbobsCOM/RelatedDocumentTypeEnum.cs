/*
 * Gives related document types with fixed explicit values, 24 and 321, instead of positional
 * numbers. These values must stay as they are.
 */
using System;
using System.Runtime.InteropServices;

namespace SAPbobsCOM
{
	[TypeIdentifier("FC8030BE-F5D2-4B8E-8F92-44228FE30100", "SAPbobsCOM.RelatedDocumentTypeEnum")]
	[Guid("4A09B25F-2431-49F0-99F4-93D02EA1F5D5")]
	public enum RelatedDocumentTypeEnum
	{
		rdt_Payment = 24,
		rdt_Reconciliation = 321,
	}
}
