/*
 * Exposes the fourth condition slot of a tax code determination by forwarding every property read
 * and write to the wrapped taxcodedetermination object, so this part keeps no state of its own.
 */
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;
using SAPbobsCOM;

namespace CylaLia.SAP
{
    internal partial class TaxCodeDeterminationSap : BaseCOMBridge, CylaLia.BaseLayer.DI.TaxCodeDetermination
    {
        /// <summary>
        /// Reads and writes convert the condition with Wrapper.ConvertEnum, mapping between the
        /// BaseLayer and SAPbobsCOM versions of BoTCDConditionEnum.
        /// </summary>
        public CylaLia.BaseLayer.DI.BoTCDConditionEnum Condition4 {
            get { return Wrapper.Wrapper.ConvertEnum<CylaLia.BaseLayer.DI.BoTCDConditionEnum>(taxcodedetermination.Condition4); }
    		set { taxcodedetermination.Condition4 = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoTCDConditionEnum>(value); }
    	}
        /// <summary>
        /// Passed through unchanged, like the value properties below.
        /// </summary>
        public string UDFTable4 {
            get { return taxcodedetermination.UDFTable4; }
    		set { taxcodedetermination.UDFTable4 = value; }
    	}
        public int NumberValue4 {
            get { return taxcodedetermination.NumberValue4; }
    		set { taxcodedetermination.NumberValue4 = value; }
    	}
        public string StringValue4 {
            get { return taxcodedetermination.StringValue4; }
    		set { taxcodedetermination.StringValue4 = value; }
    	}
        public double MoneyValue4 {
            get { return taxcodedetermination.MoneyValue4; }
    		set { taxcodedetermination.MoneyValue4 = value; }
    	}
    }
}
