/*
 * Wraps an SAP Business One DI API InventoryOpeningBalanceParams COM object behind the
 * CylaLia.BaseLayer.DI interface, forwarding each property and XML call to the held instance.
 * After the COM object does its work, the file-writing and XML-loading calls also pass it to the
 * base class's Execute. DisposeImp releases the COM object, and SetOriginalSapObject swaps in a
 * different one.
 */
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Common;
using CylaLia.SAP.Wrapper;

namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(global::SAPbobsCOM.InventoryOpeningBalanceParams))]
    class InventoryOpeningBalanceParamsSap : BaseCOMBridge, CylaLia.BaseLayer.DI.InventoryOpeningBalanceParams
    {
        /// <summary>
        /// This is the single wrapped instance, and every member reads or writes it directly.
        /// </summary>
        SAPbobsCOM.InventoryOpeningBalanceParams inventoryopeningbalanceparams;
        public global::SAPbobsCOM.InventoryOpeningBalanceParams OriginalSapObject
        {
            get
            {
                return inventoryopeningbalanceparams; 
            }
            private set
            {
                inventoryopeningbalanceparams = value;
            }
        }

        public InventoryOpeningBalanceParamsSap(global::SAPbobsCOM.InventoryOpeningBalanceParams __inventoryopeningbalanceparams)
        { 
            inventoryopeningbalanceparams = __inventoryopeningbalanceparams;
           
        }
        /// <summary>
        /// Token is only stored here; nothing in this class reads it.
        /// </summary>
        string token;
        public string Token
        {
            get { return token; }
            set { token = value; }
        }


        public int DocumentEntry
        {
            get { return inventoryopeningbalanceparams.DocumentEntry; }
            set { inventoryopeningbalanceparams.DocumentEntry = value; }
        }

        /// <summary>
        /// The number is read-only, so only DocumentEntry can be assigned through this wrapper.
        /// </summary>
        public int DocumentNumber
        {
            get { return inventoryopeningbalanceparams.DocumentNumber; }
        }




        public void ToXMLFile(string bstrFileName)
        {
            inventoryopeningbalanceparams.ToXMLFile(bstrFileName);
            // Execute runs after the COM call and receives the same object plus the method name.
            Execute(OriginalSapObject, "ToXMLFile");
        }



        /// <summary>
        /// This call and GetXMLSchema return the COM result without calling Execute.
        /// </summary>
        public string ToXMLString()
        {
            return inventoryopeningbalanceparams.ToXMLString();
        }


        public string GetXMLSchema()
        {
            return inventoryopeningbalanceparams.GetXMLSchema();
        }



        public void FromXMLFile(string bstrFileName)
        {
            inventoryopeningbalanceparams.FromXMLFile(bstrFileName);
            Execute(OriginalSapObject, "FromXMLFile");
        }



        public void FromXMLString(string bstrXML)
        {
            inventoryopeningbalanceparams.FromXMLString(bstrXML);
            Execute(OriginalSapObject, "FromXMLString");
        }


        /// <summary>
        /// The field is cleared after release, so any later member call dereferences null.
        /// </summary>
        public override void DisposeImp()
        {
            Common.Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }




        public override object GetOriginalSapObject()
        {
            return inventoryopeningbalanceparams;
        }




        public override void SetOriginalSapObject(object newObject)
        {
            // The dynamic conversion is checked only at runtime, so a non-matching object fails
            // here rather than at compile time.
            inventoryopeningbalanceparams = (dynamic)newObject;
        }
    }
}
