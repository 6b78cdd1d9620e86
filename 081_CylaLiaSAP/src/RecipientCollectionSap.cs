/*
 * Wraps an SAP DI RecipientCollection COM object and forwards each call to it. Item and Add wrap
 * the returned Recipient, register it in the inherited disposables list together with a delegate
 * that fetches it again from the collection, then pass the method name to Execute. DisposeImp
 * releases the COM object.
 */
using System;

namespace CylaLia.SAP
{
	[CylaLia.SAP.Wrapper.Wraps(WrapperType = typeof(SAPbobsCOM.RecipientCollection))]
	internal class RecipientCollectionSap : BaseCom.BaseCOMBridge, CylaLia.BaseLayer.DI.RecipientCollection, System.IDisposable, CylaLia.BaseLayer.IBaseSap
	{
		public SAPbobsCOM.RecipientCollection OriginalSapObject
		{
			get
			{
				return this.recipientcollection;
			}
			private set
			{
				this.recipientcollection = value;
			}
		}

		public RecipientCollectionSap(SAPbobsCOM.RecipientCollection __recipientcollection)
		{
			this.recipientcollection = __recipientcollection;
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
				return this.recipientcollection.Count;
			}
		}

		/// <summary>
		/// The dynamic result of GetWrapper is returned as the interface type, with this collection
		/// as its parent. The delegate reads the same vtIndex again, so the disposables entry can
		/// fetch the underlying COM recipient later.
		/// </summary>
		public CylaLia.BaseLayer.DI.Recipient Item(object vtIndex)
		{
			dynamic recipient = CylaLia.SAP.Wrapper.Wrapper.GetWrapper<SAPbobsCOM.Recipient>(this.recipientcollection.Item(vtIndex), this);

			disposables.Add(new BaseCom.DisposeDecriptor { BaseObject = recipient, GetOriginSAPValueMethod = delegate
			{
				return this.recipientcollection.Item(vtIndex);
			}
			, NameMethod = "Item" });
			Execute(this.OriginalSapObject, "Item");
			return recipient;
		}

		public CylaLia.BaseLayer.DI.Recipient Add()
		{
			dynamic recipient = CylaLia.SAP.Wrapper.Wrapper.GetWrapper<SAPbobsCOM.Recipient>(this.recipientcollection.Add(), this);

			disposables.Add(new BaseCom.DisposeDecriptor { BaseObject = recipient, GetOriginSAPValueMethod = delegate
			{
				return this.recipientcollection.Add();
			}
			, NameMethod = "Add" });
			Execute(this.OriginalSapObject, "Add");
			return recipient;
		}

		public void ToXMLFile(string bstrFileName)
		{
			this.recipientcollection.ToXMLFile(bstrFileName);
			Execute(this.OriginalSapObject, "ToXMLFile");
		}

		public string ToXMLString()
		{
			string xml;

			xml = this.recipientcollection.ToXMLString();
			return xml;
		}

		public string GetXMLSchema()
		{
			string schema;

			schema = this.recipientcollection.GetXMLSchema();
			return schema;
		}

		/// <summary>
		/// After release the field is null, so Count, Item, Add and the XML methods would throw
		/// until SetOriginalSapObject supplies a new object.
		/// </summary>
		public override void DisposeImp()
		{
			CylaLia.SAP.Common.Memory.ReleaseCOMObject(this.OriginalSapObject);
			this.OriginalSapObject = null;
		}

		public override object GetOriginalSapObject()
		{
			object originalObject;

			originalObject = this.recipientcollection;
			return originalObject;
		}

		/// <summary>
		/// The dynamic conversion is checked only at run time, so an argument that is not a
		/// RecipientCollection throws here.
		/// </summary>
		public override void SetOriginalSapObject(object newObject)
		{
			this.recipientcollection = (dynamic)newObject;
		}

		private SAPbobsCOM.RecipientCollection recipientcollection;
		private string token;

		/// <summary>
		/// Enumeration is not supported, so a foreach over this object throws
		/// NotSupportedException.
		/// </summary>
		public System.Collections.IEnumerator GetEnumerator()
		{
			throw new System.NotSupportedException();
		}
	}
}
