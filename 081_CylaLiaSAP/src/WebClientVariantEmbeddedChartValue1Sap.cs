/*
 * Wraps a SAPbobsCOM WebClientVariantEmbeddedChartValue1 COM object behind the CylaLia DI
 * interface, passing Guid, Order and ColumnName reads and writes straight to it. Token is kept
 * only in the wrapper. FromXMLFile, FromXMLString and ToXMLFile call the COM method first and then
 * Execute with the wrapped object and the method name, while ToXMLString and GetXMLSchema return
 * without that call. DisposeImp hands the object to Memory.ReleaseCOMObject and nulls the field,
 * so pass-through members used afterward dereference null.
 */
using System;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.Wrapper;
using SAPbobsCOM;

namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(SAPbobsCOM.WebClientVariantEmbeddedChartValue1))]
    internal class WebClientVariantEmbeddedChartValue1Sap : CylaLia.SAP.BaseCom.BaseCOMBridge, CylaLia.BaseLayer.DI.WebClientVariantEmbeddedChartValue1
    {
        /// <summary>
        /// Backs OriginalSapObject and is the target of every pass-through member; DisposeImp and
        /// SetOriginalSapObject replace it.
        /// </summary>
        private SAPbobsCOM.WebClientVariantEmbeddedChartValue1 webclientvariantembeddedchartvalue1;
        private String tcb;
        public SAPbobsCOM.WebClientVariantEmbeddedChartValue1 OriginalSapObject
        {
            get
            {
                return webclientvariantembeddedchartvalue1;
            }
            private set
            {
                webclientvariantembeddedchartvalue1 = value;
            }
        }
        /// <summary>
        /// No null check here, so a null argument only fails on first member access.
        /// </summary>
        public WebClientVariantEmbeddedChartValue1Sap(SAPbobsCOM.WebClientVariantEmbeddedChartValue1 __webclientvariantembeddedchartvalue1)
        {
            webclientvariantembeddedchartvalue1 = __webclientvariantembeddedchartvalue1;
        }
        /// <summary>
        /// The value stays in the wrapper and is never copied to or read from the COM object.
        /// </summary>
        public String Token
        {
            get
            {
                return tcb;
            }
            set
            {
                tcb = value;
            }
        }
        public String Guid
        {
            get
            {
                return webclientvariantembeddedchartvalue1.Guid;
            }
            set
            {
                webclientvariantembeddedchartvalue1.Guid = value;
            }
        }
        public Int32 Order
        {
            get
            {
                return webclientvariantembeddedchartvalue1.Order;
            }
            set
            {
                webclientvariantembeddedchartvalue1.Order = value;
            }
        }
        public String ColumnName
        {
            get
            {
                return webclientvariantembeddedchartvalue1.ColumnName;
            }
            set
            {
                webclientvariantembeddedchartvalue1.ColumnName = value;
            }
        }
        public void ToXMLFile(String bstrFileName)
        {
            webclientvariantembeddedchartvalue1.ToXMLFile(bstrFileName);
            // Execute runs only after the COM call returns, so an exception from the COM call
            // skips it.
            Execute(OriginalSapObject, "ToXMLFile");
        }
        public String ToXMLString()
        {
            String returnValue;
            returnValue = webclientvariantembeddedchartvalue1.ToXMLString();
            return returnValue;
        }
        public String GetXMLSchema()
        {
            String returnValue;
            returnValue = webclientvariantembeddedchartvalue1.GetXMLSchema();
            return returnValue;
        }
        public void FromXMLFile(String bstrFileName)
        {
            webclientvariantembeddedchartvalue1.FromXMLFile(bstrFileName);
            Execute(OriginalSapObject, "FromXMLFile");
        }
        public void FromXMLString(String bstrXML)
        {
            webclientvariantembeddedchartvalue1.FromXMLString(bstrXML);
            Execute(OriginalSapObject, "FromXMLString");
        }
        public override void DisposeImp()
        {
            CylaLia.SAP.Common.Memory.ReleaseCOMObject(OriginalSapObject);
            // After this, GetOriginalSapObject returns null.
            OriginalSapObject = null;
        }
        public override Object GetOriginalSapObject()
        {
            Object returnValue;
            returnValue = webclientvariantembeddedchartvalue1;
            return returnValue;
        }
        public override void SetOriginalSapObject(Object newObject)
        {
            // The dynamic conversion is resolved at runtime, so an object of the wrong type fails
            // at this assignment; null is accepted.
            webclientvariantembeddedchartvalue1 = (dynamic)newObject;
        }
    }
}
