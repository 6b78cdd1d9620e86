/*
 * Exposes an SAP Business One DI API ResourceCapacityParams COM object through the project's
 * ResourceCapacityParams interface. Most properties read straight through to the wrapped object,
 * and the COM enums are converted to the wrapper's enums by Wrapper.ConvertEnum. The XML file and
 * string loaders and the file writer call Execute afterwards with the wrapped object and the
 * method name. The base-class hooks at the end release the COM object or replace it, so every
 * other member depends on that one field being non-null.
 */
using System;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Common;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.Wrapper;
using CylaLia.BaseLayer;

namespace CylaLia.SAP
{
	/// <summary>
	/// Names the COM type that this class stands in for.
	/// </summary>
	[Wraps(WrapperType = typeof(global::SAPbobsCOM.ResourceCapacityParams))]
	internal class ResourceCapacityParamsSap : BaseCOMBridge, ResourceCapacityParams, IDisposable, IBaseSap
	{
		/// <summary>
		/// Reads and writes the same field as resourcecapacityparams; the private setter exists so
		/// that DisposeImp can clear the field.
		/// </summary>
		public global::SAPbobsCOM.ResourceCapacityParams OriginalSapObject
		{
			get
			{
				return resourcecapacityparams;
			}
			private set
			{
				resourcecapacityparams = value;
			}
		}

		/// <summary>
		/// The only reference to the COM object, and every property goes through it. After
		/// DisposeImp it is null, so any later property or method call throws a
		/// NullReferenceException.
		/// </summary>
		private global::SAPbobsCOM.ResourceCapacityParams resourcecapacityparams;

		/// <summary>
		/// Stores the object as given, with no null check.
		/// </summary>
		public ResourceCapacityParamsSap(global::SAPbobsCOM.ResourceCapacityParams __resourcecapacityparams)
		{
			resourcecapacityparams = __resourcecapacityparams;
		}

		/// <summary>
		/// Kept only on the wrapper and never passed to the COM object.
		/// </summary>
		string token;

		public string Token
		{
			get
			{
				return token;
			}
			set
			{
				token = value;
			}
		}

		/// <summary>
		/// ID is the only property with a setter, and the setter writes straight to the COM object.
		/// </summary>
		public int ID
		{
			get
			{
				return resourcecapacityparams.ID;
			}
			set
			{
				resourcecapacityparams.ID = value;
			}
		}

		public string Code
		{
			get
			{
				return resourcecapacityparams.Code;
			}
		}

		public string Warehouse
		{
			get
			{
				return resourcecapacityparams.Warehouse;
			}
		}

		public DateTime Date
		{
			get
			{
				return resourcecapacityparams.Date;
			}
		}

		/// <summary>
		/// Converted by Wrapper.ConvertEnum rather than cast, and the other enum properties below
		/// do the same.
		/// </summary>
		public ResourceCapacityTypeEnum Type
		{
			get
			{
				return Wrapper.Wrapper.ConvertEnum<ResourceCapacityTypeEnum>(resourcecapacityparams.Type);
			}
		}

		public double Capacity
		{
			get
			{
				return resourcecapacityparams.Capacity;
			}
		}

		public ResourceCapacitySourceTypeEnum SourceType
		{
			get
			{
				return Wrapper.Wrapper.ConvertEnum<ResourceCapacitySourceTypeEnum>(resourcecapacityparams.SourceType);
			}
		}

		public int SourceEntry
		{
			get
			{
				return resourcecapacityparams.SourceEntry;
			}
		}

		public int SourceLineNum
		{
			get
			{
				return resourcecapacityparams.SourceLineNum;
			}
		}

		public ResourceCapacityBaseTypeEnum BaseType
		{
			get
			{
				return Wrapper.Wrapper.ConvertEnum<ResourceCapacityBaseTypeEnum>(resourcecapacityparams.BaseType);
			}
		}

		public int BaseEntry
		{
			get
			{
				return resourcecapacityparams.BaseEntry;
			}
		}

		public int BaseLineNum
		{
			get
			{
				return resourcecapacityparams.BaseLineNum;
			}
		}

		public ResourceCapacityActionEnum Action
		{
			get
			{
				return Wrapper.Wrapper.ConvertEnum<ResourceCapacityActionEnum>(resourcecapacityparams.Action);
			}
		}

		public ResourceCapacityOwningTypeEnum OwningType
		{
			get
			{
				return Wrapper.Wrapper.ConvertEnum<ResourceCapacityOwningTypeEnum>(resourcecapacityparams.OwningType);
			}
		}

		public int OwningEntry
		{
			get
			{
				return resourcecapacityparams.OwningEntry;
			}
		}

		public int OwningLineNum
		{
			get
			{
				return resourcecapacityparams.OwningLineNum;
			}
		}

		public ResourceCapacityRevertedTypeEnum RevertedType
		{
			get
			{
				return Wrapper.Wrapper.ConvertEnum<ResourceCapacityRevertedTypeEnum>(resourcecapacityparams.RevertedType);
			}
		}

		public int RevertedEntry
		{
			get
			{
				return resourcecapacityparams.RevertedEntry;
			}
		}

		public int RevertedLineNum
		{
			get
			{
				return resourcecapacityparams.RevertedLineNum;
			}
		}

		public ResourceCapacityMemoSourceEnum MemoSource
		{
			get
			{
				return Wrapper.Wrapper.ConvertEnum<ResourceCapacityMemoSourceEnum>(resourcecapacityparams.MemoSource);
			}
		}

		public string Memo
		{
			get
			{
				return resourcecapacityparams.Memo;
			}
		}

		public double SingleRunCapacity
		{
			get
			{
				return resourcecapacityparams.SingleRunCapacity;
			}
		}

		/// <summary>
		/// Uses the same wrapper enum as MemoSource.
		/// </summary>
		public ResourceCapacityMemoSourceEnum SingleRunMemoSource
		{
			get
			{
				return Wrapper.Wrapper.ConvertEnum<ResourceCapacityMemoSourceEnum>(resourcecapacityparams.SingleRunMemoSource);
			}
		}

		public string SingleRunMemo
		{
			get
			{
				return resourcecapacityparams.SingleRunMemo;
			}
		}

		/// <summary>
		/// The COM call runs first, then Execute is passed the original object and this method's
		/// name. ToXMLString and GetXMLSchema return their result without calling Execute.
		/// </summary>
		public void ToXMLFile(string bstrFileName)
		{
			resourcecapacityparams.ToXMLFile(bstrFileName);
			Execute(OriginalSapObject, "ToXMLFile");
		}

		public string ToXMLString()
		{
			var data = resourcecapacityparams.ToXMLString();
			return data;
		}

		public string GetXMLSchema()
		{
			var data = resourcecapacityparams.GetXMLSchema();
			return data;
		}

		public void FromXMLFile(string bstrFileName)
		{
			resourcecapacityparams.FromXMLFile(bstrFileName);
			Execute(OriginalSapObject, "FromXMLFile");
		}

		public void FromXMLString(string bstrXML)
		{
			resourcecapacityparams.FromXMLString(bstrXML);
			Execute(OriginalSapObject, "FromXMLString");
		}

		public override void DisposeImp()
		{
			// Releases the COM object before nulling the reference, because once the field is null
			// nothing is left to release.
			Common.Memory.ReleaseCOMObject(OriginalSapObject);
			OriginalSapObject = null;
		}

		public override object GetOriginalSapObject()
		{
			var result = resourcecapacityparams;
			return result;
		}

		public override void SetOriginalSapObject(object newObject)
		{
			// The dynamic conversion is checked at run time. Null is accepted, and an object of
			// another type throws a RuntimeBinderException.
			resourcecapacityparams = (dynamic)newObject;
		}
	}
}
