/*
 * Seventeen implicit values, from bnitInvalid at 0 to bnitLadingBillType at 16. For example,
 * bnitFuelGroup is 2, so inserting a member before it would renumber it and every later member.
 */
using PostSharp.Patterns.Diagnostics;
using System.Runtime.Remoting;

namespace CylaLia.BaseLayer.DI
{
    public enum BrazilNumericIndexerTypes
    {
        bnitInvalid, bnitBeverageCommercialBrand, bnitFuelGroup, bnitNatureOfCompany, bnitEconomicActivityType, 
        bnitCooperativeAssociationType, bnitProfitTaxation, bnitCompanyQualification, bnitDeclarerType, bnitEnvironmentType, 
        bnitTributaryType, bnitTributaryRegimeCode, bnitIncomeNatureTable, bnitIncomeNatureCode, bnitExportationDocumentType, 
        bnitExportationNature, bnitLadingBillType
    }
}
