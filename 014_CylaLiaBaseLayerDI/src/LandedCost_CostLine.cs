/*
 * Declares one cost line of a landed cost, with a LandedCostCode, an allocation basis, an amount
 * in both amount and AmountFC, a cost type, a category and broker fields. Factor, OpenAmount and
 * OpenAmountFC have getters only.
 */
using System;

namespace CylaLia.BaseLayer.DI
{
    /// <summary>
    /// Soap wrapper for CylaLia.Core2.DI.ICoreLandedCost_CostLine
    /// </summary>
    [SAP("CylaLia.Core2.DI.ICoreLandedCost_CostLine", Version = "2.0")]
    public interface LandedCost_CostLine : System.IDisposable, IBaseSap
    {
        int DocEntry
        {
            get;
        }

        string LandedCostCode
        {
            get; set;
        }

        /// <summary>
        /// Takes LandedCostAllocationByEnum, values 0 to 6.
        /// </summary>
        LandedCostAllocationByEnum AllocationBy
        {
            get; set;
        }

        /// <summary>
        /// Spelled in lower case, unlike AmountFC, and C# names are case-sensitive, so code must
        /// match this spelling exactly.
        /// </summary>
        double amount
        {
            get; set;
        }

        double AmountFC
        {
            get; set;
        }

        double Factor
        {
            get;
        }

        LCCostTypeEnum CostType
        {
            get; set;
        }

        BoYesNoEnum IncludeForCustoms
        {
            get; set;
        }

        double OpenAmount
        {
            get;
        }

        double OpenAmountFC
        {
            get;
        }

        string Broker
        {
            get; set;
        }

        string BrokerName
        {
            get; set;
        }

        LandedCostCostCategoryEnum CostCategory
        {
            get; set;
        }

        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

}
