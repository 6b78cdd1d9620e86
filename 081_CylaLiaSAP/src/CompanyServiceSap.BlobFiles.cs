/*
 * Forwards blob, licensing, metadata and rounding calls to the held companyservice object, first
 * unwrapping wrapper parameters into their SAPbobsCOM originals through OriginalSapObject. The
 * blob and rounding methods then pass OriginalSapObject and the method name to Execute, while the
 * licensing and metadata methods return the raw result directly.
 */
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;

namespace CylaLia.SAP
{
	internal partial class CompanyServiceSap : BaseCOMBridge, CompanyService
	{
		public void LoadBlobFromFile(BlobParams pIBlobParams)
		{
			// Precondition: the argument must be a BlobParamsSap, since the as-cast otherwise
			// gives null and reading OriginalSapObject throws.
			var _blobparams_pidecimaldata = (pIBlobParams as BlobParamsSap).OriginalSapObject;
			companyservice.LoadBlobFromFile(_blobparams_pidecimaldata);
			Execute(OriginalSapObject, "LoadBlobFromFile");
		}
		public void SaveBlobToFile(BlobParams pIBlobParams)
		{
			var _blobparams_pidecimaldata = (pIBlobParams as BlobParamsSap).OriginalSapObject;
			companyservice.SaveBlobToFile(_blobparams_pidecimaldata);
			Execute(OriginalSapObject, "SaveBlobToFile");
		}
		public bool IsUserLicensed(string bstrUserName, string bstrLicType)
		{
			bool _bool = companyservice.IsUserLicensed(bstrUserName, bstrLicType);
			return _bool;
		}
		public string GetServiceMetaData(ServiceTypes ServiceCode)
		{
			// The wrapper enum is converted to the SAPbobsCOM type before reaching the COM call.
			SAPbobsCOM.ServiceTypes _servicetypes_servicecode = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.ServiceTypes>(ServiceCode);
			string _string = companyservice.GetServiceMetaData(_servicetypes_servicecode);
			return _string;
		}
		public RoundedData RoundDecimal(DecimalData pIDecimalData)
		{
			SAPbobsCOM.DecimalData _pidecimaldata = (pIDecimalData as DecimalDataSap).OriginalSapObject;
			dynamic _comObject = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.RoundedData>(companyservice.RoundDecimal(_pidecimaldata), this);
			// The list entry keeps the wrapper, the method name and a lambda that repeats
			// RoundDecimal with the same input.
			disposables.Add(new DisposeDecriptor { BaseObject = _comObject, GetOriginSAPValueMethod = () => companyservice.RoundDecimal(_pidecimaldata), NameMethod = "RoundDecimal" });
		    Execute(OriginalSapObject, "RoundDecimal");
		  return _comObject;
		}
	}
}
