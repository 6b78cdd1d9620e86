/*
 * Exposes the pro-rata transfer settings and XML import of a wrapped SAPbobsCOM depreciation type.
 * Properties convert between the wrapper's enum types and the SAPbobsCOM enums through
 * Wrapper.ConvertEnum. The import methods forward to the wrapped object and then call Execute.
 */
using CylaLia.SAP.Wrapper;
using CylaLia.BaseLayer.DI;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.SAP
{    
    internal partial class DepreciationTypeSap : BaseCom.BaseCOMBridge, DepreciationType
    {
        /// <summary>
        /// The setter converts the value to the SAPbobsCOM enum, and the getter converts it back to
        /// the wrapper enum.
        /// </summary>
        public TransferSourceProRataTypeEnum TransferSourceProRataType
        {
            get
            {
                return Wrapper.Wrapper.ConvertEnum<TransferSourceProRataTypeEnum>(this.depreciationtype.TransferSourceProRataType);
            }
            set
            {
                this.depreciationtype.TransferSourceProRataType = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.TransferSourceProRataTypeEnum>(value);
            }
        }
        public TransferTargetProRataTypeEnum TransferTargetProRataType
        {
            get
            {
                return Wrapper.Wrapper.ConvertEnum<TransferTargetProRataTypeEnum>(this.depreciationtype.TransferTargetProRataType);
            }
            set
            {
                this.depreciationtype.TransferTargetProRataType = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.TransferTargetProRataTypeEnum>(value);
            }
        }
        /// <summary>
        /// Returns the wrapped object's schema as it is, with no Execute call afterwards, unlike
        /// the import methods.
        /// </summary>
        public string GetXMLSchema()
        {
            return this.depreciationtype.GetXMLSchema();
        }
        public void FromXMLFile(string bstrFileName)
        {
            this.depreciationtype.FromXMLFile(bstrFileName);
            // Execute is reached only if loading the file did not throw, and it is passed the
            // import method's name together with OriginalSapObject.
            this.Execute(OriginalSapObject, "FromXMLFile");
        }
        public void FromXMLString(string bstrXML)
        {
            this.depreciationtype.FromXMLString(bstrXML);
            this.Execute(OriginalSapObject, "FromXMLString");
        }
    }
}
