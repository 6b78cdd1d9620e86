/*
 * Full BOE instruction record: InstructionEntry is read-only, code and description can be edited,
 * and IsCancelInstruction is a BoYesNoEnum flag rather than a bool; the record converts to and
 * from XML.
 */
using System;

namespace CylaLia.BaseLayer.DI
{
    [SAP]
    public interface BOEInstruction : System.IDisposable, IBaseSap
    {
        int InstructionEntry { get; }
        string InstructionCode { get; set; }
        string InstructionDesc { get; set; }
        BoYesNoEnum IsCancelInstruction { get; set; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }
}
