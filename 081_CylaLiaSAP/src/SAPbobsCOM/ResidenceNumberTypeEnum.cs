/*
 * Gives the kinds of residence or identity document, numbered 0 to 5. rntSpanishFiscalID is 0 and
 * rntOtherDocument is the last, at 5.
 */
using System;
using System.Runtime.InteropServices;

namespace SAPbobsCOM
{
	[TypeIdentifier("FC8030BE-F5D2-4B8E-8F92-44228FE30100", "SAPbobsCOM.ResidenceNumberTypeEnum")]
	[Guid("3E09066C-0548-4EF8-B096-FAC629B637D1")]
	public enum ResidenceNumberTypeEnum
	{
		rntSpanishFiscalID,
		rntVATRegistrationNumber,
		rntPassport,
		rntFiscalIDIssuedbytheResidenceCountry,
		rntCertificateofFiscalResidence,
		rntOtherDocument,
	}
}
