/*
 * Wraps an SAP DI API TaxCodeDeterminationsParams COM collection behind the CylaLia
 * TaxCodeDeterminationsParams interface, passing Count, Item, Add and the XML calls straight to
 * the held COM object. Item and Add wrap each returned child with this bridge as parent, record it
 * in disposables, then call Execute with the method name. DisposeImp releases the COM object, and
 * GetOriginalSapObject and SetOriginalSapObject let the base class read or replace it.
 */
using System;

using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Common;
using CylaLia.SAP.Wrapper;

using SAPbobsCOM;

namespace CylaLia.SAP

{
    [Wrapper.Wraps(WrapperType = typeof(SAPbobsCOM.TaxCodeDeterminationsParams))]
    class TaxCodeDeterminationsParamsSap : BaseCOMBridge, CylaLia.BaseLayer.DI.TaxCodeDeterminationsParams
    {
        /// <summary>
        /// The wrapped COM collection; every member reads or calls through this field.
        /// </summary>
        SAPbobsCOM.TaxCodeDeterminationsParams taxcodedeterminationsparams;

        public SAPbobsCOM.TaxCodeDeterminationsParams OriginalSapObject
        {
            get
            {
                return taxcodedeterminationsparams;
            }
            private set
            {
                taxcodedeterminationsparams = value;
            }
        }

        public TaxCodeDeterminationsParamsSap(SAPbobsCOM.TaxCodeDeterminationsParams __taxcodedeterminationsparams)
        {
            taxcodedeterminationsparams = __taxcodedeterminationsparams;
        }

        /// <summary>
        /// Token is only stored and returned here; nothing in this class reads it.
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

        public int Count
        {
            get
            {
                return taxcodedeterminationsparams.Count;
            }
        }

        public CylaLia.BaseLayer.DI.TaxCodeDeterminationParams Item(System.Object vtIndex)
        {
            // The COM item is wrapped with this bridge passed as its parent, and the dynamic
            // result is returned as the interface type.
            dynamic taxcodedeterminationparams = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.TaxCodeDeterminationParams>(taxcodedeterminationsparams.Item(vtIndex), this);
            // The descriptor keeps the child wrapper and a lambda that calls Item again with the
            // captured vtIndex to get the underlying COM value.
            disposables.Add(new DisposeDecriptor() { BaseObject = taxcodedeterminationparams, GetOriginSAPValueMethod = () => { return taxcodedeterminationsparams.Item(vtIndex); }, NameMethod = "Item" });
            Execute(OriginalSapObject, "Item");
            return taxcodedeterminationparams;
        }

        public CylaLia.BaseLayer.DI.TaxCodeDeterminationParams Add()
        {
            dynamic taxcodedeterminationparams = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.TaxCodeDeterminationParams>(taxcodedeterminationsparams.Add(), this);
            disposables.Add(new DisposeDecriptor() { BaseObject = taxcodedeterminationparams, GetOriginSAPValueMethod = () => { return taxcodedeterminationsparams.Add(); }, NameMethod = "Add" });
            Execute(OriginalSapObject, "Add");
            return taxcodedeterminationparams;
        }

        public void ToXMLFile(string bstrFileName)
        {
            taxcodedeterminationsparams.ToXMLFile(bstrFileName);
            Execute(OriginalSapObject, "ToXMLFile");
        }

        public string ToXMLString()
        {
            string returnvar = taxcodedeterminationsparams.ToXMLString();
            return returnvar;
        }

        public string GetXMLSchema()
        {
            string returnvar = taxcodedeterminationsparams.GetXMLSchema();
            return returnvar;
        }

        /// <summary>
        /// After this runs the field is null, so GetOriginalSapObject returns null.
        /// </summary>
        public override void DisposeImp()
        {
            Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
        {
            return taxcodedeterminationsparams;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // The dynamic conversion checks the type only at run time, so an object that is not
            // the COM interface throws here.
            taxcodedeterminationsparams = (dynamic)newObject;
        }

        public System.Collections.IEnumerator GetEnumerator()
        {
            // Enumeration is not supported; use Count and Item to walk the collection.
            throw new System.NotSupportedException();
        }
    }
}
