/*
 * Exposes a contract template's resolution unit, description, contract type and Monday and Tuesday
 * flags over the contracttemplates field held elsewhere in the partial class. Enum properties
 * convert in both directions through Wrapper.Wrapper.ConvertEnum, to SAPbobsCOM enums on set and
 * back to the wrapper's enums on get. The description string passes through unchanged.
 */
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.Wrapper;
using CylaLia.SAP.BaseCom;
using System;

namespace CylaLia.SAP
{
    partial class ContractTemplatesSap : BaseCOMBridge, BaseLayer.DI.ContractTemplates
    {
		public BoResolutionUnits ResolutionUnit
		{
			// Each read goes straight to the COM object and converts on the spot; this getter
			// keeps no copy of the value.
			get { return Wrapper.Wrapper.ConvertEnum<BoResolutionUnits>(contracttemplates.ResolutionUnit); }
            set
            {
                try
                {
                    contracttemplates.ResolutionUnit = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoResolutionUnits>(value);
                }
                catch (Exception ex)
                {
                    // A bare throw rethrows the original exception with its stack trace, so
                    // callers see the error exactly as the conversion or assignment raised it.
                    throw;
                }
            }
		}
		public string Description
		{
			get { return contracttemplates.Description; }
            set
            {
                try
                {
                    // Strings need no conversion and are assigned directly.
                    contracttemplates.Description = value;
                }
                catch (Exception ex)
                {
                    throw;
                }
            }
		}
		public BoContractTypes ContractType
		{
			get { return Wrapper.Wrapper.ConvertEnum<BoContractTypes>(contracttemplates.ContractType); }
            set
            {
                try
                {
                    // The conversion runs before the assignment, so if ConvertEnum throws, the
                    // template keeps its previous contract type.
                    contracttemplates.ContractType = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoContractTypes>(value);
                }
                catch (Exception ex)
                {
                    throw;
                }
            }
		}
		public BoYesNoEnum MondayEnabled
		{
			get { return Wrapper.Wrapper.ConvertEnum<BoYesNoEnum>(contracttemplates.MondayEnabled); }
            set
            {
                try
                {
                    contracttemplates.MondayEnabled = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value);
                }
                catch (Exception ex)
                {
                    throw;
                }
            }
		}
		public BoYesNoEnum TuesdayEnabled
		{
			get { return Wrapper.Wrapper.ConvertEnum<BoYesNoEnum>(contracttemplates.TuesdayEnabled); }
            set
            {
                try
                {
                    contracttemplates.TuesdayEnabled = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value);
                }
                catch (Exception ex)
                {
                    throw;
                }
            }
		}
	}
}
