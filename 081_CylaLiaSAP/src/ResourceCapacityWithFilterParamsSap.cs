/*
 * Wraps an SAPbobsCOM ResourceCapacityWithFilterParams COM object behind the library's own
 * interface. Each property reads or writes straight through to that object, and the enum property
 * converts between the two enum types. The XML file and string loaders, and the file writer, call
 * the base Execute after the COM call, while the string and schema getters return directly. The
 * wrapper must not be used after DisposeImp, which releases the COM object and clears the
 * reference.
 */
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;
using PostSharp.Patterns.Diagnostics;
using System;
namespace CylaLia.SAP
{
	[Wraps(WrapperType = typeof(SAPbobsCOM.ResourceCapacityWithFilterParams))]
	[Log(AttributeExclude = false)]
	internal class ResourceCapacityWithFilterParamsSap : BaseCOMBridge, ResourceCapacityWithFilterParams, IDisposable, IBaseSap
	{
		/// <summary>
		/// Every forwarding member dereferences this field, so once DisposeImp has set it to null,
		/// any further access throws NullReferenceException.
		/// </summary>
		private SAPbobsCOM.ResourceCapacityWithFilterParams resourcecapacitywithfilterparams;
		public SAPbobsCOM.ResourceCapacityWithFilterParams OriginalSapObject
		{
			get
			{
				return this.resourcecapacitywithfilterparams;
			}
			private set
			{
				this.resourcecapacitywithfilterparams = value;
			}
		}
		public ResourceCapacityWithFilterParamsSap(SAPbobsCOM.ResourceCapacityWithFilterParams __resourcecapacitywithfilterparams)
		{
			this.resourcecapacitywithfilterparams = __resourcecapacitywithfilterparams;
		}
		private string token;
		/// <summary>
		/// Token lives only on the wrapper and is never passed to the COM object.
		/// </summary>
		public string Token
		{
			get
			{
				return token;
			}
			set
			{
				this.token = value;
			}
		}
		public string Code
		{
			get
			{
				return this.resourcecapacitywithfilterparams.Code;
			}
			set
			{
				this.resourcecapacitywithfilterparams.Code = value;
			}
		}
		public string Warehouse
		{
			get
			{
				return this.resourcecapacitywithfilterparams.Warehouse;
			}
			set
			{
				this.resourcecapacitywithfilterparams.Warehouse = value;
			}
		}
		public DateTime Date
		{
			get
			{
				return this.resourcecapacitywithfilterparams.Date;
			}
			set
			{
				this.resourcecapacitywithfilterparams.Date = value;
			}
		}
		/// <summary>
		/// Both directions go through ConvertEnum, so the library enum and the SAP enum must stay
		/// convertible member for member.
		/// </summary>
		public ResourceCapacityTypeEnum Type
		{
			get
			{
				return Wrapper.Wrapper.ConvertEnum<ResourceCapacityTypeEnum>(this.resourcecapacitywithfilterparams.Type);
			}
			set
			{
				this.resourcecapacitywithfilterparams.Type = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.ResourceCapacityTypeEnum>(value);
			}
		}
		public void ToXMLFile(String bstrFileName)
		{
			this.resourcecapacitywithfilterparams.ToXMLFile(bstrFileName);
			// Execute runs only after the COM method has returned, and it receives the wrapped
			// object together with the method name.
			Execute(this.OriginalSapObject, "ToXMLFile");
		}
		public String ToXMLString()
		{
			return this.resourcecapacitywithfilterparams.ToXMLString();
		}
		public String GetXMLSchema()
		{
			return this.resourcecapacitywithfilterparams.GetXMLSchema();
		}
		public void FromXMLFile(String bstrFileName)
		{
			this.resourcecapacitywithfilterparams.FromXMLFile(bstrFileName);
			Execute(this.OriginalSapObject, "FromXMLFile");
		}
		public void FromXMLString(String bstrXML)
		{
			this.resourcecapacitywithfilterparams.FromXMLString(bstrXML);
			Execute(this.OriginalSapObject, "FromXMLString");
		}
		public override void DisposeImp()
		{
			Common.Memory.ReleaseCOMObject(this.OriginalSapObject);
			this.OriginalSapObject = null;
		}
		public override object GetOriginalSapObject()
		{
			return this.resourcecapacitywithfilterparams;
		}
		public override void SetOriginalSapObject(object newObject)
		{
			// The dynamic cast means a wrong object type fails at runtime, not at compile time.
			this.resourcecapacitywithfilterparams = (dynamic)newObject;
		}
	}
}
