/*
 * Translates between a shared module enum and two sets of licence module strings, one prefixed CT_
 * and one suffixed _MSS.
 */
using CylaLia.License.Client;
using System;
using System.Xml.Serialization;

namespace CylaLia.License.Data.Tools
{
	public class LicenseTools
	{
		public static string GetPFLicenceString(PFAndSapCommonModules commonType)
		{
			// Any value outside the five listed modules, including None, maps to "".
			switch (commonType)
			{
				case PFAndSapCommonModules.Professional:
					return "CT_Professional";
				case PFAndSapCommonModules.LimitedCrm:
					return "CT_LimitedCrm";
				case PFAndSapCommonModules.LimitedLogistics:
					return "CT_LimitedLogistics";
				case PFAndSapCommonModules.LimitedFinancial:
					return "CT_LimitedFinancial";
				case PFAndSapCommonModules.IndirectAccess:
					return "CT_IndirectAccess";
				default:
					return "";
			}
		}
		/// <summary>
		/// Covers the same five modules as GetPFLicenceString, so a module can pass from one string
		/// set to the other through the enum.
		/// </summary>
		public static string GetSAPLicenceString(PFAndSapCommonModules commonType)
		{
			switch (commonType)
			{
				case PFAndSapCommonModules.Professional:
					return "PROFESSIONAL_MSS";
				case PFAndSapCommonModules.LimitedCrm:
					return "CRM-LTD_MSS";
				case PFAndSapCommonModules.LimitedLogistics:
					return "LOGISTICS-LTD_MSS";
				case PFAndSapCommonModules.LimitedFinancial:
					return "FINANCIALS-LTD_MSS";
				case PFAndSapCommonModules.IndirectAccess:
					return "INDIRECT_MSS";
				default:
					return "";
			}
		}

		/// <summary>
		/// Reverses only the CT_ strings: for each of the five modules,
		/// GetCommonType(GetPFLicenceString(m)) returns m. Matching is case-sensitive, and any
		/// other text, "" or null falls to None. The _MSS strings have no reverse here.
		/// </summary>
		public static PFAndSapCommonModules GetCommonType(String pfLicenceModUid)
		{
			switch(pfLicenceModUid)
			{
				case "CT_Professional":
					return PFAndSapCommonModules.Professional;
				case "CT_IndirectAccess":
					return PFAndSapCommonModules.IndirectAccess;
				case "CT_LimitedLogistics":
					return PFAndSapCommonModules.LimitedLogistics;
				case "CT_LimitedFinancial":
					return PFAndSapCommonModules.LimitedFinancial;
				case "CT_LimitedCrm":
					return PFAndSapCommonModules.LimitedCrm;
				default:
					return PFAndSapCommonModules.None;
			}
		}
	}
}
