/*
 * Forwards XML import and export to the wrapped resource object; file and load methods then pass
 * the original object and the method's name to Execute, while string and schema reads return the
 * underlying result unchanged.
 */
namespace CylaLia.SAP
{


	/// <summary>
	/// Wraps SAPbobsCOM.Resource
	/// </summary>
	partial class ResourceSap: CylaLia.SAP.BaseCom.BaseCOMBridge, CylaLia.BaseLayer.DI.Resource
	{

		public void ToXMLFile(string bstrFileName)
		{

			resource.ToXMLFile(bstrFileName);
   		 	Execute(OriginalSapObject,"ToXMLFile");	
		}

		public string ToXMLString()
		{

			return resource.ToXMLString();
		}

		public string GetXMLSchema()
		{

			return resource.GetXMLSchema();
		}

		public void FromXMLFile(string bstrFileName)
		{

			resource.FromXMLFile(bstrFileName);
   		 	Execute(OriginalSapObject,"FromXMLFile");	
		}

		public void FromXMLString(string bstrXML)
		{

			resource.FromXMLString(bstrXML);
   		 	Execute(OriginalSapObject,"FromXMLString");	
		}

		public override void DisposeImp()
		{

			// Releases the COM object, then clears the reference so this wrapper no longer holds
			// the released object.
			CylaLia.SAP.Common.Memory.ReleaseCOMObject(OriginalSapObject);
			OriginalSapObject = null;
		}

	}
}
