/*
 * Holds the key and lookup fields of a GLAccountAdvancedRule, all settable: AbsoluteEntry, Period,
 * Code, item, warehouse, business partner group, tax ID and ship-to fields. It has the same XML
 * conversion methods, and GLAccountAdvancedRulesService takes it in Get and Delete and returns it
 * from Add.
 */
using System;
using System.Reflection.Emit;
using JetBrains.Annotations;


namespace CylaLia.BaseLayer.DI
{
    [SAP]
    [PublicAPI]
    public partial interface GLAccountAdvancedRuleParams : System.IDisposable, IBaseSap
    {
        int AbsoluteEntry { get; set; }
        string Period { get; set; }
        string Code { get; set; }
        string ItemCode { get; set; }
        int ItemGroup { get; set; }
        string Warehouse { get; set; }
        int BPGroup { get; set; }
        string FederalTaxID { get; set; }
        string ShipToCountry { get; set; }
        string ShipToState { get; set; }



        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }
}
