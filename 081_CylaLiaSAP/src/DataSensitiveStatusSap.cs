/*
 * Adapts a SAPbobsCOM DataSensitiveStatus COM object to the BaseLayer DataSensitiveStatus
 * interface by forwarding each call to the wrapped object. After the COM call returns, ToXMLFile,
 * FromXMLFile and FromXMLString pass the wrapped object and their own name to the inherited
 * Execute.
 */
using System;
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;

namespace CylaLia.SAP
{
	[Wraps(WrapperType = typeof(SAPbobsCOM.DataSensitiveStatus))]
	internal class DataSensitiveStatusSap : BaseCOMBridge, CylaLia.BaseLayer.DI.DataSensitiveStatus
	{
		private SAPbobsCOM.DataSensitiveStatus datasensitivestatus;
		public SAPbobsCOM.DataSensitiveStatus OriginalSapObject
		{
			get => datasensitivestatus;
			private set => datasensitivestatus = value;
		}

		public DataSensitiveStatusSap(SAPbobsCOM.DataSensitiveStatus __datasensitivestatus)
		{
			OriginalSapObject = __datasensitivestatus;
		}

		private string token = default(string);
		/// <summary>
		/// Token is kept only in this wrapper; no member here passes it to the COM object.
		/// </summary>
		public string Token
		{
			get => token;
			set => token = value;
		}

		public DataSensitiveStatusEnum DataSensitiveStatus
		{
			// Read from the COM object on every access, so it follows the wrapped object's current
			// state.
			get => Wrapper.Wrapper.ConvertEnum<DataSensitiveStatusEnum>(datasensitivestatus.DataSensitiveStatus);
		}

		public void ToXMLFile(string bstrFileName)
		{
			datasensitivestatus.ToXMLFile(bstrFileName);
			Execute(OriginalSapObject,nameof(ToXMLFile));
		}

		public string ToXMLString()
		{
			var returnValue = datasensitivestatus.ToXMLString();
			return returnValue;
		}

		public string GetXMLSchema()
		{
			var returnValue = datasensitivestatus.GetXMLSchema();
			return returnValue;
		}

		public void FromXMLFile(string bstrFileName)
		{
			datasensitivestatus.FromXMLFile(bstrFileName);
			Execute(OriginalSapObject,nameof(FromXMLFile));
		}

		public void FromXMLString(string bstrXML)
		{
			datasensitivestatus.FromXMLString(bstrXML);
			Execute(OriginalSapObject,nameof(FromXMLString));
		}

		public override void DisposeImp()
		{
			// Once this runs, the field is null, so any forwarding member called afterwards throws
			// NullReferenceException.
			CylaLia.SAP.Common.Memory.ReleaseCOMObject(OriginalSapObject);
			OriginalSapObject = null;
		}

		public override object GetOriginalSapObject()
		{
			return datasensitivestatus;
		}

		public override void SetOriginalSapObject(object newObject)
		{
			// The dynamic cast defers the type check to run time, so an incompatible object fails
			// here when assigned.
			datasensitivestatus = (dynamic)newObject;
		}
	}
}
