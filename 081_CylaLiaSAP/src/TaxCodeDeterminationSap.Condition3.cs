/*
 * Exposes the third condition of a tax code determination (condition kind, UDF table, and number,
 * string and money values) as properties that read and write straight through to the wrapped
 * SAPbobsCOM object held in taxcodedetermination, keeping no copy of their own.
 */
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.Wrapper;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.SAP

{
    internal partial class TaxCodeDeterminationSap : BaseCom.BaseCOMBridge, CylaLia.BaseLayer.DI.TaxCodeDetermination
    {
        public BoTCDConditionEnum Condition3
        {
            get
            {
                // The COM object stores the SAPbobsCOM enum, so each read converts it to the
                // BaseLayer enum with Wrapper.ConvertEnum.
                return Wrapper.Wrapper.ConvertEnum<BoTCDConditionEnum>(taxcodedetermination.Condition3);
            }
            // PostSharp logs only the setters under the detailed profile, so reads are never
            // logged.
            [Log("detailed")]
            set
            {
                // Writes convert in the opposite direction before storing.
                taxcodedetermination.Condition3 =
                Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoTCDConditionEnum>(value);
            }
        }

        public string UDFTable3
        {
            get
            {
                return taxcodedetermination.UDFTable3;
            }
            [Log("detailed")]
            set
            {
                taxcodedetermination.UDFTable3 = value;
            }
        }

        public int NumberValue3
        {
            get
            {
                return taxcodedetermination.NumberValue3;
            }
            [Log("detailed")]
            set
            {
                taxcodedetermination.NumberValue3 = value;
            }
        }

        public string StringValue3
        {
            get
            {
                return taxcodedetermination.StringValue3;
            }
            [Log("detailed")]
            set
            {
                taxcodedetermination.StringValue3 = value;
            }
        }

        public double MoneyValue3
        {
            get
            {
                return taxcodedetermination.MoneyValue3;
            }
            [Log("detailed")]
            set
            {
                taxcodedetermination.MoneyValue3 = value;
            }
        }
    }
}
