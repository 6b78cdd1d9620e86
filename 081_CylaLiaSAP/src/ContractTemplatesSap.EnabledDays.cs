using PostSharp.Patterns.Diagnostics;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.Wrapper;

namespace CylaLia.SAP
{
	partial class ContractTemplatesSap : CylaLia.SAP.BaseCom.BaseCOMBridge, CylaLia.BaseLayer.DI.ContractTemplates
	{
		/// <summary>
		/// Returns Yes if the Wednesday check box is selected; otherwise, No.
		/// </summary>
		public CylaLia.BaseLayer.DI.BoYesNoEnum WednesdayEnabled
		{
			// The getter reads the live value from the wrapped contracttemplates object on every
			// call; nothing is cached here, so the result always reflects the SDK object's current
			// state.
			get
			{
				// Wrapper.Wrapper.ConvertEnum maps the SDK's yes/no value onto
				// CylaLia.BaseLayer.DI.BoYesNoEnum, keeping SDK types out of the program's
				// interface.
				return Wrapper.Wrapper.ConvertEnum<CylaLia.BaseLayer.DI.BoYesNoEnum>(contracttemplates.WednesdayEnabled);
			}
			set
			{
				// Converts back to the SDK's SAPbobsCOM.BoYesNoEnum before assigning, since the
				// SDK object accepts only its own enum type and not the program's.
				contracttemplates.WednesdayEnabled = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value);
			}
		}
		/// <summary>
		/// Returns Yes if the Thursday check box is selected; otherwise, No.
		/// </summary>
		public CylaLia.BaseLayer.DI.BoYesNoEnum ThursdayEnabled
		{
			get
			{
				return Wrapper.Wrapper.ConvertEnum<CylaLia.BaseLayer.DI.BoYesNoEnum>(contracttemplates.ThursdayEnabled);
			}
			set
			{
				// Same two-way conversion as Wednesday; the remaining days follow this pattern.
				contracttemplates.ThursdayEnabled = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value);
			}
		}
		/// <summary>
		/// Returns Yes if the Friday check box is selected; otherwise, No.
		/// </summary>
		public CylaLia.BaseLayer.DI.BoYesNoEnum FridayEnabled
		{
			get
			{
				return Wrapper.Wrapper.ConvertEnum<CylaLia.BaseLayer.DI.BoYesNoEnum>(contracttemplates.FridayEnabled);
			}
			set
			{
				contracttemplates.FridayEnabled = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value);
			}
		}
		/// <summary>
		/// Returns Yes if the Saturday check box is selected; otherwise, No.
		/// </summary>
		public CylaLia.BaseLayer.DI.BoYesNoEnum SaturdayEnabled
		{
			get
			{
				return Wrapper.Wrapper.ConvertEnum<CylaLia.BaseLayer.DI.BoYesNoEnum>(contracttemplates.SaturdayEnabled);
			}
			set
			{
				contracttemplates.SaturdayEnabled = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value);
			}
		}
		/// <summary>
		/// Returns Yes if the Sunday check box is selected; otherwise, No.
		/// </summary>
		public CylaLia.BaseLayer.DI.BoYesNoEnum SundayEnabled
		{
			get
			{
				return Wrapper.Wrapper.ConvertEnum<CylaLia.BaseLayer.DI.BoYesNoEnum>(contracttemplates.SundayEnabled);
			}
			set
			{
				contracttemplates.SundayEnabled = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value);
			}
		}
	} // ContractTemplatesSap
} // CylaLia.SAP
