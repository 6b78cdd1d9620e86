/*
 * Key object for a BOE instruction: only InstructionEntry can be set, and InstructionCode is read
 * back; it is passed to Get and Delete on the service.
 */
using System;

namespace CylaLia.BaseLayer.DI
{
    [SAP]
    public interface BOEInstructionParams : System.IDisposable, IBaseSap
    {
        int InstructionEntry { get; set; }
        string InstructionCode { get; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }
}
