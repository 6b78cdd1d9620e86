/*
 * Exposes the category, base type, base amount, official code and account of a withholding tax
 * code. Every access reads or writes the matching member of the withholdingtaxcodes object, and no
 * copy is kept here. The two enum properties go through Wrapper.Wrapper.ConvertEnum: from the
 * SAPbobsCOM enum to the CylaLia.BaseLayer.DI enum on get, and back on set.
 */
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
namespace CylaLia.SAP
{
    partial class WithholdingTaxCodesSap: BaseCOMBridge, CylaLia.BaseLayer.DI.WithholdingTaxCodes, IBaseSap
    {
        public CylaLia.BaseLayer.DI.WithholdingTaxCodeCategoryEnum Category
        {
            get
            {
                return Wrapper.Wrapper.ConvertEnum<CylaLia.BaseLayer.DI.WithholdingTaxCodeCategoryEnum>(withholdingtaxcodes.Category);
            }
            set
            {
                // Each library enum value must map to an SAPbobsCOM value so that a get after a
                // set returns the same category.
                withholdingtaxcodes.Category = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.WithholdingTaxCodeCategoryEnum>(value);
            }
        }

        public CylaLia.BaseLayer.DI.WithholdingTaxCodeBaseTypeEnum BaseType
        {
            get
            {
                return Wrapper.Wrapper.ConvertEnum<CylaLia.BaseLayer.DI.WithholdingTaxCodeBaseTypeEnum>(withholdingtaxcodes.BaseType);
            }
            set
            {
                withholdingtaxcodes.BaseType = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.WithholdingTaxCodeBaseTypeEnum>(value);
            }
        }

        public double BaseAmount
        {
            get
            {
                return withholdingtaxcodes.BaseAmount;
            }
            set
            {
                // Stored with no range check in this property.
                withholdingtaxcodes.BaseAmount = value;
            }
        }

        public string OfficialCode
        {
            get
            {
                return withholdingtaxcodes.OfficialCode;
            }
            set
            {
                withholdingtaxcodes.OfficialCode = value;
            }
        }
        public string Account
        {
            get { return withholdingtaxcodes.Account; }
            set { withholdingtaxcodes.Account = value; }
        }

    }
}
