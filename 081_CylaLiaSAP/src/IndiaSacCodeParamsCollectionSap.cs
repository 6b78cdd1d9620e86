/*
 * Adapts a SAPbobsCOM IndiaSacCodeParamsCollection COM object to the CylaLia
 * IndiaSacCodeParamsCollection interface by forwarding each member to the wrapped object. Item and
 * Add wrap the returned element through Wrapper.GetWrapper with this object as parent, record it
 * in the inherited disposables list, and then pass the collection and the method name to Execute.
 * DisposeImp releases the COM reference.
 */
namespace CylaLia.SAP
{
    using CylaLia.BaseLayer.DI;
    using CylaLia.SAP.BaseCom;
    using CylaLia.SAP.Common;
    using CylaLia.SAP.Wrapper;
    using PostSharp.Patterns.Diagnostics;
    using SAPbobsCOM;
    using System;
    using System.Runtime.CompilerServices;

    [Wraps(WrapperType = typeof(SAPbobsCOM.IndiaSacCodeParamsCollection))]
    internal class IndiaSacCodeParamsCollectionSap : BaseCOMBridge, CylaLia.BaseLayer.DI.IndiaSacCodeParamsCollection, IDisposable, CylaLia.BaseLayer.IBaseSap
    {
        /// <summary>
        /// The wrapped COM object, which also backs OriginalSapObject. DisposeImp sets it to null,
        /// and after that every member that dereferences it throws NullReferenceException.
        /// </summary>
        private SAPbobsCOM.IndiaSacCodeParamsCollection indiasaccodeparamscollection;
        private string token;

        public SAPbobsCOM.IndiaSacCodeParamsCollection OriginalSapObject
        {
            get
            {
                return indiasaccodeparamscollection;
            }
            private set
            {
                indiasaccodeparamscollection = value;
            }
        }

        public IndiaSacCodeParamsCollectionSap(SAPbobsCOM.IndiaSacCodeParamsCollection __indiasaccodeparamscollection)
        {
            indiasaccodeparamscollection = __indiasaccodeparamscollection;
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
                return indiasaccodeparamscollection.Count;
            }
        }

        public CylaLia.BaseLayer.DI.IndiaSacCodeParams Item(object vtIndex)
        {
            var result = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.IndiaSacCodeParams>(indiasaccodeparamscollection.Item(vtIndex), this);
            // The descriptor pairs the wrapper with the name Item and a lambda that repeats the
            // Item call for the same vtIndex, which the closure captures.
            disposables.Add(new BaseCom.DisposeDecriptor() { BaseObject = result, GetOriginSAPValueMethod = () => { return indiasaccodeparamscollection.Item(vtIndex); }, NameMethod = "Item" });
            Execute(OriginalSapObject, "Item");
            return result;
        }

        public CylaLia.BaseLayer.DI.IndiaSacCodeParams Add()
        {            
            var result = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.IndiaSacCodeParams>(indiasaccodeparamscollection.Add(), this);
            // As in Item, invoking the descriptor's lambda calls Add on the collection again
            // rather than returning the element already created here.
            disposables.Add(new BaseCom.DisposeDecriptor() { BaseObject = result, GetOriginSAPValueMethod = () => { return indiasaccodeparamscollection.Add(); }, NameMethod = "Add" });
            Execute(OriginalSapObject, "Add");
           
            return result;
        }

        public void ToXMLFile(string bstrFileName)
        {
            indiasaccodeparamscollection.ToXMLFile(bstrFileName);
            Execute(OriginalSapObject, "ToXMLFile");
        }

        public string ToXMLString()
        {
            // Unlike ToXMLFile, ToXMLString and GetXMLSchema return the COM result without calling
            // Execute.
            var result = indiasaccodeparamscollection.ToXMLString();    
            return result;
        }

        public string GetXMLSchema()
        {
            var result = indiasaccodeparamscollection.GetXMLSchema();        
            return result;
        }

        public override void DisposeImp()
        {
            // The COM reference is released first, and then the field is cleared, so
            // GetOriginalSapObject returns null afterwards.
            Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
        {
            return indiasaccodeparamscollection;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // The dynamic cast defers the conversion to run time, so an incompatible object fails
            // here rather than at compile time.
            indiasaccodeparamscollection = (dynamic)newObject;
        }

        public System.Collections.IEnumerator GetEnumerator()
        {
            // Enumeration is not supported, so foreach over this wrapper throws, and callers use
            // Count and Item instead.
            throw new System.NotSupportedException();
        }
    }
}
