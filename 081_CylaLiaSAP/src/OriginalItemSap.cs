/*
 * Wraps an SAP Business One OriginalItem COM object behind the OriginalItem interface, forwarding
 * item code, item name and XML import and export to it. The AlternativeItems child wrapper is
 * built lazily and registered in disposables. SetOriginalSapObject can swap the wrapped object,
 * and DisposeImp releases it.
 */
using System;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Common;
using CylaLia.SAP.Wrapper;

namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(SAPbobsCOM.OriginalItem))]
    class OriginalItemSap : BaseCOMBridge, OriginalItem
    {
        /// <summary>
        /// Every member reads and writes through this field, so after DisposeImp nulls it, members
        /// must not be called again.
        /// </summary>
        private SAPbobsCOM.OriginalItem originalitem;
        public SAPbobsCOM.OriginalItem OriginalSapObject
        {
            get { return originalitem; }
            private set { originalitem = value; }
        }

        public OriginalItemSap(SAPbobsCOM.OriginalItem __originalitem)
        {
            originalitem = __originalitem;
        }
        private string token;

        public string Token
        {
            get { return token; }
            set { token = value; }
        }

        public string ItemCode
        {
            get { return originalitem.ItemCode; }
            set { originalitem.ItemCode = value; }
        }
        public string ItemName
        {
            get { return originalitem.ItemName; }
        }
        private AlternativeItems alternativeitems;
        public AlternativeItems AlternativeItems
        {
            get
            {
                // The wrapper is created only on first access and cached, so later reads return
                // the same instance.
                if (alternativeitems == null)
                {
                    alternativeitems = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.AlternativeItems>(originalitem.AlternativeItems, this);
                    // The lambda reads originalitem.AlternativeItems when it is invoked, not now,
                    // so it sees any object swapped in by SetOriginalSapObject.
                    disposables.Add(new DisposeDecriptor() { BaseObject = alternativeitems, GetOriginSAPValueMethod = () => { return originalitem.AlternativeItems; }, NameProperty = "AlternativeItems" });
                }
                return alternativeitems;
            }
        }

        public void ToXMLFile(string bstrFileName)
        {
            originalitem.ToXMLFile(bstrFileName);
            // Execute runs only after the COM call returns; if the COM call throws, Execute is
            // skipped.
            Execute(OriginalSapObject, "ToXMLFile");
        }

        public string ToXMLString()
        {
            return originalitem.ToXMLString();
        }

        public string GetXMLSchema()
        {
            return originalitem.GetXMLSchema();
        }

        public void FromXMLFile(string bstrFileName)
        {
            originalitem.FromXMLFile(bstrFileName);
            Execute(OriginalSapObject, "FromXMLFile");
        }

        public void FromXMLString(string bstrXML)
        {
            originalitem.FromXMLString(bstrXML);
            Execute(OriginalSapObject, "FromXMLString");
        }
        public override void DisposeImp()
        {
            Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }
        public override object GetOriginalSapObject()
        {
            return originalitem;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // The dynamic conversion is checked at run time, so an object of the wrong type throws
            // here rather than failing to compile.
            originalitem = (dynamic)newObject;
        }
        
    }
}
