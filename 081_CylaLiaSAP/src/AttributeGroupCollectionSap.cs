/*
 * Wraps a SAPbobsCOM attribute group collection and forwards the count, item lookup, line adding
 * and XML export to the underlying COM object. Each line returned by Item or Add is wrapped with
 * this object as its parent. It is also recorded in the inherited disposables list along with the
 * method name and a delegate that repeats the COM call. Item, Add and ToXMLFile pass the COM
 * object and their own name to Execute after the call. DisposeImp releases the COM object, and
 * Get/SetOriginalSapObject let the base bridge read or replace it.
 */
using System;
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.Wrapper;
using CylaLia.SAP.Common;
using CylaLia.SAP.BaseCom;

namespace CylaLia.SAP
{
    [CylaLia.SAP.Wrapper.Wraps(WrapperType = typeof(SAPbobsCOM.AttributeGroupCollection))]
    class AttributeGroupCollectionSap : BaseCOMBridge, AttributeGroupCollection
    {

        SAPbobsCOM.AttributeGroupCollection attributegroupcollection;
        /// <summary>
        /// Backing field for Token; nothing else in this class reads it.
        /// </summary>
        string ird;

        public SAPbobsCOM.AttributeGroupCollection OriginalSapObject
        {
            get
            {
                return attributegroupcollection;
            }
            private set
            {
                attributegroupcollection = value;
            }
        }

        public AttributeGroupCollectionSap(SAPbobsCOM.AttributeGroupCollection __attributegroupcollection)
        {
            attributegroupcollection = __attributegroupcollection;
        }

        public string Token
        {
            get
            {
                return ird;
            }
            set
            {
                ird = value;
            }
        }
        public int Count
        {
            get
            {
                return attributegroupcollection.Count;
            }
        }

        public AttributeGroupLine Item(object vtIndex)
        {
            AttributeGroupLine attributegroupline = CylaLia.SAP.Wrapper.Wrapper.GetWrapper<SAPbobsCOM.AttributeGroupLine>(attributegroupcollection.Item(vtIndex), this);
            // The delegate captures vtIndex, so calling it asks the COM collection for the item at
            // that same index again.
            disposables.Add(new DisposeDecriptor() { BaseObject = attributegroupline, GetOriginSAPValueMethod = () => { return attributegroupcollection.Item(vtIndex); }, NameMethod = "Item" });
            Execute(OriginalSapObject, "Item");
            return attributegroupline;
        }

        public AttributeGroupLine Add()
        {
            var newObject = CylaLia.SAP.Wrapper.Wrapper.GetWrapper<SAPbobsCOM.AttributeGroupLine>(attributegroupcollection.Add(), this);
            // The recorded delegate calls Add on the COM collection again, rather than returning
            // the line created here.
            disposables.Add(new DisposeDecriptor(){BaseObject = newObject, GetOriginSAPValueMethod = ()=>{return attributegroupcollection.Add();}, NameMethod = "Add"});
            Execute(OriginalSapObject, "Add");
            return newObject;
        }

        public void ToXMLFile(string bstrFileName)
        {
            attributegroupcollection.ToXMLFile(bstrFileName);
            Execute(OriginalSapObject, "ToXMLFile");
        }

        public string ToXMLString()
        {
            // ToXMLString and GetXMLSchema return the COM result directly without calling Execute.
            var newObject = attributegroupcollection.ToXMLString();
            return newObject;
        }

        public string GetXMLSchema()
        {
            string RetVal = attributegroupcollection.GetXMLSchema();
            return RetVal;
        }
        public override void DisposeImp()
        {
            // The COM reference is released first and then cleared, so this wrapper no longer
            // holds it.
            CylaLia.SAP.Common.Memory.ReleaseCOMObject((object)OriginalSapObject);
            OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
        {
            return attributegroupcollection as object;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // The cast throws InvalidCastException if newObject is some other type, while null
            // passes the cast.
            attributegroupcollection = (SAPbobsCOM.AttributeGroupCollection)newObject;
        }


        public System.Collections.IEnumerator GetEnumerator()
        {
            // Enumeration is not supported, so use Count with Item to walk the lines.
            throw new System.NotSupportedException();
        }
    }
}
