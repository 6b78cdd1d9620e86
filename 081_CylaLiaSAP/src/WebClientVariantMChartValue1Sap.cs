/*
 * Adapts a SAPbobsCOM chart-value COM object to the CylaLia DI interface by holding one COM
 * instance and forwarding property and XML calls to it. The instance is set by the constructor or
 * SetOriginalSapObject, read back through OriginalSapObject or GetOriginalSapObject, and released
 * by DisposeImp. The file-writing and loading calls forward first, then hand the object and method
 * name to the inherited Execute. Token is only stored here and is never passed to the COM object.
 */
using System;
using CylaLia.SAP.Common;
using CylaLia.SAP.Wrapper;
using SAPbobsCOM;
using CylaLia.SAP.BaseCom;
using CylaLia.BaseLayer.DI;

namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(SAPbobsCOM.WebClientVariantMChartValue1))]
    internal class WebClientVariantMChartValue1Sap : BaseCOMBridge, CylaLia.BaseLayer.DI.WebClientVariantMChartValue1
    {
        /// <summary>
        /// Every forwarding member reads this one reference; after DisposeImp it is null, so later
        /// property or XML calls throw NullReferenceException.
        /// </summary>
        private SAPbobsCOM.WebClientVariantMChartValue1 webclientvariantmchartvalue1;
        private string _token;

        public SAPbobsCOM.WebClientVariantMChartValue1 OriginalSapObject
        {
            get { return webclientvariantmchartvalue1; }
            private set
            {
                webclientvariantmchartvalue1 = value;
            }
        }

        public WebClientVariantMChartValue1Sap(SAPbobsCOM.WebClientVariantMChartValue1 __webclientvariantmchartvalue1)
        {
            webclientvariantmchartvalue1 = __webclientvariantmchartvalue1;
        }

        public string Token
        {
            get
            {
                return _token;
            }

            set
            {
                _token = value;
            }
        }

        public string Guid { get { return webclientvariantmchartvalue1.Guid; } set { webclientvariantmchartvalue1.Guid = value; } }
        public int Order { get { return webclientvariantmchartvalue1.Order; } set { webclientvariantmchartvalue1.Order = value; } }
        public string ColumnName { get { return webclientvariantmchartvalue1.ColumnName; } set { webclientvariantmchartvalue1.ColumnName = value; } }

        public void ToXMLFile(string bstrFileName)
        {
            webclientvariantmchartvalue1.ToXMLFile(bstrFileName);
            
            // Execute runs only after the COM call returns, so an exception from the COM call
            // skips it; FromXMLFile and FromXMLString keep the same order.
            Execute(OriginalSapObject, "ToXMLFile");
        }

        public string ToXMLString()
        {
            // Unlike the file and load methods, this and GetXMLSchema do not call Execute.
            return webclientvariantmchartvalue1.ToXMLString();
        }

        public string GetXMLSchema()
        {
            return webclientvariantmchartvalue1.GetXMLSchema();
        }

        public void FromXMLFile(string bstrFileName)
        {
            webclientvariantmchartvalue1.FromXMLFile(bstrFileName);
            
            Execute(OriginalSapObject, "FromXMLFile");
        }

        public void FromXMLString(string bstrXML)
        {
            webclientvariantmchartvalue1.FromXMLString(bstrXML);
            
            Execute(OriginalSapObject, "FromXMLString");
        }

        public override void DisposeImp()
        {
            Common.Memory.ReleaseCOMObject(OriginalSapObject);
            // Nulling after release keeps the released COM object from being reached through this
            // wrapper.
            OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
        {
            return webclientvariantmchartvalue1;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // The dynamic cast defers the conversion to run time, so an object of another type
            // throws there, while null is accepted.
            webclientvariantmchartvalue1 = (dynamic)newObject;
        }
    }
}
