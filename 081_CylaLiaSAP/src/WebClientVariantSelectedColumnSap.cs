/*
 * Wraps an SAPbobsCOM.WebClientVariantSelectedColumn COM object behind the
 * WebClientVariantSelectedColumn interface. Guid, Order, ColumnName and the XML methods forward
 * straight to the wrapped object. Token is the exception and lives only in this wrapper. The file
 * and load XML methods also hand the object and the method name to the inherited Execute. Dispose
 * releases the COM object, and the base-class accessors let the wrapped object be read or swapped.
 */
using CylaLia.BaseLayer.DI;
using CylaLia.BaseLayer;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Common;
using CylaLia.SAP.Wrapper;

namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(SAPbobsCOM.WebClientVariantSelectedColumn))]
    internal class WebClientVariantSelectedColumnSap : BaseCOMBridge, WebClientVariantSelectedColumn
    {
        private SAPbobsCOM.WebClientVariantSelectedColumn webclientvariantselectedcolumn;
        /// <summary>
        /// Backs Token; it is kept only here and is never passed to the wrapped SAP object.
        /// </summary>
        private string tgl;
        public SAPbobsCOM.WebClientVariantSelectedColumn OriginalSapObject { get { return webclientvariantselectedcolumn; } private set { webclientvariantselectedcolumn = value; } }

        /// <summary>
        /// Stores the given COM object without a check, so every forwarding member relies on it
        /// being set.
        /// </summary>
        public WebClientVariantSelectedColumnSap(SAPbobsCOM.WebClientVariantSelectedColumn __webclientvariantselectedcolumn)
        {
            webclientvariantselectedcolumn = __webclientvariantselectedcolumn;
        }

        public string Token
        {
            get
            {
                return tgl;
            }
            set
            {
                tgl = value;
            }
        }

        public string Guid
        {
            get
            {
                return webclientvariantselectedcolumn.Guid;
            }
            set
            {
                webclientvariantselectedcolumn.Guid = value;
            }
        }

        public int Order
        {
            get
            {
                return webclientvariantselectedcolumn.Order;
            }
            set
            {
                webclientvariantselectedcolumn.Order = value;
            }
        }

        public string ColumnName
        {
            get
            {
                return webclientvariantselectedcolumn.ColumnName;
            }
            set
            {
                webclientvariantselectedcolumn.ColumnName = value;
            }
        }

        public void ToXMLFile(string bstrFileName)
        {
            webclientvariantselectedcolumn.ToXMLFile(bstrFileName);
            // Execute runs only after the COM call returns; ToXMLString and GetXMLSchema below
            // skip this step and just return the COM result.
            Execute(OriginalSapObject, "ToXMLFile");
        }

        public string ToXMLString()
        {
            return webclientvariantselectedcolumn.ToXMLString();
        }

        public string GetXMLSchema()
        {
            return webclientvariantselectedcolumn.GetXMLSchema();
        }

        public void FromXMLFile(string bstrFileName)
        {
            webclientvariantselectedcolumn.FromXMLFile(bstrFileName);
            Execute(OriginalSapObject, "FromXMLFile");
        }

        public void FromXMLString(string bstrXML)
        {
            webclientvariantselectedcolumn.FromXMLString(bstrXML);
            Execute(OriginalSapObject, "FromXMLString");
        }

        public override void DisposeImp()
        {
            // Clears the field through the property setter after release, so any later forwarding
            // call reaches a null reference.
            Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
        {
            return webclientvariantselectedcolumn;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // The dynamic cast moves the type check to run time, so an object of another type
            // fails at this assignment.
            webclientvariantselectedcolumn = (dynamic)newObject;
        }
    }
}
