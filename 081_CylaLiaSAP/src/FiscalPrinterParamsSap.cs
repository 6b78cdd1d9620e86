/*
 * Adapts an SAPbobsCOM FiscalPrinterParams COM object to the CylaLia FiscalPrinterParams interface
 * by forwarding the equipment number and XML calls to the wrapped object, which DisposeImp
 * releases.
 */
using System;
using CylaLia.SAP.Wrapper;
using CylaLia.BaseLayer.DI;
using SAPbobsCOM;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Common;
namespace CylaLia.SAP
{
	[Wraps(WrapperType = typeof(SAPbobsCOM.FiscalPrinterParams))]
	internal class FiscalPrinterParamsSap : BaseCOMBridge, CylaLia.BaseLayer.DI.FiscalPrinterParams
	{

		SAPbobsCOM.FiscalPrinterParams fiscalprinterparams;
		public SAPbobsCOM.FiscalPrinterParams OriginalSapObject { get { return fiscalprinterparams; } private set { fiscalprinterparams = value; } }
		public FiscalPrinterParamsSap(SAPbobsCOM.FiscalPrinterParams __fiscalprinterparams)
		{
			fiscalprinterparams = __fiscalprinterparams;
		}
		/// <summary>
		/// Held only in this wrapper and never passed to the COM object.
		/// </summary>
		string token;
		public string Token {
			get { return token; }
			set { token = value;  }
		}
		public string EquipmentNo {
			get {
			return fiscalprinterparams.EquipmentNo;
			}
			set {
			fiscalprinterparams.EquipmentNo = value;
			}
		}
		public void ToXMLFile (string bstrFileName)
		{
			fiscalprinterparams.ToXMLFile(bstrFileName);
			// Runs after the COM call and passes in the same wrapped object; the read-only
			// ToXMLString and GetXMLSchema skip this step.
			Execute(OriginalSapObject,"ToXMLFile");
		}
		public string ToXMLString ()
		{
			var returnValue = fiscalprinterparams.ToXMLString();
			return returnValue;
		}
		public string GetXMLSchema ()
		{
			var returnValue = fiscalprinterparams.GetXMLSchema();
			return returnValue;
		}
		public void FromXMLFile (string bstrFileName)
		{
			fiscalprinterparams.FromXMLFile(bstrFileName);
			Execute(OriginalSapObject,"FromXMLFile");
		}
		public void FromXMLString (string bstrXML)
		{
			fiscalprinterparams.FromXMLString(bstrXML);
			Execute(OriginalSapObject,"FromXMLString");
		}
		public override void DisposeImp() {
			Common.Memory.ReleaseCOMObject(OriginalSapObject);
			// Once this runs, every forwarding member dereferences null and throws
			// NullReferenceException.
			OriginalSapObject = null;
		}

		public override object GetOriginalSapObject()
		{
			var returnobj = fiscalprinterparams;
			return returnobj;
		}

		public override void SetOriginalSapObject(object newObject)
		{
			// The dynamic cast checks the type only at run time, so an object of the wrong type
			// fails here.
			fiscalprinterparams = (dynamic)newObject;
		}
	}
}
