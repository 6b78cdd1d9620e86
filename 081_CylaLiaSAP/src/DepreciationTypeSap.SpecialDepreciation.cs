/*
 * Exposes the special-depreciation and pool settings of a depreciation type through the
 * IDepreciationType interface by forwarding each property to the wrapped depreciationtype object.
 */
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;
using IDepreciationType = CylaLia.BaseLayer.DI.DepreciationType;
using SAPClass = SAPbobsCOM.DepreciationType;

namespace CylaLia.SAP
{
    partial class DepreciationTypeSap : BaseCOMBridge, IDepreciationType
    {
        /// <summary>
        /// Getters and setters pass values straight through with no caching, conversion or range
        /// check, so whatever the wrapped object accepts or rejects applies unchanged.
        /// </summary>
        public int SpecialDepreciationConcessionPeriodYears { get { return depreciationtype.SpecialDepreciationConcessionPeriodYears; } set { depreciationtype.SpecialDepreciationConcessionPeriodYears = value; } }
        public double SpecialDepreciationMaximumPercentage { get { return depreciationtype.SpecialDepreciationMaximumPercentage; } set { depreciationtype.SpecialDepreciationMaximumPercentage = value; } }
        /// <summary>
        /// The normal and alternative depreciation settings are plain strings here, and their
        /// meaning is left to the wrapped object.
        /// </summary>
        public string SpecialDepreciationNormalDepreciation { get { return depreciationtype.SpecialDepreciationNormalDepreciation; } set { depreciationtype.SpecialDepreciationNormalDepreciation = value; } }
        public string SpecialDepreciationAlternativeDepreciation { get { return depreciationtype.SpecialDepreciationAlternativeDepreciation; } set { depreciationtype.SpecialDepreciationAlternativeDepreciation = value; } }
        public string DepreciationTypePool { get { return depreciationtype.DepreciationTypePool; } set { depreciationtype.DepreciationTypePool = value; } }
    }
}
