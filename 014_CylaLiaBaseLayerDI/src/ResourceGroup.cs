/*
 * Declares a resource group with a read-only int Code, a name, a ResourceTypeEnum type, ten
 * numbered cost name and amount pairs, and a units text, plus XML export and import.
 * ResourceGroupsService gets, adds, updates and deletes these groups.
 */
using System;

namespace CylaLia.BaseLayer.DI
{
    [SAP]
    public interface ResourceGroup : System.IDisposable , IBaseSap
    {
        int Code { get; }
        string Name { get; set; }
        ResourceTypeEnum Type { get; set; }
        /// <summary>
        /// CostNameN and CostN come in numbered pairs from 1 to 10, the same numbering as
        /// Resource.Cost1 to Cost10.
        /// </summary>
        string CostName1 { get; set; }
        double Cost1 { get; set; }
        string CostName2 { get; set; }
        double Cost2 { get; set; }
        string CostName3 { get; set; }
        double Cost3 { get; set; }
        string CostName4 { get; set; }
        double Cost4 { get; set; }
        string CostName5 { get; set; }
        double Cost5 { get; set; }
        string CostName6 { get; set; }
        double Cost6 { get; set; }
        string CostName7 { get; set; }
        double Cost7 { get; set; }
        string CostName8 { get; set; }
        double Cost8 { get; set; }
        string CostName9 { get; set; }
        double Cost9 { get; set; }
        string CostName10 { get; set; }
        double Cost10 { get; set; }
        string NumOfUnitsText { get; set; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }
}
