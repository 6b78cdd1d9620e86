/*
 * Read-only view of one BOE line: every property has only a getter, covering number, due date,
 * bank details, amount, BOE status and a transferred flag, so values come from GetBOELine rather
 * than from setters.
 */
using System;

namespace CylaLia.BaseLayer.DI
{
    [SAP]
    public interface BOELine : System.IDisposable, IBaseSap
    {
        int BOEKey { get; }
        int BOENumber { get; }
        System.DateTime DueDate { get; }
        string Bank { get; }
        string Branch { get; }
        string AccountNumber { get; }
        double amount { get; }
        BoBoeStatus BOEStatus { get; }
        BoYesNoEnum Transferred { get; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }
}
