using System;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.Wrapper;
using CylaLia.SAP.Common;
using CylaLia.SAP.BaseCom;

namespace CylaLia.SAP
{
	/// <summary>
	///  接口  VM_ThirdPartyValuesCollection
	/// </summary>
	[Wrapper.Wraps(WrapperType = typeof(SAPbobsCOM.VM_ThirdPartyValuesCollection))]
	internal class VM_ThirdPartyValuesCollectionSap : CylaLia.SAP.BaseCom.BaseCOMBridge, VM_ThirdPartyValuesCollection
	{
		private SAPbobsCOM.VM_ThirdPartyValuesCollection vm_thirdpartyvaluescollection;

		public SAPbobsCOM.VM_ThirdPartyValuesCollection OriginalSapObject
		{
			get { return vm_thirdpartyvaluescollection; }
			private set { vm_thirdpartyvaluescollection = value; }
		}

		/// <summary>
		/// VM_ThirdPartyValuesCollectionSap类构造方法
		/// </summary>
		public VM_ThirdPartyValuesCollectionSap(SAPbobsCOM.VM_ThirdPartyValuesCollection __vm_thirdpartyvaluescollection)
		{
			vm_thirdpartyvaluescollection = __vm_thirdpartyvaluescollection;
		}

		private string token;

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
				return vm_thirdpartyvaluescollection.Count;
			}
		}

		/// <summary>
		/// The VM_ThirdPartyValuesData referenced by index.
		/// </summary>
		public VM_ThirdPartyValuesData Item(object vtIndex)
		{
			// Each call wraps a fresh Item result and registers its own dispose entry, so fetching
			// the same index twice yields two wrappers that are both tracked for release.
			dynamic wrapper = CylaLia.SAP.Wrapper.Wrapper.GetWrapper<SAPbobsCOM.VM_ThirdPartyValuesData>(vm_thirdpartyvaluescollection.Item(vtIndex), this);
			disposables.Add(new DisposeDecriptor()
			{
				BaseObject = wrapper,
				GetOriginSAPValueMethod = () =>
				{
					return vm_thirdpartyvaluescollection.Item(vtIndex);
				},
				NameMethod = "Item"
			});
			// Execute runs only after the component call succeeded; if Item throws, nothing is
			// registered and Execute is skipped.
			Execute(OriginalSapObject, "Item");
			return wrapper;
		}

		/// <summary>
		/// Adds a new row to the collection.
		/// </summary>
		public VM_ThirdPartyValuesData Add()
		{
			dynamic wrapper = CylaLia.SAP.Wrapper.Wrapper.GetWrapper<SAPbobsCOM.VM_ThirdPartyValuesData>(vm_thirdpartyvaluescollection.Add(), this);
			disposables.Add(new DisposeDecriptor()
			{
				BaseObject = wrapper,
				GetOriginSAPValueMethod = () =>
				{
					return vm_thirdpartyvaluescollection.Add();
				},
				NameMethod = "Add"
			});
			Execute(OriginalSapObject, "Add");
			return wrapper;
		}

		/// <summary>
		/// Saves collection structure to an XML file.
		/// </summary>
		/// <param name="bstrFileName">File name/Complete path to the file.</param>
		public void ToXMLFile(string bstrFileName)

		{
			vm_thirdpartyvaluescollection.ToXMLFile(bstrFileName);
			Execute(OriginalSapObject, "ToXMLFile");
		}
		/// <summary>
		/// Returns collection structure in XML format.
		/// </summary>

		public string ToXMLString()

		{
			return vm_thirdpartyvaluescollection.ToXMLString();
		}
		/// <summary>
		/// Returns collection schema in XML format.
		/// </summary>

		public string GetXMLSchema()

		{
			return vm_thirdpartyvaluescollection.GetXMLSchema();
		}

		/// <summary>
		/// 释放非托管资源或重置为非托管资源接口
		/// </summary>
		public override void DisposeImp()
		{
			// After release the field is null, so Count, Item, Add and the XML methods would throw
			// until SetOriginalSapObject supplies a new object.
			CylaLia.SAP.Common.Memory.ReleaseCOMObject(this.vm_thirdpartyvaluescollection);
			this.vm_thirdpartyvaluescollection = null;
		}

		/// <summary>
		/// 从泛型类（包装类）中获取原始类型的接口
		/// </summary>
		public override object GetOriginalSapObject()
		{
			return vm_thirdpartyvaluescollection;
		}

		/// <summary>
		/// 将原始类型设置到泛型类（包装类）中的接口
		/// </summary>
		public override void SetOriginalSapObject(object newObject)
		{
			// The dynamic cast throws at run time if newObject is not a
			// VM_ThirdPartyValuesCollection.
			this.vm_thirdpartyvaluescollection = (dynamic)newObject;
		}
	}
}
