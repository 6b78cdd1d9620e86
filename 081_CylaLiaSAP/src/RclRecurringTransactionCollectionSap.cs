/*
 * Wraps a COM collection of recurring transactions behind the RclRecurringTransactionCollection
 * interface and forwards Count, Item, Add and the XML export calls to the underlying object. Item
 * and Add wrap each returned element through Wrapper.GetWrapper, passing this collection as its
 * parent. Each then records a DisposeDecriptor for that element in the inherited disposables list
 * and calls Execute with the method name. DisposeImp releases the COM object and clears the
 * reference.
 */
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;
using System;

namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(SAPbobsCOM.RclRecurringTransactionCollection))]
    class RclRecurringTransactionCollectionSap : BaseCOMBridge, RclRecurringTransactionCollection
    {
        /// <summary>
        /// Single backing field for OriginalSapObject. GetOriginalSapObject and
        /// SetOriginalSapObject read and replace it directly.
        /// </summary>
        private SAPbobsCOM.RclRecurringTransactionCollection rclrecurringtransactioncollection;
        public SAPbobsCOM.RclRecurringTransactionCollection OriginalSapObject
        {
            get
            {
                return rclrecurringtransactioncollection;
            }
            private set
            {
                rclrecurringtransactioncollection = value;
            }
        }
        public RclRecurringTransactionCollectionSap(SAPbobsCOM.RclRecurringTransactionCollection __rclrecurringtransactioncollection)
        {
            rclrecurringtransactioncollection = __rclrecurringtransactioncollection;
        }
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
                return rclrecurringtransactioncollection.Count;
            }
        }
        public RclRecurringTransaction Item(Object vtIndex)
        {
            // The element is wrapped with this collection as its parent before the descriptor is
            // added and Execute runs.
            var cst = CylaLia.SAP.Wrapper.Wrapper.GetWrapper<SAPbobsCOM.RclRecurringTransaction>(rclrecurringtransactioncollection.Item(vtIndex), this);
            // The descriptor's lambda captures vtIndex, so calling it repeats the same Item lookup
            // on whatever object the field holds at that time.
            disposables.Add(new DisposeDecriptor()
            {
                BaseObject = cst,
                GetOriginSAPValueMethod = () => rclrecurringtransactioncollection.Item(vtIndex),
                NameMethod = "Item",
            });
            Execute(OriginalSapObject, "Item");
            return cst;
        }
        public RclRecurringTransaction Add()
        {
            var cst = CylaLia.SAP.Wrapper.Wrapper.GetWrapper<SAPbobsCOM.RclRecurringTransaction>(rclrecurringtransactioncollection.Add(), this);
            // This lambda calls Add on the underlying collection, so each invocation of it makes a
            // new COM Add call.
            disposables.Add(new DisposeDecriptor()
            {
                BaseObject = cst,
                GetOriginSAPValueMethod = () => rclrecurringtransactioncollection.Add(),
                NameMethod = "Add",
            });
            Execute(OriginalSapObject, "Add");
            return cst;
        }
        public void ToXMLFile(string bstrFileName)
        {
            rclrecurringtransactioncollection.ToXMLFile(bstrFileName);
            Execute(OriginalSapObject, "ToXMLFile");
        }
        public string ToXMLString()
        {
            return rclrecurringtransactioncollection.ToXMLString();
        }
        public string GetXMLSchema()
        {
            return rclrecurringtransactioncollection.GetXMLSchema();
        }
        /// <summary>
        /// Releases the COM object first, then nulls the field through the private setter.
        /// </summary>
        public override void DisposeImp()
        {
            CylaLia.SAP.Common.Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
        {
            return rclrecurringtransactioncollection;
        }

        /// <summary>
        /// The cast throws InvalidCastException if newObject is not a
        /// SAPbobsCOM.RclRecurringTransactionCollection.
        /// </summary>
        public override void SetOriginalSapObject(object newObject)
        {
            rclrecurringtransactioncollection = (SAPbobsCOM.RclRecurringTransactionCollection)newObject;
        }

        /// <summary>
        /// Enumeration always throws, so callers must iterate with Count and Item instead.
        /// </summary>
        public System.Collections.IEnumerator GetEnumerator()
        {
            throw new System.NotSupportedException();
        }
    }
}
