/*
 * Key object for a single unit of measure, with settable AbsEntry and Code, taken by the units
 * service's Get and Delete.
 */
namespace CylaLia.BaseLayer.DI
{
    using System;

    [SAP]
    public interface UnitOfMeasurementParams : IDisposable, IBaseSap
    {
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
        int AbsEntry { get; set; }
        string Code { get; set; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
    }
}
