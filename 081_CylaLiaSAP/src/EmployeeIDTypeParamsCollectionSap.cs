/*
 * Wraps a SAPbobsCOM EmployeeIDTypeParamsCollection behind the EmployeeIDTypeParamsCollection
 * interface. Each member forwards to the held COM object. Item and Add wrap the returned element,
 * register it in the base class's disposables list, then report the method name to base.Execute.
 * DisposeImp releases the COM object, and Get/SetOriginalSapObject let the base class read or
 * replace it.
 */
using System;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Common;
using CylaLia.SAP.Wrapper;

namespace CylaLia.SAP
{
	[Wraps(WrapperType = typeof(SAPbobsCOM.EmployeeIDTypeParamsCollection))]
	internal class EmployeeIDTypeParamsCollectionSap : BaseCOMBridge, EmployeeIDTypeParamsCollection
	{
		/// <summary>
		/// Every member reads this field, and it is null after DisposeImp.
		/// </summary>
		private SAPbobsCOM.EmployeeIDTypeParamsCollection employeeidtypeparamscollection;

		private string token;

		public SAPbobsCOM.EmployeeIDTypeParamsCollection OriginalSapObject
		{
			get
			{
				return this.employeeidtypeparamscollection;
			}
			private set
			{
				this.employeeidtypeparamscollection = value;
			}
		}

		public EmployeeIDTypeParamsCollectionSap(SAPbobsCOM.EmployeeIDTypeParamsCollection __employeeidtypeparamscollection)
		{
			this.employeeidtypeparamscollection = __employeeidtypeparamscollection;
		}

		public string Token
		{
			get
			{
				return this.token;
			}
			set
			{
				this.token = value;
			}
		}

		public int Count
		{
			get
			{
				return this.employeeidtypeparamscollection.Count;
			}
		}

		public EmployeeIDTypeParams Item(object vtIndex)
		{
			dynamic obj = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.EmployeeIDTypeParams>(this.employeeidtypeparamscollection.Item(vtIndex), this);
			// The descriptor's lambda captures vtIndex, so invoking it calls Item again with the
			// same index to re-obtain the raw element.
			this.disposables.Add(new DisposeDecriptor()
			{
				BaseObject = obj,
				GetOriginSAPValueMethod = () => this.employeeidtypeparamscollection.Item(vtIndex),
				NameMethod = "Item"
			});
			base.Execute(this.OriginalSapObject, "Item");
			return obj;
		}

		public EmployeeIDTypeParams Add()
		{
            dynamic obj = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.EmployeeIDTypeParams>(this.employeeidtypeparamscollection.Add(), this);
            // The stored lambda calls Add on the collection again when invoked.
            this.disposables.Add(new DisposeDecriptor()
            {
                BaseObject = obj,
                GetOriginSAPValueMethod = () => this.employeeidtypeparamscollection.Add(),
                NameMethod = "Add"
            });
            // Execute gets the raw COM object and the method name only after the wrapper is
            // registered.
            base.Execute(this.OriginalSapObject, "Add");
            return obj;
        }

		public void ToXMLFile(string bstrFileName)
		{
			this.employeeidtypeparamscollection.ToXMLFile(bstrFileName);
			base.Execute(this.OriginalSapObject, "ToXMLFile");
		}

		public string ToXMLString()
		{
			string value;
			// Unlike ToXMLFile, this and GetXMLSchema do not call base.Execute.
			value = this.employeeidtypeparamscollection.ToXMLString();
			return value;
		}

		public string GetXMLSchema()
		{
			string xmlschema;
			xmlschema = this.employeeidtypeparamscollection.GetXMLSchema();
			return xmlschema;
		}

		public override void DisposeImp()
		{
			// The release comes before the private setter clears the field, so
			// GetOriginalSapObject then returns null.
			Memory.ReleaseCOMObject(this.OriginalSapObject);
			this.OriginalSapObject = null;
		}

		public override object GetOriginalSapObject()
		{
			object employeeidtypeparamscollection;
			employeeidtypeparamscollection = this.employeeidtypeparamscollection;
			return employeeidtypeparamscollection;
		}

		public override void SetOriginalSapObject(object newObject)
		{
			// A non-null object of another type throws InvalidCastException, while null is stored
			// as is.
			this.OriginalSapObject = (SAPbobsCOM.EmployeeIDTypeParamsCollection)newObject;
		}

		public System.Collections.IEnumerator GetEnumerator()
		{
			// Callers iterate with Count and Item instead.
			throw new System.NotSupportedException();
		}
	}
}
