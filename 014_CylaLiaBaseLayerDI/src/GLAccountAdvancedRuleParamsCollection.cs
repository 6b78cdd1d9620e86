/*
 * An indexed, enumerable list of GLAccountAdvancedRuleParams, as returned by
 * GLAccountAdvancedRulesService.GetList. It offers Count, Item, Add and XML export, but has no
 * Remove and no XML import.
 */
using System;
using System.Collections;
using System.Reflection.Emit;
using JetBrains.Annotations;


namespace CylaLia.BaseLayer.DI
{
    [SAP]
    [PublicAPI]
    public partial interface GLAccountAdvancedRuleParamsCollection : System.IDisposable, IBaseSap
    {
        int Count { get; }

        System.Collections.IEnumerator GetEnumerator();

        DI.GLAccountAdvancedRuleParams Item(object vtIndex);


        DI.GLAccountAdvancedRuleParams Add();

        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
    }
}
