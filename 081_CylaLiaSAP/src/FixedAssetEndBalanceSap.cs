using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Common;
using CylaLia.SAP.Wrapper;
using SAPbobsCOM;
using System;

namespace CylaLia.SAP
{
    /// <summary>
    ///  Wraps FixedAssetEndBalance SAP Object
    /// </summary>
    [Wraps(WrapperType = typeof(SAPbobsCOM.FixedAssetEndBalance))]
    internal class FixedAssetEndBalanceSap : BaseCOMBridge, CylaLia.BaseLayer.DI.FixedAssetEndBalance
    {
        /// <summary>
        /// Every member reads or writes through this field; the wrapper keeps no copy of the
        /// values.
        /// </summary>
        private SAPbobsCOM.FixedAssetEndBalance fixedassetendbalance;
        /// <summary>
        /// Token is only stored and returned; nothing in this class reads it.
        /// </summary>
        private string token;
        [Logging.Log()]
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

        [Logging.Log()]
        public FixedAssetEndBalanceSap(SAPbobsCOM.FixedAssetEndBalance __fixedassetendbalance)
        {
            // A null argument is accepted here and fails only on first member access.
            fixedassetendbalance = __fixedassetendbalance;
        }

        [Logging.Log()]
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
        /// HistoricalAPC and SalvageValue are the only values with setters; the rest are read-only
        /// here.
        /// </summary>
        [Logging.Log()]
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
        [Logging.Log()]
        public double AcquisitionCost
        {
            get
            {
                return fixedassetendbalance.AcquisitionCost;
            }
        }
        [Logging.Log()]
        public double NetBookValue
        {
            get
            {
                return fixedassetendbalance.NetBookValue;
            }
        }
        [Logging.Log()]
        public double HistoricalNBV
        {
            get
            {
                return fixedassetendbalance.HistoricalNBV;
            }
        }
        [Logging.Log()]
        public double OrdinaryDepreciationValue
        {
            get
            {
                return fixedassetendbalance.OrdinaryDepreciationValue;
            }
        }
        [Logging.Log()]
        public double UnplanedDepreciationValue
        {
            get
            {
                return fixedassetendbalance.UnplanedDepreciationValue;
            }
        }
        [Logging.Log()]
        public double SpecialDepreciationValue
        {
            get
            {
                return fixedassetendbalance.SpecialDepreciationValue;
            }
        }
        [Logging.Log()]
        public double WriteUp
        {
            get
            {
                return fixedassetendbalance.WriteUp;
            }
        }
        [Logging.Log()]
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
        [Logging.Log()]
        public double Quantity
        {
            get
            {
                return fixedassetendbalance.Quantity;
            }
        }
        [Logging.Log()]
        public void ToXMLFile(string bstrFileName)
        {
            fixedassetendbalance.ToXMLFile(bstrFileName);
            // Execute runs after the wrapped call returns, so it sees the object only once the
            // export has been handed to it.
            Execute(OriginalSapObject, "ToXMLFile");
        }
        [Logging.Log()]
        public string ToXMLString()
        {
            return fixedassetendbalance.ToXMLString();
        }
        [Logging.Log()]
        public string GetXMLSchema()
        {
            return fixedassetendbalance.GetXMLSchema();
        }
        [Logging.Log()]
        public void FromXMLFile(string bstrFileName)
        {
            fixedassetendbalance.FromXMLFile(bstrFileName);
            // Execute runs after the import, when the object already holds the loaded values;
            // moving it before the call would change what it sees.
            Execute(OriginalSapObject, "FromXMLFile");
        }
        [Logging.Log()]
        public void FromXMLString(string bstrXML)
        {
            fixedassetendbalance.FromXMLString(bstrXML);
            Execute(OriginalSapObject, "FromXMLString");
        }
        [Logging.Log()]
        public override void DisposeImp()
        {
            // The COM object is released explicitly instead of waiting on the garbage collector,
            // and the field is then set to null. Any member used after disposal dereferences that
            // null field and throws.
            Common.Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }
        [Logging.Log()]
        public override object GetOriginalSapObject()
        {
            return fixedassetendbalance;
        }
        [Logging.Log()]
        public override void SetOriginalSapObject(object newObject)
        {
            // The dynamic cast binds at run time, so an object of another type fails here with a
            // runtime binder exception rather than at compile time. A null argument is stored as
            // is.
            fixedassetendbalance = (dynamic)newObject;
        }
    }
}
