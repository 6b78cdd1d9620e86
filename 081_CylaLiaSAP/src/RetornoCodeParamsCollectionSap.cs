/*
 * Wraps an SAP Business One RetornoCodeParamsCollection COM object behind the CylaLia DI
 * interface. Item and Add wrap each returned COM element through Wrapper.GetWrapper, with this
 * collection as parent. Each wrapped element is then recorded in disposables, and Execute is
 * called with the method name. DisposeImp releases the underlying COM reference.
 */
using System;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;
using CylaLia.SAP.Common;
namespace CylaLia.SAP
{
	[Wraps(WrapperType = typeof(SAPbobsCOM.RetornoCodeParamsCollection))]
	internal class RetornoCodeParamsCollectionSap : BaseCOMBridge, CylaLia.BaseLayer.DI.RetornoCodeParamsCollection
	{
		private SAPbobsCOM.RetornoCodeParamsCollection retornocodeparamscollection;

		/// <summary>
		/// Only stored and returned here; no member of this class reads it.
		/// </summary>
		private string token;

		public SAPbobsCOM.RetornoCodeParamsCollection OriginalSapObject
		{
			get
			{
                return retornocodeparamscollection;
			}
			private set
			{
                retornocodeparamscollection = value;
			}
		}

		public RetornoCodeParamsCollectionSap(SAPbobsCOM.RetornoCodeParamsCollection __retornocodeparamscollection)
		{
            retornocodeparamscollection = __retornocodeparamscollection;
		}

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

		public int Count
		{
			get
			{
				return retornocodeparamscollection.Count;
			}
		}

		public RetornoCodeParams Item(object vtIndex)
		{
            dynamic wrapper = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.RetornoCodeParams>(retornocodeparamscollection.Item(vtIndex), this);
			// The descriptor keeps a delegate that calls Item again with the same vtIndex, so the
			// COM element can be fetched again under the name "Item".
			disposables.Add(new DisposeDecriptor
			{
				BaseObject = wrapper,
				GetOriginSAPValueMethod = delegate
				{
					return retornocodeparamscollection.Item(vtIndex);
				},
				NameMethod = "Item"
			});
			Execute(OriginalSapObject, "Item");
			return wrapper;
		}

		public RetornoCodeParams Add()
		{
            dynamic wrapper = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.RetornoCodeParams>(retornocodeparamscollection.Add(), this);
			// Registered the same way as Item, with a delegate that calls Add on the collection.
			disposables.Add(new DisposeDecriptor
			{
				BaseObject = wrapper,
				GetOriginSAPValueMethod = () => retornocodeparamscollection.Add(),
				NameMethod = "Add"
			});
			Execute(OriginalSapObject, "Add");
			return wrapper;
		}

		public void ToXMLFile(string bstrFileName)
		{
            retornocodeparamscollection.ToXMLFile(bstrFileName);
			Execute(OriginalSapObject, "ToXMLFile");
		}

		public string ToXMLString()
		{
            return retornocodeparamscollection.ToXMLString();
		}

		public string GetXMLSchema()
		{
            return retornocodeparamscollection.GetXMLSchema();
		}

		public override void DisposeImp()
		{
            // Count, Item, Add and the XML methods use this field, so after it is set to null they
            // throw NullReferenceException.
            Memory.ReleaseCOMObject(OriginalSapObject);
			OriginalSapObject = null;
		}

		public override object GetOriginalSapObject()
		{
            return retornocodeparamscollection;
		}

		public override void SetOriginalSapObject(object newObject)
		{
            var sapObject = this;
			// Assigning through dynamic means an object of the wrong type fails only at run time.
			sapObject.retornocodeparamscollection = (dynamic)newObject;
		}

		public System.Collections.IEnumerator GetEnumerator()
		{
			throw new System.NotSupportedException();
		}
	}
}
