/*
 * Wraps a SAPbobsCOM.UnitOfMeasurementParams COM object and forwards its two properties and XML
 * import and export methods to it. After the file export and both imports it calls the base
 * class's Execute with the wrapped object and the method name. DisposeImp releases the COM object.
 */
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Common;
using CylaLia.SAP.Wrapper;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.SAP
{
	[Wraps(WrapperType = typeof(SAPbobsCOM.UnitOfMeasurementParams))]
	internal class UnitOfMeasurementParamsSap: BaseCOMBridge, UnitOfMeasurementParams, System.IDisposable, IBaseSap
	{
		/// <summary>
		/// Every member reads and writes through this field, so once DisposeImp nulls it, any
		/// further property or method call throws NullReferenceException.
		/// </summary>
		private SAPbobsCOM.UnitOfMeasurementParams unitofmeasurementparams;
		private string token;
		
		public SAPbobsCOM.UnitOfMeasurementParams OriginalSapObject
		{
			get
			{
				return unitofmeasurementparams;
			}
			private set
			{
				unitofmeasurementparams = value;
			}
		}
		
		#region Initialization
		
		public UnitOfMeasurementParamsSap(SAPbobsCOM.UnitOfMeasurementParams __unitofmeasurementparams)
		{
			unitofmeasurementparams = __unitofmeasurementparams;
		}
		
		/// <summary>
		/// Only stored and returned here; nothing in this class reads it.
		/// </summary>
		public string Token
		{
			set
			{
				token = value;
			}
			get
			{
				return token;
			}
		}
		#endregion
		public int AbsEntry
		{
			set
			{
				unitofmeasurementparams.AbsEntry = value;
			}
			get
			{
				return unitofmeasurementparams.AbsEntry;
			}
		}
		
		public string Code
		{
			set
			{
				unitofmeasurementparams.Code = value;
			}
			get
			{
				return unitofmeasurementparams.Code;
			}
		}
		
		public void ToXMLFile(string bstrFileName)
		{
			unitofmeasurementparams.ToXMLFile(bstrFileName);
			// Runs only after the COM call returns without throwing. ToXMLString and GetXMLSchema
			// do not call Execute.
			Execute(OriginalSapObject, "ToXMLFile");
		}
		
		public string ToXMLString()
		{
			string rtn;
			rtn = unitofmeasurementparams.ToXMLString();
			return rtn;
		}
		
		public string GetXMLSchema()
		{
			string rtn;
			rtn = unitofmeasurementparams.GetXMLSchema();
			return rtn;
		}
		
		public void FromXMLFile(string bstrFileName)
		{
			unitofmeasurementparams.FromXMLFile(bstrFileName);
			Execute(OriginalSapObject, "FromXMLFile");
		}
		
		public void FromXMLString(string bstrXML)
		{
			unitofmeasurementparams.FromXMLString(bstrXML);
			Execute(OriginalSapObject, "FromXMLString");
		}
		
		public override void DisposeImp()
		{
			Memory.ReleaseCOMObject(OriginalSapObject);
			// Uses the private setter, so the released COM object cannot be reached again through
			// this wrapper.
			OriginalSapObject = null;
		}
		
		public override object GetOriginalSapObject()
		{
			return unitofmeasurementparams;
		}
		
		public override void SetOriginalSapObject(object newObject)
		{
			// The cast throws InvalidCastException for any other type, while null is accepted.
			unitofmeasurementparams = (SAPbobsCOM.UnitOfMeasurementParams) newObject;
		}
	}
}
