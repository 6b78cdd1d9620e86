/*
 * Wraps an SAPbobsCOM WebClientListviewFilterCondition COM object behind the CylaLia.BaseLayer.DI
 * interface, and forwards each property and XML method straight to the wrapped object. The three
 * methods that write or load XML also call the inherited Execute with the wrapped object and the
 * method name once the COM call returns, while the two read-only XML methods do not. DisposeImp
 * releases the COM object and clears the shared reference, so calling any forwarding member
 * afterwards throws a NullReferenceException.
 */
using CylaLia.BaseLayer.DI;
using CylaLia.BaseLayer.Diagnostics;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Common;
using CylaLia.SAP.Wrapper;
using SAPbobsCOM;
using System;

namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(SAPbobsCOM.WebClientListviewFilterCondition))]
    class WebClientListviewFilterConditionSap : BaseCOMBridge, CylaLia.BaseLayer.DI.WebClientListviewFilterCondition
    {
        private SAPbobsCOM.WebClientListviewFilterCondition webclientlistviewfiltercondition;
        /// <summary>
        /// Backing store for Token. Only Token reads or writes it, and it is never passed to the
        /// COM object.
        /// </summary>
        private string swt;

        /// <summary>
        /// Shares its storage with GetOriginalSapObject and SetOriginalSapObject. Within this
        /// class, the private setter is used only by DisposeImp to clear the reference.
        /// </summary>
        public SAPbobsCOM.WebClientListviewFilterCondition OriginalSapObject { get => webclientlistviewfiltercondition; private set => webclientlistviewfiltercondition = value; }

        /// <summary>
        /// The argument is not checked. A null argument makes every forwarding member throw on
        /// first use.
        /// </summary>
        public WebClientListviewFilterConditionSap(SAPbobsCOM.WebClientListviewFilterCondition __webclientlistviewfiltercondition) : base()
        {
            webclientlistviewfiltercondition = __webclientlistviewfiltercondition;
        }
        public string Token
        {
            get => swt; set => swt = value;
        }

        /// <summary>
        /// Each property reads and writes the COM object directly on every access, with no caching.
        /// </summary>
        public string Guid
        {
            get
            {
                string retValue = webclientlistviewfiltercondition.Guid;

                return retValue;
            }
            set
            {
                webclientlistviewfiltercondition.Guid = value;
            }
        }

        public int Order
        {
            get
            {
                int retValue = webclientlistviewfiltercondition.Order;

                return retValue;
            }
            set
            {
                webclientlistviewfiltercondition.Order = value;
            }
        }

        public string ColumnName
        {
            get
            {
                string retValue = webclientlistviewfiltercondition.ColumnName;

                return retValue;
            }
            set
            {
                webclientlistviewfiltercondition.ColumnName = value;
            }
        }

        public string CompareExpression
        {
            get
            {
                string retValue = webclientlistviewfiltercondition.CompareExpression;

                return retValue;
            }
            set
            {
                webclientlistviewfiltercondition.CompareExpression = value;
            }
        }

        public string Value
        {
            get
            {
                string retValue = webclientlistviewfiltercondition.Value;

                return retValue;
            }
            set
            {
                webclientlistviewfiltercondition.Value = value;
            }
        }

        public void ToXMLFile(string bstrFileName)
        {

            webclientlistviewfiltercondition.ToXMLFile(bstrFileName);
            // Execute runs only if the COM call above did not throw, and it receives the same
            // object that call used.
            Execute(OriginalSapObject, "ToXMLFile");
        }

        public string ToXMLString()
        {
            string retValue = webclientlistviewfiltercondition.ToXMLString();

            return retValue;
        }

        public string GetXMLSchema()
        {
            string retValue = webclientlistviewfiltercondition.GetXMLSchema();

            return retValue;
        }

        public void FromXMLFile(string bstrFileName)
        {

            webclientlistviewfiltercondition.FromXMLFile(bstrFileName);
            Execute(OriginalSapObject, "FromXMLFile");
        }

        public void FromXMLString(string bstrXML)
        {

            webclientlistviewfiltercondition.FromXMLString(bstrXML);
            Execute(OriginalSapObject, "FromXMLString");
        }
        public override void DisposeImp()
        {
            // The object is released before the reference is cleared, so the release still has the
            // object to work on.
            Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }

        public override object GetOriginalSapObject() => webclientlistviewfiltercondition;

        /// <summary>
        /// A wrong type throws InvalidCastException, and null is stored as is. The previous object
        /// is not released.
        /// </summary>
        public override void SetOriginalSapObject(object newObject) => webclientlistviewfiltercondition = (SAPbobsCOM.WebClientListviewFilterCondition)newObject;
    }
}
