using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;
namespace CylaLia.SAP
{
	internal partial class TaxExtensionSap : BaseCOMBridge, TaxExtension, System.IDisposable, IBaseSap
	{
		public CylaLia.BaseLayer.DI.BoYesNoEnum ImportOrExport
		{
			get
			{
				// Two same-named enums meet here, the CylaLia.BaseLayer.DI one this property
				// exposes and the SAPbobsCOM one on the wrapped object, so every read and write
				// goes through ConvertEnum in opposite directions.
				return global::CylaLia.SAP.Wrapper.Wrapper.ConvertEnum<global::CylaLia.BaseLayer.DI.BoYesNoEnum>(taxextension.ImportOrExport);
			}
			set
			{
				taxextension.ImportOrExport = global::CylaLia.SAP.Wrapper.Wrapper.ConvertEnum<global::SAPbobsCOM.BoYesNoEnum>(value);
			}
		}

		/// <summary>
		/// The remaining properties hand values straight to taxextension with no checks, so ranges
		/// and empty strings follow the wrapped object's own rules.
		/// </summary>
		public int MainUsage
		{
			get
			{
				return taxextension.MainUsage;
			}
			set
			{
				taxextension.MainUsage = value;
			}
		}

		public string GlobalLocationNumberS
		{
			get
			{
				return taxextension.GlobalLocationNumberS;
			}
			set
			{
				taxextension.GlobalLocationNumberS = value;
			}
		}

		public string GlobalLocationNumberB
		{
			get
			{
				return taxextension.GlobalLocationNumberB;
			}
			set
			{
				taxextension.GlobalLocationNumberB = value;
			}
		}

		public string TaxId12
		{
			get
			{
				return taxextension.TaxId12;
			}
			set
			{
				taxextension.TaxId12 = value;
			}
		}

		public string TaxId13
		{
			get
			{
				return taxextension.TaxId13;
			}
			set
			{
				taxextension.TaxId13 = value;
			}
		}
	}
}
