/*
 * Wraps an SAP Business One DI API stage type collection behind the PMC_StageTypeCollection
 * interface. Item and Add wrap each SAP data object they get through Wrapper.GetWrapper, with this
 * collection as parent. They record it in the inherited disposables list, then call Execute with
 * the member name. The XML methods pass straight through. DisposeImp releases the COM object held
 * in the one shared field.
 */
using System;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.Common;

namespace CylaLia.SAP
{
	[Wraps(WrapperType = typeof(SAPbobsCOM.PMC_StageTypeCollection))]
	class PMC_StageTypeCollectionSap : BaseCOMBridge, PMC_StageTypeCollection
	{
		/// <summary>
		/// The only state; OriginalSapObject, GetOriginalSapObject and SetOriginalSapObject all
		/// read or replace this field.
		/// </summary>
		SAPbobsCOM.PMC_StageTypeCollection pmc_stagetypecollection;

		public SAPbobsCOM.PMC_StageTypeCollection OriginalSapObject
		{
			get { return pmc_stagetypecollection; }
			private set { pmc_stagetypecollection = value; }
		}

		public PMC_StageTypeCollectionSap(SAPbobsCOM.PMC_StageTypeCollection __pmc_stagetypecollection)
		{
			pmc_stagetypecollection = __pmc_stagetypecollection;
		}

		public string Token { get; set; }

		public int Count
		{
			get
			{
				return pmc_stagetypecollection.Count;
			}
		}

		public PMC_StageTypeData Item(object vtIndex)
		{
			object result = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.PMC_StageTypeData>(pmc_stagetypecollection.Item(vtIndex), this);
			// The descriptor pairs the wrapper with a delegate that calls Item again with the same
			// vtIndex, plus the member name.
			var result_descriptor = new DisposeDecriptor
			{
				BaseObject = result,
				GetOriginSAPValueMethod = () => pmc_stagetypecollection.Item(vtIndex),
				NameMethod = nameof(pmc_stagetypecollection.Item)
			};
		
			disposables.Add(result_descriptor);
			// Execute runs only after the wrapper is registered, and receives the raw SAP object
			// rather than the wrapper.
			Execute(OriginalSapObject, nameof(pmc_stagetypecollection.Item));
			return (PMC_StageTypeData)result;
		}

		public PMC_StageTypeData Add()
		{
			object result = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.PMC_StageTypeData>(pmc_stagetypecollection.Add(), this);
			var result_descriptor = new DisposeDecriptor
			{
				BaseObject = result,
				GetOriginSAPValueMethod = () => pmc_stagetypecollection.Add(),
				NameMethod = nameof(pmc_stagetypecollection.Add)
			};
		
			disposables.Add(result_descriptor);
			Execute(OriginalSapObject, nameof(pmc_stagetypecollection.Add));
			return (PMC_StageTypeData)result;
		}

		public void ToXMLFile(string bstrFileName)
		{
			pmc_stagetypecollection.ToXMLFile(bstrFileName);
			Execute(OriginalSapObject, nameof(pmc_stagetypecollection.ToXMLFile));
		}

		public string ToXMLString()
		{
			// ToXMLString and GetXMLSchema return the SAP result without calling Execute, unlike
			// ToXMLFile.
			string result = pmc_stagetypecollection.ToXMLString();
			return result;
		}

		public string GetXMLSchema()
		{
			string result = pmc_stagetypecollection.GetXMLSchema();
			return result;
		}

		public override void DisposeImp()
		{
			// The object is released while the field still holds it, then the field is cleared.
			Memory.ReleaseCOMObject(OriginalSapObject);
			OriginalSapObject = null;
		}

		public override object GetOriginalSapObject()
		{
			object result = pmc_stagetypecollection;
			return result;
		}

		public override void SetOriginalSapObject(object newObject)
		{
			// The cast accepts null but throws InvalidCastException for any other type.
			pmc_stagetypecollection = (SAPbobsCOM.PMC_StageTypeCollection)newObject;
		}

		public System.Collections.IEnumerator GetEnumerator()
		{
			throw new System.NotSupportedException();
		}
	}
}
