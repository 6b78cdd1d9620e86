// Stand-in for SAP Business One's DI API (SAPbobsCOM): the few members where SAP's own surface differs
// from part 014's copy (the generated interfaces leave these members to this file).
namespace SAPbobsCOM
{
    public partial interface TaxJurisdictions
    {
        double ExternalCalcTaxRate { get; set; }
        double ExternalCalcTaxAmount { get; set; }
        double ExternalCalcTaxAmountFC { get; }
        double ExternalCalcTaxAmountSC { get; }
    }

    public partial interface BusinessPartners
    {
        BoYesNoNoneEnum SubjectToWithholdingTax { get; set; }
    }

    public partial interface CustomerEquipmentCards
    {
        BoEquipmentBPType ServiceBPType { get; set; }
    }
}
