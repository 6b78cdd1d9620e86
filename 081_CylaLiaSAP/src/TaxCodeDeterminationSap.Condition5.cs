/*
 * Exposes the fifth condition of a tax code determination, plus its description, as properties
 * backed by the wrapped taxcodedetermination object. No state is kept here: each getter returns
 * the wrapped object's current value, and each setter assigns to it at once. Only Condition5
 * translates between the base-layer and SAPbobsCOM enum types.
 */
using CylaLia.BaseLayer;
using CylaLia.SAP.BaseCom;
using SAPbobsCOM;

namespace CylaLia.SAP
{
    partial class TaxCodeDeterminationSap : BaseCOMBridge, CylaLia.BaseLayer.DI.TaxCodeDetermination
    {
        /// <summary>
        /// Both directions go through Wrapper.Wrapper.ConvertEnum, so each value used must be
        /// convertible between the two BoTCDConditionEnum types.
        /// </summary>
        public CylaLia.BaseLayer.DI.BoTCDConditionEnum Condition5
        {
            get
            {
                return Wrapper.Wrapper.ConvertEnum<CylaLia.BaseLayer.DI.BoTCDConditionEnum>(taxcodedetermination.Condition5);
            }
            set
            {
                {taxcodedetermination.Condition5= Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoTCDConditionEnum>(value);}
            }
        }

        public string UDFTable5
        {
            get
            {
                return taxcodedetermination.UDFTable5;
            }
            set
            {
                {taxcodedetermination.UDFTable5= value;}
            }
        }

        /// <summary>
        /// The number, string and money values are separate pass-through properties, and setting
        /// one does not clear the others here.
        /// </summary>
        public int NumberValue5
        {
            get
            {
                return taxcodedetermination.NumberValue5;
            }
            set
            {
                {taxcodedetermination.NumberValue5= value;}
            }
        }

        public string StringValue5
        {
            get
            {
                return taxcodedetermination.StringValue5;
            }
            set
            {
                {taxcodedetermination.StringValue5= value;}
            }
        }

        public double MoneyValue5
        {
            get
            {
                return taxcodedetermination.MoneyValue5;
            }
            set
            {
                {taxcodedetermination.MoneyValue5= value;}
            }
        }

        public string Description
        {
            get
            {
                return taxcodedetermination.Description;
            }
            set
            {
                {taxcodedetermination.Description= value;}
            }
        }
    }
}
