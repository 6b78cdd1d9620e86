/*
 * Ten implicit values, from bsitInvalid at 0 to bsitReferentialAccountCode at 9. Declaration order
 * fixes each number.
 */
using PostSharp.Patterns.Diagnostics;
using System.Runtime.Remoting;

namespace CylaLia.BaseLayer.DI
{
    public enum BrazilStringIndexerTypes
    {
        bsitInvalid, bsitBeverageTable, bsitNatureOfCalculationBase, bsitCreditOrigin, bsitBeverageGroup, 
        bsitCreditContributionOrigin, bsitIPIPeriod, bsitSPEDProfile, bsitImportationDocumentType, bsitReferentialAccountCode
    }
}
