/*
 * Wraps a SAPbobsCOM collection of tax code determination usage entries behind the
 * TaxCodeDeterminationTCDByUsages interface. Each member forwards to the COM object held in one
 * private field, which the constructor, SetOriginalSapObject and DisposeImp set. Item and Add wrap
 * the returned entry with this object as parent and log it in the inherited disposables list with
 * a way to fetch it again; Item, Add, ToXMLFile and Remove then call Execute with the method name.
 */
using System;
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(SAPbobsCOM.TaxCodeDeterminationTCDByUsages))]
    [Log]
    class TaxCodeDeterminationTCDByUsagesSap : BaseCOMBridge,TaxCodeDeterminationTCDByUsages
    {
        public SAPbobsCOM.TaxCodeDeterminationTCDByUsages OriginalSapObject { get { return taxcodedeterminationtcdbyusages; } private set { taxcodedeterminationtcdbyusages = value; } }
		
		private SAPbobsCOM.TaxCodeDeterminationTCDByUsages taxcodedeterminationtcdbyusages;
		/// <summary>
		/// Stores the reference without checking it, so a null argument fails only on the first
		/// forwarded call.
		/// </summary>
		public TaxCodeDeterminationTCDByUsagesSap(SAPbobsCOM.TaxCodeDeterminationTCDByUsages __taxcodedeterminationtcdbyusages)
		{
			taxcodedeterminationtcdbyusages=__taxcodedeterminationtcdbyusages;
		}

        public string Token { get; set; }
        public int Count { get { return taxcodedeterminationtcdbyusages.Count; } }

        public TaxCodeDeterminationTCDByUsage Item(object vtIndex)
        {

			// The descriptor's lambda reads the field when it runs, so after SetOriginalSapObject
			// the same index is fetched from the new COM object.
			dynamic result= Wrapper.Wrapper.GetWrapper<SAPbobsCOM.TaxCodeDeterminationTCDByUsage>(taxcodedeterminationtcdbyusages.Item(vtIndex), this);
            disposables.Add(new DisposeDecriptor()
            {
                BaseObject = result,
                GetOriginSAPValueMethod = () => { return taxcodedeterminationtcdbyusages.Item(vtIndex); },
                NameMethod = "Item"
            }
            );
            Execute(OriginalSapObject, "Item");
            return result;
        }

        public TaxCodeDeterminationTCDByUsage Add()
        {

            dynamic result = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.TaxCodeDeterminationTCDByUsage>(taxcodedeterminationtcdbyusages.Add(), this);
            disposables.Add(new DisposeDecriptor()
            {
                BaseObject = result,
                GetOriginSAPValueMethod = () => { return taxcodedeterminationtcdbyusages.Add(); },
                NameMethod = "Add"
            }
            );
            Execute(OriginalSapObject, "Add");
            return result;
        }
        public void ToXMLFile(string bstrFileName)
        {
            taxcodedeterminationtcdbyusages.ToXMLFile(bstrFileName);
            Execute(OriginalSapObject, "ToXMLFile");
        }
        /// <summary>
        /// Unlike ToXMLFile, the two XML readers return straight away without calling Execute.
        /// </summary>
        public string ToXMLString()
        {
            return taxcodedeterminationtcdbyusages.ToXMLString();
        }

        public string GetXMLSchema()
        {
            return taxcodedeterminationtcdbyusages.GetXMLSchema();
        }
        public void Remove(object vtIndex)
        {
            taxcodedeterminationtcdbyusages.Remove(vtIndex);
            Execute(OriginalSapObject, "Remove");
        }

        public override void DisposeImp()
        {
            CylaLia.SAP.Common.Memory.ReleaseCOMObject(OriginalSapObject);
            // Clearing the reference makes any later forwarded call, Count included, throw
            // NullReferenceException.
            OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
        {
           return taxcodedeterminationtcdbyusages;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // The dynamic conversion happens at run time, so an object of another type throws a
            // RuntimeBinderException here.
            taxcodedeterminationtcdbyusages = (dynamic)newObject;
        }

        /// <summary>
        /// Enumeration always throws, so callers walk entries with Count and Item instead.
        /// </summary>
        public System.Collections.IEnumerator GetEnumerator()
        {
            throw new System.NotSupportedException();
        }
    }
}
