/*
 * Wraps an SAP Business One fixed asset end balance COM object behind the CylaLia
 * FixedAssetEndBalance interface. Every member reads or writes the single wrapped object held in
 * one field, so OriginalSapObject, GetOriginalSapObject and the forwarding properties all see the
 * same instance. Calls that load XML, or save it to a file, first run on the SAP object and then
 * pass it to the inherited Execute with the method name. DisposeImp ends the wrapper's use.
 */
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Common;
using CylaLia.SAP.Wrapper;
using SAPbobsCOM;
using System;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.SAP
{
    /// <summary>
    ///  Wraps FixedAssetEndBalance SAP Object
    /// </summary>
    [Wraps(WrapperType = typeof(SAPbobsCOM.FixedAssetEndBalance))]
    internal class FixedAssetEndBalanceSap : BaseCOMBridge, CylaLia.BaseLayer.DI.FixedAssetEndBalance
    {
        /// <summary>
        /// The one wrapped instance. The constructor, SetOriginalSapObject and the private
        /// OriginalSapObject setter replace it, and DisposeImp sets it to null.
        /// </summary>
        private SAPbobsCOM.FixedAssetEndBalance fixedassetendbalance;
        /// <summary>
        /// Kept only on this wrapper and never passed to the SAP object.
        /// </summary>
        private string token;
        [Log()]
        public SAPbobsCOM.FixedAssetEndBalance OriginalSapObject
        {
            get
            {                
                return fixedassetendbalance;
            }
            private set
            {
                fixedassetendbalance = value;
            }
        }

        [Log()]
        public FixedAssetEndBalanceSap(SAPbobsCOM.FixedAssetEndBalance __fixedassetendbalance)
        {
            // The argument is stored as given, with no null check, so a null makes later member
            // calls fail when they dereference it.
            fixedassetendbalance = __fixedassetendbalance;
        }

        [Log()]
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
        /// <summary>
        /// Only HistoricalAPC and SalvageValue forward writes. The other values have getters only,
        /// so callers can read them but not set them here.
        /// </summary>
        [Log()]
        public double HistoricalAPC
        {
            get
            {
                return fixedassetendbalance.HistoricalAPC;
            }

            set
            {
                fixedassetendbalance.HistoricalAPC = value;
            }
        }
        [Log()]
        public double AcquisitionCost
        {
            get
            {
                return fixedassetendbalance.AcquisitionCost;
            }
        }
        [Log()]
        public double NetBookValue
        {
            get
            {
                return fixedassetendbalance.NetBookValue;
            }
        }
        [Log()]
        public double HistoricalNBV
        {
            get
            {
                return fixedassetendbalance.HistoricalNBV;
            }
        }
        [Log()]
        public double OrdinaryDepreciationValue
        {
            get
            {
                return fixedassetendbalance.OrdinaryDepreciationValue;
            }
        }
        [Log()]
        public double UnplanedDepreciationValue
        {
            get
            {
                return fixedassetendbalance.UnplanedDepreciationValue;
            }
        }
        [Log()]
        public double SpecialDepreciationValue
        {
            get
            {
                return fixedassetendbalance.SpecialDepreciationValue;
            }
        }
        [Log()]
        public double WriteUp
        {
            get
            {
                return fixedassetendbalance.WriteUp;
            }
        }
        [Log()]
        public double SalvageValue
        {
            get
            {
                return fixedassetendbalance.SalvageValue;
            }

            set
            {
                fixedassetendbalance.SalvageValue = value;
            }
        }
        [Log()]
        public double Quantity
        {
            get
            {
                return fixedassetendbalance.Quantity;
            }
        }
        [Log()]
        public void ToXMLFile(string bstrFileName)
        {
            fixedassetendbalance.ToXMLFile(bstrFileName);
            // Runs only after the native call returns, and is given the same object that
            // OriginalSapObject exposes.
            Execute(OriginalSapObject, "ToXMLFile");
        }
        [Log()]
        public string ToXMLString()
        {
            // Unlike the loading calls and ToXMLFile, this returns the SAP result without calling
            // Execute. GetXMLSchema below does the same.
            return fixedassetendbalance.ToXMLString();
        }
        [Log()]
        public string GetXMLSchema()
        {
            return fixedassetendbalance.GetXMLSchema();
        }
        [Log()]
        public void FromXMLFile(string bstrFileName)
        {
            fixedassetendbalance.FromXMLFile(bstrFileName);
            Execute(OriginalSapObject, "FromXMLFile");
        }
        [Log()]
        public void FromXMLString(string bstrXML)
        {
            fixedassetendbalance.FromXMLString(bstrXML);
            Execute(OriginalSapObject, "FromXMLString");
        }
        [Log()]
        public override void DisposeImp()
        {
            // Releases the COM object first, while the field still refers to it. The field is then
            // cleared, so no other member should be called after this.
            Common.Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }
        [Log()]
        public override object GetOriginalSapObject()
        {
            return fixedassetendbalance;
        }
        [Log()]
        public override void SetOriginalSapObject(object newObject)
        {
            // The dynamic cast moves the type check to run time. An object that cannot convert to
            // FixedAssetEndBalance throws here instead of failing at compile time.
            fixedassetendbalance = (dynamic)newObject;
        }
    }
}
