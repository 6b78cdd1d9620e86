/*
 * Wraps a SAPbobsCOM FAAccountDetermination COM object behind the FAAccountDetermination
 * interface, forwarding each account property read and write straight to the wrapped object. The
 * XML members delegate to the COM object. The three that load or write a file or string then pass
 * the wrapped object and their own method name to the base class's Execute, while ToXMLString and
 * GetXMLSchema return the COM result without that call. The wrapped reference is the only state
 * shared by the members: the constructor sets it, SetOriginalSapObject can replace it, and
 * DisposeImp releases it and sets it to null. After that, any forwarding member throws
 * NullReferenceException.
 */
using System;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Common;
using CylaLia.SAP.Wrapper;

namespace CylaLia.SAP
{
    /// <summary>
    /// The attribute links this wrapper to SAPbobsCOM.FAAccountDetermination through its
    /// WrapperType setting.
    /// </summary>
    [Wraps(WrapperType = typeof(SAPbobsCOM.FAAccountDetermination))]
    internal class FAAccountDeterminationSap : BaseCOMBridge, FAAccountDetermination
    {
        /// <summary>
        /// This is the single backing field for the wrapped COM object, and every property and
        /// method below reads through it, so it must be non-null when any of them is called.
        /// </summary>
        private SAPbobsCOM.FAAccountDetermination faaccountdetermination;
        /// <summary>
        /// Returns the same reference as the field. The private setter lets DisposeImp clear it,
        /// while callers can only read it.
        /// </summary>
        public SAPbobsCOM.FAAccountDetermination OriginalSapObject
        {
            get { return faaccountdetermination; }
            private set { faaccountdetermination = value; }
        }

        /// <summary>
        /// Stores the given COM object as is, with no null check, so a null argument only surfaces
        /// at the first property or method call.
        /// </summary>
        public FAAccountDeterminationSap(SAPbobsCOM.FAAccountDetermination __faaccountdetermination) => faaccountdetermination = __faaccountdetermination;
        /// <summary>
        /// Unlike the account properties, this value lives only on the wrapper and is never handed
        /// to the COM object. It therefore does not appear in the XML written by ToXMLFile or
        /// returned by ToXMLString.
        /// </summary>
        private string token;

        public string Token
        {
            get { return token; }
            set { token = value; }
        }
        /// <summary>
        /// This and each following account property are pure pass-throughs. The getter and setter
        /// read or write the same-named property of the COM object with no caching or validation
        /// here, so an assignment reaches the COM object at once.
        /// </summary>
        public string Code
        {
            get
            {
                return faaccountdetermination.Code;
            }
            set
            {
                faaccountdetermination.Code = value;
            }
        }
        public string Description
        {
            get
            {
                return faaccountdetermination.Description;
            }
            set
            {
                faaccountdetermination.Description = value;
            }
        }
        public string AssetBalanceSheetAccount
        {
            get
            {
                return faaccountdetermination.AssetBalanceSheetAccount;
            }
            set
            {
                faaccountdetermination.AssetBalanceSheetAccount = value;
            }
        }
        public string ClearingAccountAcquisition
        {
            get
            {
                return faaccountdetermination.ClearingAccountAcquisition;
            }
            set
            {
                faaccountdetermination.ClearingAccountAcquisition = value;
            }
        }
        public string RevaluationReserveAccount
        {
            get
            {
                return faaccountdetermination.RevaluationReserveAccount;
            }
            set
            {
                faaccountdetermination.RevaluationReserveAccount = value;
            }
        }
        public string RevaluationReserveClearing
        {
            get
            {
                return faaccountdetermination.RevaluationReserveClearing;
            }
            set
            {
                faaccountdetermination.RevaluationReserveClearing = value;
            }
        }
        public string OrdinaryDepreciation
        {
            get
            {
                return faaccountdetermination.OrdinaryDepreciation;
            }
            set
            {
                faaccountdetermination.OrdinaryDepreciation = value;
            }
        }
        public string AccumulatedOrdinaryDepr
        {
            get
            {
                return faaccountdetermination.AccumulatedOrdinaryDepr;
            }
            set
            {
                faaccountdetermination.AccumulatedOrdinaryDepr = value;
            }
        }
        public string UnplannedDepreciation
        {
            get
            {
                return faaccountdetermination.UnplannedDepreciation;
            }
            set
            {
                faaccountdetermination.UnplannedDepreciation = value;
            }
        }
        public string AccumulatedUnplannedDepr
        {
            get
            {
                return faaccountdetermination.AccumulatedUnplannedDepr;
            }
            set
            {
                faaccountdetermination.AccumulatedUnplannedDepr = value;
            }
        }
        public string SpecialDepreciation
        {
            get
            {
                return faaccountdetermination.SpecialDepreciation;
            }
            set
            {
                faaccountdetermination.SpecialDepreciation = value;
            }
        }
        public string AccumulatedSpecialDepr
        {
            get
            {
                return faaccountdetermination.AccumulatedSpecialDepr;
            }
            set
            {
                faaccountdetermination.AccumulatedSpecialDepr = value;
            }
        }
        public string RevenuefromAssetSalesNet
        {
            get
            {
                return faaccountdetermination.RevenuefromAssetSalesNet;
            }
            set
            {
                faaccountdetermination.RevenuefromAssetSalesNet = value;
            }
        }
        public string RetirementwithExpenseNet
        {
            get
            {
                return faaccountdetermination.RetirementwithExpenseNet;
            }
            set
            {
                faaccountdetermination.RetirementwithExpenseNet = value;
            }
        }
        public string RetirementwithRevenueNet
        {
            get
            {
                return faaccountdetermination.RetirementwithRevenueNet;
            }
            set
            {
                faaccountdetermination.RetirementwithRevenueNet = value;
            }
        }
        public string LeavewithExpenseNBVGross
        {
            get
            {
                return faaccountdetermination.LeavewithExpenseNBVGross;
            }
            set
            {
                faaccountdetermination.LeavewithExpenseNBVGross = value;
            }
        }
        public string LeavewithRevenueNBVGross
        {
            get
            {
                return faaccountdetermination.LeavewithRevenueNBVGross;
            }
            set
            {
                faaccountdetermination.LeavewithRevenueNBVGross = value;
            }
        }
        public string RevenueAccountforRetirement
        {
            get
            {
                return faaccountdetermination.RevenueAccountforRetirement;
            }
            set
            {
                faaccountdetermination.RevenueAccountforRetirement = value;
            }
        }
        public string RevenueClearingAccount
        {
            get
            {
                return faaccountdetermination.RevenueClearingAccount;
            }
            set
            {
                faaccountdetermination.RevenueClearingAccount = value;
            }
        }
        /// <summary>
        /// The COM object writes the file first, and only then is Execute called with the wrapped
        /// object and "ToXMLFile". If the COM call throws, Execute is not reached.
        /// </summary>
        public void ToXMLFile(string bstrFileName)
        {
            faaccountdetermination.ToXMLFile(bstrFileName);
            Execute(OriginalSapObject, "ToXMLFile");
        }
        /// <summary>
        /// Unlike the file and string loaders, this returns the COM result directly without calling
        /// Execute.
        /// </summary>
        public string ToXMLString()
        {
            return faaccountdetermination.ToXMLString();
        }
        public string GetXMLSchema()
        {
            return faaccountdetermination.GetXMLSchema();
        }
        /// <summary>
        /// Loading replaces the values the properties above will return. Execute runs afterwards
        /// with "FromXMLFile", and only if the load did not throw.
        /// </summary>
        public void FromXMLFile(string bstrFileName)
        {
            faaccountdetermination.FromXMLFile(bstrFileName);
            Execute(OriginalSapObject, "FromXMLFile");
        }
        /// <summary>
        /// Follows the same load-then-Execute order as FromXMLFile, taking the XML text directly
        /// instead of a file name.
        /// </summary>
        public void FromXMLString(string bstrXML)
        {
            faaccountdetermination.FromXMLString(bstrXML);
            Execute(OriginalSapObject, "FromXMLString");
        }

        /// <summary>
        /// Hands the COM object to Common.Memory.ReleaseCOMObject and then clears it through the
        /// private setter. A second call would pass null to ReleaseCOMObject.
        /// </summary>
        public override void DisposeImp()
        {
            Common.Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }

        /// <summary>
        /// Returns the current reference, which is null after DisposeImp, typed as object for the
        /// base class.
        /// </summary>
        public override object GetOriginalSapObject()
        {
            return faaccountdetermination;
        }

        /// <summary>
        /// The dynamic cast defers the type check to runtime, so an object that cannot convert to
        /// SAPbobsCOM.FAAccountDetermination fails here at runtime rather than at compile time. A
        /// null argument is accepted and leaves the wrapper unusable until a valid object is set.
        /// </summary>
        public override void SetOriginalSapObject(object newObject)
        {
            faaccountdetermination = (dynamic)newObject;
        }
    }
}
