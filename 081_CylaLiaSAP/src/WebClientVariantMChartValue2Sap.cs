/*
 * Wraps one SAPbobsCOM WebClientVariantMChartValue2 COM object and forwards its Guid, Order and
 * ColumnName properties and its XML methods straight to it. The file and FromXMLString calls also
 * report the call to the base bridge by method name once the COM call has finished. Dispose
 * releases the COM object, and the Set and Get methods let the base class swap or read it.
 */
using CylaLia.SAP;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;
using System;

namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(SAPbobsCOM.WebClientVariantMChartValue2))]
    internal class WebClientVariantMChartValue2Sap : BaseCOMBridge, BaseLayer.DI.WebClientVariantMChartValue2
    {
        /// <summary>
        /// Shares its backing field with GetOriginalSapObject and SetOriginalSapObject, so a change
        /// through any of the three is seen by all.
        /// </summary>
        public SAPbobsCOM.WebClientVariantMChartValue2 OriginalSapObject { get { return webclientvariantmchartvalue2; } private set { webclientvariantmchartvalue2 = value; } }
        SAPbobsCOM.WebClientVariantMChartValue2 webclientvariantmchartvalue2;
        private string token;

        public WebClientVariantMChartValue2Sap(SAPbobsCOM.WebClientVariantMChartValue2 __webclientvariantmchartvalue2)
        {
            this.webclientvariantmchartvalue2 = __webclientvariantmchartvalue2;
        }
        /// <summary>
        /// Token is kept only on the wrapper and is never passed to the COM object.
        /// </summary>
        public string Token
        {
            get
            {
                return this.token;
            }
            set
            {
                this.token = value;
            }
        }
        public string Guid
        {
            get
            {
                return webclientvariantmchartvalue2.Guid;
            }
            set
            {
                webclientvariantmchartvalue2.Guid = value;
            }

        }
        public int Order
        {
            get
            {
                return webclientvariantmchartvalue2.Order;
            }
            set
            {
                webclientvariantmchartvalue2.Order = value;
            }

        }
        public string ColumnName
        {
            get
            {
                return webclientvariantmchartvalue2.ColumnName;
            }
            set
            {
                webclientvariantmchartvalue2.ColumnName = value;
            }

        }
        public void ToXMLFile(string bstrFileName)
        {
            webclientvariantmchartvalue2.ToXMLFile(bstrFileName);
            // Execute runs only after the COM call returns; if that call throws, Execute is
            // skipped.
            base.Execute(OriginalSapObject, "ToXMLFile");
        }
        public string ToXMLString()
        {
            // Unlike the file and FromXMLString calls, this one and GetXMLSchema are not followed
            // by Execute.
            return webclientvariantmchartvalue2.ToXMLString();
        }
        public string GetXMLSchema()
        {
            return webclientvariantmchartvalue2.GetXMLSchema();
        }
        public void FromXMLFile(string bstrFileName)
        {
            webclientvariantmchartvalue2.FromXMLFile(bstrFileName);
            base.Execute(OriginalSapObject, "FromXMLFile");
        }
        public void FromXMLString(string bstrXML)
        {
            webclientvariantmchartvalue2.FromXMLString(bstrXML);
            base.Execute(OriginalSapObject, "FromXMLString");
        }
        public override void DisposeImp()
        {
            CylaLia.SAP.Common.Memory.ReleaseCOMObject(OriginalSapObject);
            // With the field null, any later property or method call on this wrapper throws
            // NullReferenceException.
            OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
        {
            return webclientvariantmchartvalue2;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // The dynamic cast checks the type at run time, not at compile time; null is stored as
            // it is.
            this.webclientvariantmchartvalue2 = (dynamic)newObject;
        }
    }
}
