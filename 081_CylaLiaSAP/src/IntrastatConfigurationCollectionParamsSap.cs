/*
 * Wraps a SAP Business One DI API Intrastat configuration collection COM object behind the
 * CylaLia.BaseLayer.DI interface of the same name. Item and Add each wrap the child object that
 * SAP returns, using Wrapper.GetWrapper with this collection as parent. They then record it in the
 * inherited disposables list with a lambda that can fetch the SAP value again, and pass the
 * underlying object and method name to Execute. ToXMLString and GetXMLSchema pass straight through
 * without that step. DisposeImp releases the COM object and clears the field that the other
 * members read.
 */
using System;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;
using PostSharp.Patterns.Diagnostics;


namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(SAPbobsCOM.IntrastatConfigurationCollectionParams))]
    class IntrastatConfigurationCollectionParamsSap : BaseCom.BaseCOMBridge, CylaLia.BaseLayer.DI.IntrastatConfigurationCollectionParams
    {
	    /// <summary>
	    /// Holds the wrapped COM object; SetOriginalSapObject replaces it and DisposeImp sets it to
	    /// null.
	    /// </summary>
	    private SAPbobsCOM.IntrastatConfigurationCollectionParams intrastatconfigurationcollectionparams;
        [Log]
        public SAPbobsCOM.IntrastatConfigurationCollectionParams OriginalSapObject
        {
            get 
            {
                return intrastatconfigurationcollectionparams;
            }
            private set 
            {
                intrastatconfigurationcollectionparams = value;
            }
        }
        [Log]
        public IntrastatConfigurationCollectionParamsSap(SAPbobsCOM.IntrastatConfigurationCollectionParams __intrastatconfigurationcollectionparams)
        {
            intrastatconfigurationcollectionparams = __intrastatconfigurationcollectionparams;
        }
        private string ndf;
        public string Token
        {
            [Log]
            get
            {
                return ndf;
            }
            [Log]
            set
            {
                ndf = value;
            }
        }
        [Log]
        public int Count
        {
            get 
            {
                return intrastatconfigurationcollectionparams.Count;
            }
        }
        [Log]
        public CylaLia.BaseLayer.DI.IntrastatConfigurationParams Item(object vtIndex)
        {
            var wrp = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.IntrastatConfigurationParams>(intrastatconfigurationcollectionparams.Item(vtIndex), this);
            // The lambda reads the field when it runs, not now, so after SetOriginalSapObject it
            // fetches the element at the same captured vtIndex from the replacement object.
            disposables.Add(new DisposeDecriptor() { BaseObject = wrp, GetOriginSAPValueMethod = () => intrastatconfigurationcollectionparams.Item(vtIndex), NameMethod = "Item" });
            Execute(OriginalSapObject, "Item");
            return wrp;
        }
        [Log]
        public CylaLia.BaseLayer.DI.IntrastatConfigurationParams Add()
        {
            var addRet = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.IntrastatConfigurationParams>(intrastatconfigurationcollectionparams.Add(), this);
            // The descriptor pairs the returned wrapper with the name "Add", in the same way Item
            // does with "Item".
            disposables.Add(new DisposeDecriptor() { BaseObject = addRet, GetOriginSAPValueMethod = () => intrastatconfigurationcollectionparams.Add(), NameMethod = "Add" });
            Execute(OriginalSapObject, "Add");
            return addRet;
        }
        [Log]
        public void ToXMLFile(string bstrFileName)
        {
            intrastatconfigurationcollectionparams.ToXMLFile(bstrFileName);
            Execute(OriginalSapObject, "ToXMLFile");
        }
        [Log]
        public string ToXMLString()
        {
            var retForToXMLString = intrastatconfigurationcollectionparams.ToXMLString();
            return (retForToXMLString);
        }
        [Log]
        public string GetXMLSchema()
        {
            var retForGetXMLSchema = intrastatconfigurationcollectionparams.GetXMLSchema();
            return (retForGetXMLSchema);
        }
        [Log]
        public override void DisposeImp()
        {
            // After this, Count, Item, Add and the XML methods dereference a null field and throw
            // NullReferenceException.
            CylaLia.SAP.Common.Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }
        [Log]
        public override object GetOriginalSapObject()
        {
            return intrastatconfigurationcollectionparams;
        }
        [Log]
        public override void SetOriginalSapObject(object newObject)
        {
            // The cast throws InvalidCastException if newObject is not this COM type.
            intrastatconfigurationcollectionparams = (SAPbobsCOM.IntrastatConfigurationCollectionParams)newObject;
        }




        public System.Collections.IEnumerator GetEnumerator()
        {
            // Enumeration always throws here, so callers walk the collection with Count and Item
            // instead.
            throw new System.NotSupportedException();
        }
    }
}
