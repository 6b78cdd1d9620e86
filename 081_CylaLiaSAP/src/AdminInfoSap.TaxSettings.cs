using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;
using SAPbobsCOM;
namespace CylaLia.SAP
{
    internal partial class AdminInfoSap : BaseCOMBridge, CylaLia.BaseLayer.DI.AdminInfo
    {
        #region Properties
        /// <summary>
        /// Gets or sets the deduction file number
        /// </summary>
        /// <value>The deduction file number</value>
        public string DeductionFileNo
        {
            // Reads and writes go directly to the wrapped admininfo object; no value is cached
            // here.
            get { return admininfo.DeductionFileNo; }
            set { admininfo.DeductionFileNo = value; }
        }
        /// <summary>
        /// Gets or sets the tax collection
        /// </summary>
        /// <value>The tax collection</value>
        public CylaLia.BaseLayer.DI.BoYesNoEnum TaxCollection
        {
            // The two BoYesNoEnum types share a name but are distinct; ConvertEnum maps the SAP
            // value into the business-layer enum so callers never depend on SAPbobsCOM.
            get { return Wrapper.Wrapper.ConvertEnum<CylaLia.BaseLayer.DI.BoYesNoEnum>(admininfo.TaxCollection); }
            // Converts in the opposite direction, so a value read from TaxCollection and assigned
            // back round-trips to the same SAP flag.
            set { admininfo.TaxCollection = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value); }
        }
        /// <summary>
        /// Gets or sets the tax definition
        /// </summary>
        /// <value>The tax definition</value>
        public CylaLia.BaseLayer.DI.BoYesNoEnum TaxDefinition
        {
            // Same mapping as TaxCollection; both enum sets must keep matching members or the
            // conversion cannot express every flag.
            get { return Wrapper.Wrapper.ConvertEnum<CylaLia.BaseLayer.DI.BoYesNoEnum>(admininfo.TaxDefinition); }
            set { admininfo.TaxDefinition = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value); }
        }
        /// <summary>
        /// Gets or sets the tax percentage
        /// </summary>
        /// <value>The tax percentage</value>
        public double TaxPercentage
        {
            // Passed straight through with no range check, so whatever the caller sets reaches
            // admininfo unchanged.
            get { return admininfo.TaxPercentage; }
            set { admininfo.TaxPercentage = value; }
        }
        /// <summary>
        /// Gets or sets advances on corp income tax
        /// </summary>
        /// <value>The advances on corp income tax</value>
        public double AdvancesonCorpIncomeTax
        {
            get { return admininfo.AdvancesonCorpIncomeTax; }
            set { admininfo.AdvancesonCorpIncomeTax = value; }
        }

        /// <summary>
        /// Gets or sets with tax
        /// </summary>
        /// <value>The withholding tax</value>
        public double WithTax
        {
            get { return admininfo.WithTax; }
            set { admininfo.WithTax = value; }
        }
        #endregion
    }
}
