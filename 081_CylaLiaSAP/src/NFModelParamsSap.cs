/*
 * Wraps an SAPbobsCOM.NFModelParams COM object and forwards properties and XML calls to it.
 * AbsEntry is the only writable property. FromXMLFile, FromXMLString and ToXMLFile pass the
 * wrapped object to the inherited Execute after the COM call, while ToXMLString and GetXMLSchema
 * return the COM result directly.
 */
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;
using CylaLia.SAP.Common;
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;


namespace CylaLia.SAP
{

	[Wraps(WrapperType = typeof(SAPbobsCOM.NFModelParams))]

	internal class NFModelParamsSap : BaseCOMBridge, NFModelParams, System.IDisposable, IBaseSap 
	{
		private SAPbobsCOM.NFModelParams nfmodelparams;

		public SAPbobsCOM.NFModelParams OriginalSapObject {
			get { return nfmodelparams; }
			private set { nfmodelparams = value; }
		}

		public NFModelParamsSap(SAPbobsCOM.NFModelParams __nfmodelparams)
		{
			this.nfmodelparams = __nfmodelparams;
		}

		/// <summary>
		/// Kept only in this wrapper and never passed to the COM object.
		/// </summary>
		private string token;
		public string Token {
			get { return token; }
			set { token = value; }
		}

		public string AbsEntry {
			get { return nfmodelparams.AbsEntry; }
			set { nfmodelparams.AbsEntry = value; }
		}

		public string NFMName {
			get { return nfmodelparams.NFMName; }
		}

		public string NFMDescription {
			get { return nfmodelparams.NFMDescription; }
		}

		public string NFMCode {
			get { return nfmodelparams.NFMCode; }
		}


		public void ToXMLFile(string bstrFileName)
		{
			nfmodelparams.ToXMLFile(bstrFileName);
			// Runs after the COM call, so Execute receives the object once the file has been
			// written.
			Execute(OriginalSapObject, "ToXMLFile");
		}
		
		public string ToXMLString()
		{
			string returnValue = nfmodelparams.ToXMLString();
			return returnValue;
		}
		
		public string GetXMLSchema()
		{
			string returnValue = nfmodelparams.GetXMLSchema();
			return returnValue;
		}
		
		public void FromXMLFile(string bstrFileName)
		{
			nfmodelparams.FromXMLFile(bstrFileName);
			Execute(OriginalSapObject, "FromXMLFile");
		}
		
		public void FromXMLString(string bstrXML)
		{
			nfmodelparams.FromXMLString(bstrXML);
			Execute(OriginalSapObject, "FromXMLString");
		}
		
		#region IDisposable Support
		public override void DisposeImp()
		{
			// Releases the COM reference and clears the field, so the wrapper cannot be used
			// afterwards.
			Common.Memory.ReleaseCOMObject(OriginalSapObject);
			OriginalSapObject = null;
		}
		
		public override object GetOriginalSapObject()
		{
			return nfmodelparams;
		}
		
		public override void SetOriginalSapObject(object newObject)
		{
			// The dynamic cast converts at run time, so an object of another type fails here
			// rather than at compile time.
			nfmodelparams = (dynamic)newObject;
		}
		#endregion
		
	}
}
