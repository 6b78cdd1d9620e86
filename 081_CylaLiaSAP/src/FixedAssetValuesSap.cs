/*
 * Wraps a SAPbobsCOM.FixedAssetValues COM object behind the SapBC.FixedAssetValues interface. It
 * forwards the read-only value properties and the XML import and export calls to that object. A
 * single field holds the wrapped object, and the constructor, OriginalSapObject,
 * GetOriginalSapObject and SetOriginalSapObject all read or replace it, so every member acts on
 * whichever object was stored last. After a file or string load, and after a file export, the base
 * bridge's Execute is called with the method name. DisposeImp releases the COM object and clears
 * the field, so members should not be used after disposal.
 */
using SapBC = CylaLia.BaseLayer.DI;
using SAPbobsCOM;
using System;
using CylaLia.SAP.Wrapper;

namespace CylaLia.SAP
{
    [global::CylaLia.SAP.Wrapper.Wraps(WrapperType = typeof(SAPbobsCOM.FixedAssetValues))]
    class FixedAssetValuesSap : CylaLia.SAP.BaseCom.BaseCOMBridge, SapBC.FixedAssetValues
    {
        #region "Variables"
        private SAPbobsCOM.FixedAssetValues fixedassetvalues;
        /// <summary>
        /// Only set and returned through Token; nothing else in this class reads it.
        /// </summary>
        private string token;
        #endregion

        #region "IBaseSap"
        public SAPbobsCOM.FixedAssetValues OriginalSapObject { get { return fixedassetvalues; } private set { fixedassetvalues = value; } }
        #endregion

        #region "Constructor"
        public FixedAssetValuesSap(SAPbobsCOM.FixedAssetValues __fixedassetvalues)
        {
            fixedassetvalues = __fixedassetvalues;
        }
        #endregion

        #region "Properties"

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

        public SapBC.AssetTransactionTypeEnum TransactionType
        {
            get
            {
                // Goes through Wrapper.ConvertEnum instead of a direct cast, so the mapping
                // between the COM enum and the layer's enum is decided there.
                return CylaLia.SAP.Wrapper.Wrapper.ConvertEnum<SapBC.AssetTransactionTypeEnum>(fixedassetvalues.TransactionType);
            }
        }

        public double AcquisitionCost
        {
            get
            {
                return fixedassetvalues.AcquisitionCost;
            }
        }

        public double Quantity
        {
            get
            {
                return fixedassetvalues.Quantity;
            }
        }

        public double DepreciationValue
        {
            get
            {
                return fixedassetvalues.DepreciationValue;
            }
        }

        public double NetBookValue
        {
            get
            {
                return fixedassetvalues.NetBookValue;
            }
        }

        public double OrdinaryDepreciationValue
        {
            get
            {
                return fixedassetvalues.OrdinaryDepreciationValue;
            }
        }

        public double UnplanedDepreciationValue
        {
            get
            {
                return fixedassetvalues.UnplanedDepreciationValue;
            }
        }

        public double SpecialDepreciationValue
        {
            get
            {
                return fixedassetvalues.SpecialDepreciationValue;
            }
        }

        public double WriteUp
        {
            get
            {
                return fixedassetvalues.WriteUp;
            }
        }

        public double Appreciation
        {
            get
            {
                return fixedassetvalues.Appreciation;
            }
        }
        #endregion

        #region "Methods"

        public void ToXMLFile(string bstrFileName)
        {
            try
            {
                fixedassetvalues.ToXMLFile(bstrFileName);
                // Execute runs only after the COM call returns; if ToXMLFile throws, Execute is
                // skipped and the bare throw passes the exception on with its original stack
                // trace.
                Execute(OriginalSapObject, "ToXMLFile");
            }
            catch (Exception)
            {
                throw;
            }
        }

        public string ToXMLString()
        {
            try
            {
                // Unlike the load methods and ToXMLFile, the string and schema getters make no
                // Execute call and just return the COM result.
                return (string)fixedassetvalues.ToXMLString();
            }
            catch (Exception)
            {
                throw;
            }
        }

        public string GetXMLSchema()
        {
            try
            {
                return (string)fixedassetvalues.GetXMLSchema();
            }
            catch (Exception)
            {
                throw;
            }
        }

        public void FromXMLFile(string bstrFileName)
        {
            try
            {
                fixedassetvalues.FromXMLFile(bstrFileName);
                // Same order as ToXMLFile: the base bridge is told of the load only once the COM
                // object has accepted the file.
                Execute(OriginalSapObject, "FromXMLFile");
            }
            catch (Exception)
            {
                throw;
            }
        }

        public void FromXMLString(string bstrXML)
        {
            try
            {
                fixedassetvalues.FromXMLString(bstrXML);
                Execute(OriginalSapObject, "FromXMLString");
            }
            catch (Exception)
            {
                throw;
            }
        }
        #endregion

        #region "IDisposable"
        public override void DisposeImp()
        {
            try
            {
                // The release must come before nulling the field, because OriginalSapObject is the
                // only reference this class passes to the release call.
                Common.Memory.ReleaseCOMObject(OriginalSapObject);
                OriginalSapObject = null;
            }
            catch (Exception)
            {
                throw;
            }
        }
        #endregion

        public override object GetOriginalSapObject()
        {
            try
            {
                // Returns the same field as OriginalSapObject, but typed as object so callers that
                // only know the base bridge can reach it.
                return fixedassetvalues;
            }
            catch (Exception)
            {
                throw;
            }
        }

        public override void SetOriginalSapObject(object newObject)
        {
            try
            {
                // Casting through dynamic leaves the type check to run time, so an object that
                // cannot convert to FixedAssetValues fails here and is rethrown, while null is
                // simply stored.
                fixedassetvalues = (dynamic)newObject;
            }
            catch (Exception)
            {
                throw;
            }
        }
    }
}
