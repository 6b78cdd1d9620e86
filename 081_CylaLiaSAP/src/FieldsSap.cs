/*
 * Wraps a SAPbobsCOM.Fields COM collection behind the Fields interface, forwarding Count and Item
 * to the held COM object. Each Item call wraps the returned Field, records it in the inherited
 * disposables list together with a delegate that re-reads the raw value, and then calls Execute on
 * the underlying object. DisposeImp releases the COM object and clears the reference.
 */
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;

using CylaLia.SAP.Wrapper;

using System;

namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(SAPbobsCOM.Fields))]
    class FieldsSap : BaseCom.BaseCOMBridge, Fields, IDisposable, IBaseSap
    {
        private SAPbobsCOM.Fields fields;
        private string token;

        public SAPbobsCOM.Fields OriginalSapObject
        {
            get { return fields; }
            private set
            {
                fields = value;
            }
        }

        public FieldsSap(SAPbobsCOM.Fields __fields)
        {
            OriginalSapObject = __fields;
        }

        public String Token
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
            get { return fields.Count; }
        }

        public Field Item(object Index)
        {
            // Local function lets the dispose descriptor fetch the raw COM item again for the same
            // Index later.
            object GetItem() => fields.Item(Index);

            dynamic item = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.Field>(fields.Item(Index), this);
            disposables.Add(new BaseCom.DisposeDecriptor()
            {
                BaseObject = item,
                GetOriginSAPValueMethod = GetItem,
                NameMethod = "Item"
            });

            Execute(OriginalSapObject, "Item");

            return item;
        }

        public override void DisposeImp()
        {
            Common.Memory.ReleaseCOMObject(OriginalSapObject);
            // Once cleared, later Count or Item calls throw instead of touching the released COM
            // object.
            OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
        {
            return fields;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // The dynamic conversion fails at runtime if newObject is not a SAPbobsCOM.Fields.
            fields = (dynamic)newObject;
        }

        public System.Collections.IEnumerator GetEnumerator()
        {
            // Enumeration is not supported, so iterate with Count and Item instead.
            throw new System.NotSupportedException();
        }
    }
}
