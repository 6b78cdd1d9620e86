/*
 * Reads and writes customs VAT, CCD number and corrected base document values by passing each get
 * and set straight to the wrapped landedcost_itemline object, and forwards XML export to it.
 */
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.Wrapper;
using CylaLia.SAP.BaseCom;

namespace CylaLia.SAP
{
    internal partial class LandedCost_ItemLineSap : BaseCOMBridge, LandedCost_ItemLine
    {
        public double CustomsVatFC { get { return landedcost_itemline.CustomsVatFC; } set { landedcost_itemline.CustomsVatFC = value; } }
        /// <summary>
        /// The value is converted through Wrapper.ConvertEnum in each direction, between the
        /// wrapper's BoYesNoEnum and SAPbobsCOM.BoYesNoEnum.
        /// </summary>
        public BoYesNoEnum CustomsVatAffectStock { get { return CylaLia.SAP.Wrapper.Wrapper.ConvertEnum<BoYesNoEnum>(landedcost_itemline.CustomsVatAffectStock); } set { landedcost_itemline.CustomsVatAffectStock = CylaLia.SAP.Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value); } }
        public string CCDNumber { get { return landedcost_itemline.CCDNumber; } set { landedcost_itemline.CCDNumber = value; } }
        public double CorrectedBaseDocumentValue { get { return landedcost_itemline.CorrectedBaseDocumentValue; } set { landedcost_itemline.CorrectedBaseDocumentValue = value; } }
        public double CorrectedBaseDocumentValueFC { get { return landedcost_itemline.CorrectedBaseDocumentValueFC; } set { landedcost_itemline.CorrectedBaseDocumentValueFC = value; } }

        public void ToXMLFile(string bstrFileName)
        {
            landedcost_itemline.ToXMLFile(bstrFileName);
            // Runs only after the wrapped object has written the file, passing OriginalSapObject
            // and the method name to Execute.
            Execute(this.OriginalSapObject, "ToXMLFile");
        }
    }
}
