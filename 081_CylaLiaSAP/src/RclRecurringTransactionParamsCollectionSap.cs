/*
 * Wraps an SAP Business One DI API recurring-transaction parameter collection behind the CylaLia
 * interface, passing each call to the wrapped COM object. Entries returned by Item and Add are
 * wrapped with this object as parent and registered in the inherited disposables list. Some calls
 * are then reported through the inherited Execute. DisposeImp releases the COM object.
 */
using CylaLia.BaseLayer;
using CylaLia.SAP.Wrapper;
using System;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Common;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(SAPbobsCOM.RclRecurringTransactionParamsCollection))]
    [Log("detailed")]
    internal partial class RclRecurringTransactionParamsCollectionSap : BaseCOMBridge, CylaLia.BaseLayer.DI.RclRecurringTransactionParamsCollection
    {
        /// <summary>
        /// Holds the wrapped COM collection; every member reads it directly, so it must be set
        /// before use.
        /// </summary>
        private SAPbobsCOM.RclRecurringTransactionParamsCollection rclrecurringtransactionparamscollection;

        public SAPbobsCOM.RclRecurringTransactionParamsCollection OriginalSapObject
        {
            get => rclrecurringtransactionparamscollection;
            private set => rclrecurringtransactionparamscollection = value;
        }
        /// <summary>
        /// Stores the given COM object as is, with no null check.
        /// </summary>
        public RclRecurringTransactionParamsCollectionSap(SAPbobsCOM.RclRecurringTransactionParamsCollection __rclrecurringtransactionparamscollection)
        {
            rclrecurringtransactionparamscollection = __rclrecurringtransactionparamscollection;
        }

        #region CylaLia Code
        /// <summary>
        /// Kept in the private token field; nothing else in this class reads it.
        /// </summary>
        public string Token { get => this.token; set => this.token = value; }
        /// <summary>
        /// Read live from the COM object each time, so it reflects entries added through Add.
        /// </summary>
        public int Count
        {
            get
            {
                
                return rclrecurringtransactionparamscollection.Count;
            }
        }

        /// <summary>
        /// The descriptor keeps a delegate that fetches the same index again under the name "Item",
        /// so the base bridge can get the underlying SAP value later.
        /// </summary>
        public CylaLia.BaseLayer.DI.RclRecurringTransactionParams Item(object vtIndex)
        {
            var result = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.RclRecurringTransactionParams>(rclrecurringtransactionparamscollection.Item(vtIndex), this);
            disposables.Add(new DisposeDecriptor { BaseObject = result, GetOriginSAPValueMethod = () => rclrecurringtransactionparamscollection.Item(vtIndex), NameMethod="Item" });
            Execute(OriginalSapObject, "Item");
            return result;
        }

        /// <summary>
        /// Wraps the new entry and registers it like Item does, under the name "Add".
        /// </summary>
        public CylaLia.BaseLayer.DI.RclRecurringTransactionParams Add()
        {
            var result = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.RclRecurringTransactionParams>(rclrecurringtransactionparamscollection.Add(), this);
            disposables.Add(new DisposeDecriptor { BaseObject = result, GetOriginSAPValueMethod = () => rclrecurringtransactionparamscollection.Add(), NameMethod="Add" });
            Execute(OriginalSapObject, "Add");
            return result;
        }

        public void ToXMLFile(string bstrFileName)
        {
            
            rclrecurringtransactionparamscollection.ToXMLFile(bstrFileName);
            Execute(OriginalSapObject, "ToXMLFile");
        }

        /// <summary>
        /// Unlike ToXMLFile, neither this nor GetXMLSchema calls Execute.
        /// </summary>
        public string ToXMLString()
        {
            
            return rclrecurringtransactionparamscollection.ToXMLString();
        }

        public string GetXMLSchema()
        {
            
            return rclrecurringtransactionparamscollection.GetXMLSchema();
        }


        private string token;
        #endregion
        /// <summary>
        /// After release the field is null, so GetOriginalSapObject then returns null.
        /// </summary>
        public override void DisposeImp()
        {
            
            CylaLia.SAP.Common.Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
        {
            
            return rclrecurringtransactionparamscollection;
        }

        /// <summary>
        /// The cast throws InvalidCastException for any other non-null type.
        /// </summary>
        public override void SetOriginalSapObject(object newObject)
        {
            
            rclrecurringtransactionparamscollection = (SAPbobsCOM.RclRecurringTransactionParamsCollection)newObject;
        }

        /// <summary>
        /// Enumeration is not offered; use Count and Item instead.
        /// </summary>
        public System.Collections.IEnumerator GetEnumerator()
        {
            throw new System.NotSupportedException();
        }
    }
}
