/*
 * Wraps an SAP DI API collection of open-transaction rows for internal reconciliation behind the
 * BaseLayer interface, and forwards each call to the wrapped COM object. Item and Add wrap each
 * returned COM row with this collection as its parent. They register that wrapper in the inherited
 * disposables list before calling Execute with the member's name. Release goes through DisposeImp,
 * which frees the COM object and clears the reference.
 */
using System;
using SAPbobsCOM;
using CylaLia.SAP.Wrapper;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Common;
using CylaLia.BaseLayer;

namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(SAPbobsCOM.InternalReconciliationOpenTransRows))]
    internal class InternalReconciliationOpenTransRowsSap : BaseCOMBridge, CylaLia.BaseLayer.DI.InternalReconciliationOpenTransRows, IDisposable, IBaseSap
    {
        /// <summary>
        /// Single backing field used by every member; OriginalSapObject, GetOriginalSapObject and
        /// SetOriginalSapObject all read or replace this same reference.
        /// </summary>
        private SAPbobsCOM.InternalReconciliationOpenTransRows internalreconciliationopentransrows;
        private string token;
        public SAPbobsCOM.InternalReconciliationOpenTransRows OriginalSapObject
        {
            get
            {
                return internalreconciliationopentransrows;
            }
            
            private set
            {
                internalreconciliationopentransrows = value;
            }
        }
        /// <summary>
        /// Stores the given COM collection as is; Token stays null until it is set.
        /// </summary>
        public InternalReconciliationOpenTransRowsSap(SAPbobsCOM.InternalReconciliationOpenTransRows __internalreconciliationopentransrows)
        {
            internalreconciliationopentransrows = __internalreconciliationopentransrows;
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
                return internalreconciliationopentransrows.Count;
            }
        }

        /// <summary>
        /// The index goes unchanged to the COM Item call. The descriptor keeps a delegate that
        /// fetches the row again by the same vtIndex, so the base bridge can reach the underlying
        /// COM row later.
        /// </summary>
        public CylaLia.BaseLayer.DI.InternalReconciliationOpenTransRow Item(object vtIndex)
        {
            dynamic wrapper = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.InternalReconciliationOpenTransRow>(internalreconciliationopentransrows.Item(vtIndex), this);
            disposables.Add(new DisposeDecriptor { BaseObject = wrapper, GetOriginSAPValueMethod = () => internalreconciliationopentransrows.Item(vtIndex), NameMethod = "Item" });
            Execute(OriginalSapObject, "Item");
            return wrapper;
        }

        /// <summary>
        /// The new COM row is wrapped and registered in disposables the same way as in Item, with
        /// "Add" as the recorded method name.
        /// </summary>
        public CylaLia.BaseLayer.DI.InternalReconciliationOpenTransRow Add()
        {
            dynamic wrapper = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.InternalReconciliationOpenTransRow>(internalreconciliationopentransrows.Add(), this);
            disposables.Add(new DisposeDecriptor { BaseObject = wrapper, GetOriginSAPValueMethod = () => internalreconciliationopentransrows.Add(), NameMethod = "Add" });
            Execute(OriginalSapObject, "Add");
            return wrapper;
        }

        public void ToXMLFile(string bstrFileName)
        {
            internalreconciliationopentransrows.ToXMLFile(bstrFileName);
            Execute(OriginalSapObject, "ToXMLFile");
        }

        public string ToXMLString()
        {
            string xml = internalreconciliationopentransrows.ToXMLString();
            
            return xml;
        }

        public string GetXMLSchema()
        {
            string schema = internalreconciliationopentransrows.GetXMLSchema();
            
            return schema;
        }

        /// <summary>
        /// After this runs the field is null, so the forwarding members have no COM object left to
        /// call.
        /// </summary>
        public override void DisposeImp()
        {
            CylaLia.SAP.Common.Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
        {
            object originalObject = internalreconciliationopentransrows;
            
            return originalObject;
        }

        /// <summary>
        /// The dynamic conversion is checked only at run time, so an object of another type fails
        /// when it is assigned.
        /// </summary>
        public override void SetOriginalSapObject(object newObject)
        {
            internalreconciliationopentransrows = (dynamic)newObject;
        }

        /// <summary>
        /// Enumeration is not supported; callers must walk the rows through Count and Item.
        /// </summary>
        public System.Collections.IEnumerator GetEnumerator()
        {
            throw new System.NotSupportedException();
        }
    }
}
