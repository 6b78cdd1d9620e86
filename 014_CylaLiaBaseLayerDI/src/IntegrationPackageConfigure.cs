/*
 * The configuration of one integration package. AbsEntry, Code and Name are read-only, which
 * leaves IsEnable as the only settable property. XML conversion methods follow.
 */
using System;
using System.Reflection.Emit;
using JetBrains.Annotations;


namespace CylaLia.BaseLayer.DI
{
    [SAP]
    [PublicAPI]
    public partial interface IntegrationPackageConfigure : System.IDisposable, IBaseSap
    {
        int AbsEntry { get; }
        string Code { get; }
        string Name { get; }
        DI.BoYesNoEnum IsEnable { get; set; }

        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }
}
