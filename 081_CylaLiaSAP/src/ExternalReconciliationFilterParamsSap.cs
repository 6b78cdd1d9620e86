/*
 * Wraps a SAP Business One DI API external reconciliation filter-parameters COM object behind the
 * CylaLia.BaseLayer.DI interface. Each range property (account codes, reconciliation dates,
 * reconciliation numbers) reads and writes the held COM object directly, and the account-type enum
 * is converted between the two enum types in both directions. The XML methods call the COM object,
 * and those returning nothing then also pass the object and method name to Execute from
 * BaseCOMBridge. DisposeImp releases the COM object and clears the field, so any later forwarded
 * member throws a NullReferenceException.
 */
using System;
using CylaLia.SAP.Wrapper;
using CylaLia.SAP.BaseCom;
using SAPbobsCOM;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.Common;

namespace CylaLia.SAP
{
    /// <summary>
    /// The attribute names the SAP COM type that this class stands in for.
    /// </summary>
    [Wraps(WrapperType = typeof(SAPbobsCOM.ExternalReconciliationFilterParams))]
    class ExternalReconciliationFilterParamsSap : BaseCOMBridge, CylaLia.BaseLayer.DI.ExternalReconciliationFilterParams
    {
        #region Wrapper

        /// <summary>
        /// Reads and writes the same field that every forwarding member uses. The private setter
        /// means only the constructor assigns through here, while SetOriginalSapObject writes the
        /// field directly.
        /// </summary>
        public SAPbobsCOM.ExternalReconciliationFilterParams OriginalSapObject
        {
            get
            {
                return (SAPbobsCOM.ExternalReconciliationFilterParams)externalreconciliationfilterparams;
            }
            private set
            {
                externalreconciliationfilterparams = (SAPbobsCOM.ExternalReconciliationFilterParams)value;
            }
        }

        #endregion

        #region Members

        private SAPbobsCOM.ExternalReconciliationFilterParams externalreconciliationfilterparams;

        /// <summary>
        /// Token lives only in this wrapper and is never copied to or from the COM object.
        /// </summary>
        private string token;

        #endregion

        #region Constructors

        public ExternalReconciliationFilterParamsSap(SAPbobsCOM.ExternalReconciliationFilterParams __externalreconciliationfilterparams)
        {
            OriginalSapObject = __externalreconciliationfilterparams;
        }

        #endregion
        #region Property Wrappers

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

        public string AccountCodeFrom
        {
            get
            {
                // No null check is made, so after DisposeImp every forwarding getter and setter
                // like this one throws.
                return externalreconciliationfilterparams.AccountCodeFrom;
            }
            set
            {
                externalreconciliationfilterparams.AccountCodeFrom = value;
            }
        }

        public string AccountCodeTo
        {
            get
            {
                return externalreconciliationfilterparams.AccountCodeTo;
            }
            set
            {
                externalreconciliationfilterparams.AccountCodeTo = value;
            }
        }

        public DateTime ReconciliationDateFrom
        {
            get
            {
                return externalreconciliationfilterparams.ReconciliationDateFrom;
            }
            set
            {
                externalreconciliationfilterparams.ReconciliationDateFrom = value;
            }
        }

        public DateTime ReconciliationDateTo
        {
            get
            {
                return externalreconciliationfilterparams.ReconciliationDateTo;
            }
            set
            {
                externalreconciliationfilterparams.ReconciliationDateTo = value;
            }
        }

        public int ReconciliationNoFrom
        {
            get
            {
                return externalreconciliationfilterparams.ReconciliationNoFrom;
            }
            set
            {
                externalreconciliationfilterparams.ReconciliationNoFrom = value;
            }
        }

        public int ReconciliationNoTo
        {
            get
            {
                return externalreconciliationfilterparams.ReconciliationNoTo;
            }
            set
            {
                externalreconciliationfilterparams.ReconciliationNoTo = value;
            }
        }

        public CylaLia.BaseLayer.DI.ReconciliationAccountTypeEnum ReconciliationAccountType
        {
            get
            {
                // The COM value is boxed to object so that one generic ConvertEnum helper can map
                // it to the layer's enum. The setter below uses the same helper in the other
                // direction.
                return Wrapper.Wrapper.ConvertEnum<CylaLia.BaseLayer.DI.ReconciliationAccountTypeEnum>((object)externalreconciliationfilterparams.ReconciliationAccountType);
            }
            set
            {
                externalreconciliationfilterparams.ReconciliationAccountType = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.ReconciliationAccountTypeEnum>((object)value);
            }
        }

        #endregion

        #region Methods Wrapped

        public void ToXMLFile(string bstrFileName)
        {
            externalreconciliationfilterparams.ToXMLFile(bstrFileName);
            // The COM call has already run when Execute receives the object and the method name.
            // ToXMLString and GetXMLSchema return their results without calling Execute.
            Execute(OriginalSapObject, "ToXMLFile");
        }

        public string ToXMLString()
        {
            string result;
            result = externalreconciliationfilterparams.ToXMLString();
            return result;
        }

        public string GetXMLSchema()
        {
            string result;
            result = externalreconciliationfilterparams.GetXMLSchema();
            return result;
        }

        public void FromXMLFile(string bstrFileName)
        {
            externalreconciliationfilterparams.FromXMLFile(bstrFileName);
            // Loading replaces the COM object's filter values, so later getters return the values
            // read from the file.
            Execute(OriginalSapObject, "FromXMLFile");
        }

        public void FromXMLString(string bstrXML)
        {
            externalreconciliationfilterparams.FromXMLString(bstrXML);
            Execute(OriginalSapObject, "FromXMLString");
        }

        #endregion

        #region Methods

        public override void DisposeImp()
        {
            // The reference must still be set when it is handed to ReleaseCOMObject. Clearing it
            // afterwards stops the wrapper from touching the released object.
            Common.Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
        {
            object result;
            // Returns the raw field, which is null after DisposeImp.
            result = externalreconciliationfilterparams;
            return result;
        }

        public override void SetOriginalSapObject(dynamic newObject)
        {
            // The dynamic value is converted to the COM interface type at run time. An object of
            // another type makes this assignment throw.
            externalreconciliationfilterparams = newObject;
        }

        #endregion
    }
}
