/*
 * Wraps a SAP Business One COM unit-of-measurement group object and forwards each property and XML
 * call to it. The group definitions collection is wrapped on first access and registered in the
 * inherited disposables list. File and string XML loads and file exports then pass the raw object
 * and the method name to the inherited Execute. Disposal releases the COM object through the
 * shared memory helper.
 */
using System;
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Common;
using CylaLia.SAP.Wrapper;
using PostSharp.Patterns.Diagnostics;
namespace CylaLia.SAP
{
	[Wraps(WrapperType = typeof(SAPbobsCOM.UnitOfMeasurementGroup))]
	internal class UnitOfMeasurementGroupSap : BaseCOMBridge, UnitOfMeasurementGroup, IDisposable, IBaseSap
	{
		/// <summary>
		/// Every forwarding member dereferences this field, so after DisposeImp nulls it, any
		/// further property or method call throws NullReferenceException.
		/// </summary>
		private SAPbobsCOM.UnitOfMeasurementGroup unitofmeasurementgroup;
		/// <summary>
		/// This holds Token and only Token; it is never passed to the COM object.
		/// </summary>
		private string sce;
		private UoMGroupDefinitionCollection groupdefinitions;
		public SAPbobsCOM.UnitOfMeasurementGroup OriginalSapObject
		{
			get
			{
				return unitofmeasurementgroup;
			}
			private set
			{
				unitofmeasurementgroup = value;
			}
		}
		public UnitOfMeasurementGroupSap(SAPbobsCOM.UnitOfMeasurementGroup __unitofmeasurementgroup)
		{
			unitofmeasurementgroup = __unitofmeasurementgroup;
		}
		public string Token
		{
			get
			{
				return sce;
			}
			set
			{
				sce = value;
			}
		}
		public int AbsEntry
		{
			get
			{
				return unitofmeasurementgroup.AbsEntry;
			}
		}
		public string Code
		{
			get
			{
				return unitofmeasurementgroup.Code;
			}
			set
			{
				unitofmeasurementgroup.Code = value;
			}
		}
		public string Name
		{
			get
			{
				return unitofmeasurementgroup.Name;
			}
			set
			{
				unitofmeasurementgroup.Name = value;
			}
		}
		public int BaseUoM
		{
			get
			{
				return unitofmeasurementgroup.BaseUoM;
			}
			set
			{
				unitofmeasurementgroup.BaseUoM = value;
			}
		}
		public UoMGroupDefinitionCollection GroupDefinitions
		{
			get
			{
				if (groupdefinitions == null)
				{
					// The null check means the wrapper and its disposal descriptor are created
					// once, and later reads return the cached wrapper.
					this.groupdefinitions = CylaLia.SAP.Wrapper.Wrapper.GetWrapper<SAPbobsCOM.UoMGroupDefinitionCollection>(unitofmeasurementgroup.GroupDefinitions, this);
					// The descriptor's delegate re-reads the collection from whatever COM object
					// the field holds when the delegate runs.
					disposables.Add(new DisposeDecriptor { BaseObject = groupdefinitions, GetOriginSAPValueMethod = () => unitofmeasurementgroup.GroupDefinitions, NameProperty = "GroupDefinitions" });
				}
				return groupdefinitions;
			}
		}
		public void ToXMLFile(string bstrFileName)
		{
			unitofmeasurementgroup.ToXMLFile(bstrFileName);
			// ToXMLString and GetXMLSchema skip this step.
			Execute(OriginalSapObject, "ToXMLFile");
		}
		public string ToXMLString()
		{
			return unitofmeasurementgroup.ToXMLString();
		}
		public string GetXMLSchema()
		{
			return unitofmeasurementgroup.GetXMLSchema();
		}
		public void FromXMLFile(string bstrFileName)
		{
			unitofmeasurementgroup.FromXMLFile(bstrFileName);
			Execute(OriginalSapObject, "FromXMLFile");
		}
		public void FromXMLString(string bstrXML)
		{
			unitofmeasurementgroup.FromXMLString(bstrXML);
			Execute(OriginalSapObject, "FromXMLString");
		}
		public override void DisposeImp()
		{
			CylaLia.SAP.Common.Memory.ReleaseCOMObject(OriginalSapObject);
			OriginalSapObject = null;
		}
		public override object GetOriginalSapObject()
		{
			return unitofmeasurementgroup;
		}
		public override void SetOriginalSapObject(object newObject)
		{
			// The dynamic cast is checked at run time, so an argument that is not a
			// unit-of-measurement group throws here.
			this.unitofmeasurementgroup = (dynamic)newObject;
		}
	}
}
