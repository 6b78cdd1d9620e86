/*
 * Exposes one yes/no flag per distribution rule slot, one through five, each reading and writing
 * the matching property of the chartofaccounts object. Getters convert the SAPbobsCOM value to the
 * CylaLia.BaseLayer.DI enum through Wrapper.ConvertEnum, and setters convert back, so callers only
 * see the BaseLayer type.
 */
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;
namespace CylaLia.SAP
{
	internal partial class ChartOfAccountsSap : BaseCOMBridge, ChartOfAccounts
	{
		public CylaLia.BaseLayer.DI.BoYesNoEnum DistributionRuleRelevant
		{
			get
			{
				// Nothing is cached: each read converts the current value of chartofaccounts
				// afresh.
				return CylaLia.SAP.Wrapper.Wrapper.ConvertEnum<CylaLia.BaseLayer.DI.BoYesNoEnum>(this.chartofaccounts.DistributionRuleRelevant);
			}
			set
			{
				// The type argument selects the conversion direction; both enums share the name
				// BoYesNoEnum, so each is fully qualified.
				this.chartofaccounts.DistributionRuleRelevant = CylaLia.SAP.Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value);
			}
		}

		public CylaLia.BaseLayer.DI.BoYesNoEnum DistributionRule2Relevant
		{
			get
			{
				return CylaLia.SAP.Wrapper.Wrapper.ConvertEnum<CylaLia.BaseLayer.DI.BoYesNoEnum>(this.chartofaccounts.DistributionRule2Relevant);
			}
			set
			{
				this.chartofaccounts.DistributionRule2Relevant = CylaLia.SAP.Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value);
			}
		}

		public CylaLia.BaseLayer.DI.BoYesNoEnum DistributionRule3Relevant
		{
			get
			{
				return CylaLia.SAP.Wrapper.Wrapper.ConvertEnum<CylaLia.BaseLayer.DI.BoYesNoEnum>(this.chartofaccounts.DistributionRule3Relevant);
			}
			set
			{
				this.chartofaccounts.DistributionRule3Relevant = CylaLia.SAP.Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value);
			}
		}

		public CylaLia.BaseLayer.DI.BoYesNoEnum DistributionRule4Relevant
		{
			get
			{
				return CylaLia.SAP.Wrapper.Wrapper.ConvertEnum<CylaLia.BaseLayer.DI.BoYesNoEnum>(this.chartofaccounts.DistributionRule4Relevant);
			}
			set
			{
				this.chartofaccounts.DistributionRule4Relevant = CylaLia.SAP.Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value);
			}
		}

		/// <summary>
		/// The fifth slot follows the same pattern as the first, differing only in the
		/// chartofaccounts property it touches.
		/// </summary>
		public CylaLia.BaseLayer.DI.BoYesNoEnum DistributionRule5Relevant
		{
			get
			{
				return CylaLia.SAP.Wrapper.Wrapper.ConvertEnum<CylaLia.BaseLayer.DI.BoYesNoEnum>(this.chartofaccounts.DistributionRule5Relevant);
			}
			set
			{
				this.chartofaccounts.DistributionRule5Relevant = CylaLia.SAP.Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value);
			}
		}
	}
}
